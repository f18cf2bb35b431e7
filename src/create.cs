using UnityEngine;

public class create : MonoBehaviour {
    Vector3 pos;
    public GameObject Ship;
	// Use this for initialization
	void Start () {
        pos = this.transform.position;

        print(pos.z);

        Vector3 shipPos = Ship.transform.position;
        // Ship position minus this object's position, later used as the spawn position.
        spawnPos = shipPos - pos;

    }
	
	// Update is called once per frame
	void Update () {

        Vector3 shipPos = Ship.transform.position;
        float distance = shipPos.z - pos.z;
        
        if(distance < 0)
        {
            print("true");
            // Runs every frame while the ship's z is below this object's z. The copy does not
            // spawn copies of its own.
            GameObject copy = Instantiate(this.gameObject, spawnPos, Quaternion.identity) as GameObject;
            copy.GetComponent<create>().enabled = false;
        }
	}

    Vector3 spawnPos;


}
