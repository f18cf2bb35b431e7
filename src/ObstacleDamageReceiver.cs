/*
 * Subtracts damage from health and, once it drops to zero or below, turns the obstacle into a
 * falling body: buoyancy and the collider are switched off and the rigidbody is pushed downward.
 */
using UnityEngine;
using OceanSurfaceEffects;

public class ObstacleDamageReceiver : MonoBehaviour {

	public float health;
	// Use this for initialization
	void Start () {}
	
	public void ApplyDamage(float damage)
	{
		health -= damage;

		if (health <= 0)
		{
			Dead();
		}
	}

	public void Dead()
	{
		
		if(GetComponent< AddBuoyancy >() != null)
		{
			GetComponent< AddBuoyancy >().enabled = false;
		}
		
		GetComponent< Collider >().enabled = false;
		
		var rigidbody = GetComponent< Rigidbody >();
		rigidbody.isKinematic = false;
		rigidbody.constraints = 0;
		rigidbody.AddForce(Vector3.up * -200);
	}
}
