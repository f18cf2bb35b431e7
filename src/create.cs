using UnityEngine;

public class create : MonoBehaviour {
    Vector3 pos;
    public GameObject Ship;
	// Use this for initialization
	void Start () {
        pos = this.transform.position;

        print(pos.z);

        Vector3 a = Ship.transform.position;
        // Ship position minus this object's position, later used as the spawn position.
        z = a - pos;

    }
	
	// Update is called once per frame
	void Update () {

        Vector3 a = Ship.transform.position;
        float x = a.z - pos.z;
        
        if(x < 0)
        {
            print("true");
            // Runs every frame while the ship's z is below this object's z. The copy does not
            // spawn copies of its own.
            GameObject copy = Instantiate(this.gameObject, z, Quaternion.identity) as GameObject;
            copy.GetComponent<create>().enabled = false;
        }
	}

    Vector3 z;


}
