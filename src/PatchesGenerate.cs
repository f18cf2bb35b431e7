/*
 * Recycles a ring of water patches ahead of the player: whenever a trigger tagged Generate is
 * left, scenery is spawned for the patch at counter and the next patch in the ring is moved 120
 * units past that patch's exit. Update runs a 60-second countdown that starts 20-second rapid
 * phases, in which Rapid prefabs replace scenery and HUD power panels are hidden. mountainCounter
 * switches between forest and mountain or cave scenery after each 120 seconds. Once IncreaseTime
 * has ticked 180 times, the end piece is placed instead and the script disables itself.
 */
using UnityEngine;

public class PatchesGenerate : MonoBehaviour {
	float endPoint=220;
	public GameObject[] water;
	public GameObject end;
	int counter;
	public Transform[] exit;
	 float startPoint;
     int i;
	ObstaclesGenerateScript gr;
	ObstacleGenerate og;
	int time;
	public CurvedShaderScript shader;
	bool riverEnd;
	PowerupandCoins mag;
	int a;
	bool rapid;
	float count=60;
	float timer;
	float speed1;
	Rapid r;
	ShipMovement ship;
	int c;
	float speed2;
	ObstacleStartGenerate osg;
	public float mountainCounter=0;
	public bool isMountains=false;
	public static PatchesGenerate instance;

	public SpawnController spawner;

	void Start() {
		instance = this;
        ship = GetComponent<ShipMovement> ();
		osg = GetComponent<ObstacleStartGenerate> ();
			og = GetComponent<ObstacleGenerate> ();
		 mag=GetComponent<PowerupandCoins>();
		gr = GetComponent<ObstaclesGenerateScript> ();
		r = GetComponent<Rapid> ();
		
		
            i = 0;
            while (i < water.Length)
            {
                water[i].SetActive(true);
				if(i > 0) {
					// Every patch but the first gets forest scenery covering its span from its own
					// position to its exit.
					spawner.SpawnUnit(water[i].transform.position.z, exit[i].position.z, Environment.Forest);
				}
                i++;
            }
		
			// Placement starts from index 2, so water and exit need at least three entries.
			counter = 2;
        InvokeRepeating("IncreaseTime",0f,1f);
	}
	void Update() {

		// count keeps running during a rapid phase, so phases start 60 seconds apart: for example,
		// one runs from 60 to 80 seconds and the next starts at 120.
		count -= Time.deltaTime;
		if(count<0)
		{
			count=60;
			rapid=true;
			c=0;
			print(rapid);
		}
		if(rapid)
		{
			timer+=Time.deltaTime;
			if(timer>20)
			{
				timer=0;
				rapid=false;
				HudUI.instance.spPowerBg.SetActive(true);
				HudUI.instance.weaponBg.SetActive(true);
				HudUI.instance.powerBg.SetActive(true);
			}
		}

		mountainCounter+=Time.deltaTime;
	}

	/// <summary>
	/// Stores the speed in both fields; speed1 is what the ship receives when a rapid phase starts,
	/// and speed2 copies it back for normal patches.
	/// </summary>
	internal void Check (float speed)
	{
		speed1=speed2=speed;
	}

	void OnTriggerExit(Collider other) {

		if(mountainCounter>120)
		{
			mountainCounter=0;
			isMountains=!isMountains;
		}
	// The river ends once 180 seconds have been counted.
	if(time>=180)
	riverEnd=true;
		if(!riverEnd & !rapid)
	{
			if (other.gameObject.tag == "Generate") {	

				// c is set to 1 by the rapid branch and back to 0 only when a new phase starts, so
				// after a rapid phase every normal patch passes the stored speed to the ship.
				if(c==1)
				{
					speed1 = speed2;
					ship.Check(speed1);
					
				}
				
				// The scenery span runs from the current patch to 120 units past its exit, which
				// is exactly where the next patch in the ring is then placed.
				Vector3 startPoint = exit [counter].position + Vector3.forward * 120;
				// With mountains on, the first 60 seconds after the toggle give Mountain and the
				// rest up to the next toggle give Cave. The Cave child enabled below uses the same
				// test.
				spawner.SpawnUnit(water[counter].transform.position.z, startPoint.z, isMountains ? (mountainCounter < 60 ? Environment.Mountain : Environment.Cave) : Environment.Forest);
				counter++;
				if (counter >= water.Length) {
					counter = 0;
				}


				startPoint.x = 4;
				startPoint.y = 0;
				water [counter].transform.position = startPoint;
				 // Each patch needs children named base, Alpha_tree, Rocks and Cave, or FindChild
				 // returns null here.
				 water [counter].transform.FindChild ("base").gameObject.SetActive (!isMountains);
				 water [counter].transform.FindChild ("Alpha_tree").gameObject.SetActive (!isMountains);
				 water [counter].transform.FindChild ("Rocks").gameObject.SetActive (isMountains );
				 water [counter].transform.FindChild ("Cave").gameObject.SetActive (isMountains && mountainCounter >= 60);
			}
		}
	else  if(riverEnd)
	{
		if (other.gameObject.tag == "Generate") {
			end.SetActive (true);
			Vector3 startPoint = exit [counter].position + Vector3.forward * 120;

		
			startPoint.x = 4;
			startPoint.y = 0;
			end.transform.position = startPoint;
			shader.Check();
				enabled=false;
		}
	}
	else if(!riverEnd && rapid)
	{
		if (other.gameObject.tag == "Generate") {
			
			Vector3 startPoint = exit [counter].position + Vector3.forward * 120;
			a++;

			// The ship is sent the stored speed once per rapid phase, on its first patch.
			if(c==0)
			{
				ship.Check (speed1);
				c++;
			}

			r.CreatePrefab(water[counter].transform.position.z,exit[counter].position.z);
			HudUI.instance.spPowerBg.SetActive(false);
			HudUI.instance.weaponBg.SetActive(false);
			HudUI.instance.powerBg.SetActive(false);
			counter++;
			if (counter >= water.Length) {
				counter = 0;
			}
			
			
			
			startPoint.x = 4;
			startPoint.y = 0;
			water [counter].transform.position = startPoint;
					
				
			}
		}

}

		void IncreaseTime()
		{ 
			time++;
		}
}
