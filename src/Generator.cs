/*
 * Keeps water segments laid end to end along z. Start spaces them out and passes every segment but
 * the first to spawner, from its start z to its exit z. Each collider tagged Exit that leaves this
 * trigger moves the next segment to the last one's exit and spawns for it. counter and lastCounter
 * wrap round the array.
 */
using UnityEngine;

public class Generator : MonoBehaviour 
{

	public GameObject[] water;
	int counter = 0;
	public Transform[] exit;
	float startPoint;
	float endPoint = 200;
	public Camera Cam;
	public GameObject Ship;
	Vector3 temp1;
	int i;
	public SpawnController spawner;
	int lastCounter;

	// Use this for initialization
	void Start () 
	{
		for (i = 0; i < water.Length; i++) {
			// Segment i moves 468 times i along z, plus the ship's position. With the ship at z 0,
			// segment 2 moves 936 forward.
			water [i].transform.position = water [i].transform.position + (Vector3.forward * i * 468 + Ship.transform.position);

			
				if (i > 0) {
					Debug.Log ("Sea Start: " + water [counter].transform.position.z + " End: " + exit [counter].position.z);
					spawner.SpawnUnit (water [counter].transform.position.z, exit [counter].position.z, Environment.Sea);
				}
				lastCounter = counter;
				counter++;
				if (counter >= water.Length) {
					counter = 0;
				}
			
		}
	}

	void OnEnable()
	{
		
		Tornado.instance.enableTornadoes = true;
	}
	
	void FixedUpdate () 
	{
		temp1 = Ship.transform.position;
		temp1.z = Ship.transform.position.z;
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Exit") 
		{
			Vector3 temp = exit[lastCounter].position;
			water [counter].transform.position = temp;

			Debug.Log ("Sea : " + water [counter].transform.position.z + " End: " + exit [counter].position.z);
			spawner.SpawnUnit (water [counter].transform.position.z, exit [counter].position.z, Environment.Sea);
			lastCounter = counter;
			counter++;
			if (counter >= water.Length) 
			{
				counter = 0;
			}	
		}
	}
}
