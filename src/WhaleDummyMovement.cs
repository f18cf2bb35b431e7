using UnityEngine;

public class WhaleDummyMovement : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {

        // Move the dummy whale in the direction of ship's movement.
        transform.position += new Vector3(0, 0, 0.3f);
    }



}
