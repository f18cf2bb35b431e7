using UnityEngine;

public class BridgePos : MonoBehaviour {
	//bridge rock tutorial variables
	int bridgeTut;
	GameObject player;
	float distance;
	public bool show;
	float counter;
	public GameObject tutorial;
	// Use this for initialization
	void Start () {
		// Start throws if no object tagged "Ship" exists, since Update reads its position every
		// frame.
		player = GameObject.FindGameObjectWithTag("Ship");
		bridgeTut = PlayerPrefs.GetInt("bridgeTut");
		//call ui
		if(bridgeTut == 0){
			TutorialAgain.ShowUI();
			PlayerPrefs.SetInt("bridgeTut",1);
		 }
	}
	
	void OnTriggerEnter(Collider other)
	{
        if (other.gameObject.tag == "Ship" || other.gameObject.tag == "Cannon"){
			Dead();
		}
	}
	public void Dead()
	{
		// Only the first Rigidbody found, this object's own or a child's, gets gravity; every
		// child ConstantForce is switched on so the pieces fall.
		GetComponentInChildren<Rigidbody>().useGravity = true;
		ConstantForce [] force = GetComponentsInChildren<ConstantForce>();
		for (int i = 0; i<force.Length;i++){
			force[i].enabled = true;
		}
	}
	// Update is called once per frame
	void Update () {
		//for tutorial
		Vector3 playFront = player.transform.position;
		Vector3 bridgeFront = transform.position;
		//calculates the distance between the player and the bridge
		distance = bridgeFront.z - playFront.z;
		//if it is the players first time shows tutorial for bridge
		if(distance < 100 & bridgeTut == 0){
			show = true;
		}
		// show is public, so other code can also start the two-second timer.
		if (show){
			counter += Time.deltaTime;
			//hides the tutorial after two seconds
			if(counter > 2){
				show = false;
				Destroy(tutorial,0f);
			}
		}
		
	}
}
