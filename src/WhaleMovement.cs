using UnityEngine;

public class WhaleMovement : MonoBehaviour {


	// Animator object for the Blue Whale.
	public Animator animator;
	
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

        // check the distance of whale from ship while player is moving.
        // when the whale reaches close to the ship, attack the ship from the left or right side.
        if (transform.position.z < ShipMovement.instance.transform.position.z + ShipMovement.instance.speed * ShipMovement.instance.speedFactor * 2.25f)
        {
            // A whale left of x = 0 attacks from the right.
            if (transform.position.x < 0)
            {
                animator.SetTrigger("AttackRight");
            }
            else
            {
                animator.SetTrigger("AttackLeft");
            }
            // Disabling stops Update, so the attack trigger fires only once.
            this.enabled = false;
        }
    }
	}
