using UnityEngine;
using System.Collections;

public class WeaponFireObject : MonoBehaviour {
	public float speed;
	public LayerMask hitLayer;
	public GameObject part;
	private Vector3 dir;
	/// <summary>
	/// Static, so a Check call on any projectile sets the speed multiplier for every projectile.
	/// </summary>
	private static float cannonSpeed;
	private bool isMove = false;
	public Rigidbody rigid;
	private bool isProjectile = false;
	private GameObject parent;
	private float mag = 0;
	private ParticleSystem explode;
    public GameObject player;
    public GameObject message;
    public int type;



	// Use this for initialization
	void Start () {
	
	}

    internal void Check(float speedfactor)
    {
        cannonSpeed = speedfactor;
    }

    void FixedUpdate () {

        if (!ShipMovement.isPlay)
        {
            message.SetActive(false);
        }
		if(isProjectile)
		{
			// In an arc, the empty parent carries the horizontal motion while the rigidbody's
			// velocity drives only the vertical rise and fall.
			parent.transform.position += dir * speed * cannonSpeed*Time.deltaTime;
			rigid.velocity = Vector3.up * mag;
			// Upward speed drops by 20 per second, so a launch value of 10 reaches zero after 0.5
			// s and then turns into a descent.
			mag -= 60 * Time.fixedDeltaTime/3;
			// Anything below height 0.5 counts as landing, and the explosion is placed at that
			// point.
			if(transform.position.y < 0.5f)
			{
				rigid.velocity = Vector3.zero;
				isProjectile = false;
				part.transform.position = transform.position;
				part.SetActive(true);
				StartCoroutine(DisableExplosion());
			}
		}
		if (isMove)
		{	
			rigid.velocity =dir * speed*cannonSpeed;
		}
	
	}

	public void SetDirection(Vector3 dir)
	{
		this.dir = dir;
		isMove = true;
	}

	public void AddForce(Vector3 pos)
	{
		GetComponent<TrailRenderer>().enabled = true;
		isProjectile = true;
		parent = new GameObject();
		transform.SetParent(parent.transform,true);
		rigid.useGravity = true;
		dir = (pos - rigid.position).normalized;
		mag = (pos - rigid.position).magnitude;
		// Capped at 10, so distant targets get the same upward launch speed.
		if(mag > 10)
		{
			mag = 10;
		}
	}

	public void OnDisable()
	{
		isMove = false;
	}

	void OnDestroy()
    {
		if(parent != null)
        Destroy(parent);
    }

    // On collision of the bullet with an object on the hit layer.
	void OnTriggerEnter(Collider hit)
	{
		if (isMove || isProjectile)
		{
			int hit_layer = hit.gameObject.layer;
			// Bit test: the collider's layer must be included in hitLayer.
			if(((1<<hit_layer) & hitLayer.value) != 0)
			{
                // Check if the bullet is a ship destroyer, if so check if it hits an island. If it hits an island send the message that protected buildings are there.
                if (type == 0)
                { 
				// For type 0, these tags show the warning and return without damaging or
				// destroying the projectile.
				if(hit.gameObject.tag == "Rock" || hit.gameObject.tag == "BrokenBridge" || hit.gameObject.tag == "Bridge" || hit.gameObject.tag == "LightTower" || hit.gameObject.tag == "Iceberg" || hit.gameObject.tag == "BlueWhale")
                    {
                        ShipMovement.instance.CancelMessageInDelay();
                    message.SetActive(true);
                        ShipMovement.instance.DisableMessageInDelay();
                    return;
                    }
                }
                // Otherwise apply damage to the hit object and destroy the bullet.
                hit.SendMessage("ApplyDamage", HudUI.currentDamage, SendMessageOptions.DontRequireReceiver);
				Destroy(gameObject);
				Debug.Log("Obstacle Damage Applied");			
			}
		}
	}

    // Enable the explosion for 0.5 secs.
	IEnumerator DisableExplosion()
	{
		yield return new WaitForSeconds(0.5f);
		part.SetActive(false);
	}
}
