/*
 * Fills a stretch of river between stPos and endPos with obstacles, coins and power-ups. They are
 * laid out in rows along z across three lanes at x -6, 0 and 6. CreatePrefab walks forward from
 * stPos + 10 and, for up to five rows, rolls a row type: one obstacle in a random lane with
 * pickups in the free lanes, two obstacles in the left and middle lanes with a pickup chance in
 * the right lane, or no obstacle with an occasional power-up. Each spawned obstacle's tag then
 * decides whether it is moved, turned, rescaled or destroyed.
 */
using UnityEngine;

public class GenerateRiverObs : SpawnController {

	/// <summary>
	/// Scratch state shared by the rows of one CreatePrefab call. i is the row type and l the
	/// power-up roll, both rolled 0 to 2 per row; k picks the coin layout; j and z hold the lane x
	/// and row z of the current spawn.
	/// </summary>
	int i;
	int l;
	int k; 
	float j;
	float z;
	public GameObject[] _myPowerUps;
	public GameObject[] _myPowerUps1;
	public GameObject[] _myPrefabs;
	public GameObject coinset1;
	public GameObject coinset2;
	public GameObject coinset3;
	public GameObject coins;
	/// <summary>
	/// Lane x positions. CreatePrefab rebuilds both arrays with -6, 0 and 6 on every call, so
	/// values set elsewhere do not survive a call.
	/// </summary>
	public float[] chooseX;
	public float[] chooseX1;
	PowerupandCoins mag;
	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
	}




	/// <summary>
	/// The first row sits 10 past stPos and each later row lands 20 to 24 further on. Rows stop
	/// after five, or once z passes endPos, so a range shorter than 10 gets no rows. Example: stPos
	/// 100 and endPos 150 give a row at 110, the next at 130 to 134, and a third at 150 to 158 that
	/// is kept only when it lands exactly on 150.
	/// </summary>
	public override void CreatePrefab(float stPos,float endPos)
	{
		float a = stPos;

		chooseX = new float[3];
		chooseX [0] = -6.0f;
		chooseX [1] = 0.0f;
		chooseX [2] = 6.0f;

		chooseX1 = new float[3];
		chooseX1 [0] = -6.0f;
		chooseX1 [1] = 0.0f;
		chooseX1 [2] = 6.0f;
			
		a += 10;
		for (int y = 0; y < 5; y++)
		{
			if (a > endPos) 
			{
				break;
			}
			l = Random.Range (0, 3);
			i = Random.Range (0, 3);

			// Row type 0 places one obstacle in a random lane. Its y starts at -2, and the tag
			// checks below adjust it.
			if (i == 0) 
			{
				z = a;
				j = chooseX [Random.Range (0, chooseX.Length)];
				GameObject MyPrefab = Instantiate (_myPrefabs [RandomNumber ()], new Vector3 (j, -2f, z), Quaternion.identity) as GameObject;
				// Rock and Barrel1 differ only in height, sitting at -0.02 and -3 instead of -2.
				if(MyPrefab.gameObject.tag =="Rock")
					MyPrefab.transform.position = new Vector3 (j, -0.02f, z);
				if(MyPrefab.gameObject.tag =="Barrel1")
					MyPrefab.transform.position = new Vector3 (j, -3.0f, z);
				// A bridge survives 6 times in 10. It then ignores the chosen lane and is set at
				// one of two fixed x positions, tilted and scaled up. b1 is 1 or 2, because the
				// int form of Random.Range excludes its upper bound.
				if (MyPrefab.gameObject.tag == "Bridge") 
				{
					int a1= Random.Range (0,10);
					if(a1 < 4)
					{
						Destroy (MyPrefab,0.0f);
					}
					else
					{
						int b1 = Random.Range (1, 3);
						if (b1 == 1) 
						{
							
							MyPrefab.transform.position = new Vector3(-8.18f,-1.0f, z);
							MyPrefab.transform.eulerAngles = new Vector3 (15.45f, 90, 0);
							MyPrefab.transform.localScale = new Vector3 (10f,20f,10f);
						}
						if (b1 == 2) 
						{
							MyPrefab.transform.position = new Vector3 (6.3f,-1.0f, z);
							MyPrefab.transform.eulerAngles = new Vector3 (-17f, 90, 0);
							MyPrefab.transform.localScale = new Vector3 (10f,20f,10f);
						}
					}
				}
				// Logs stay in their lane but are yawed 165 degrees one way or the other.
				if (MyPrefab.gameObject.tag == "WoodenLog") 
				{
					int b1 = Random.Range (0, 2);
					if (b1 == 0) 
					{
						MyPrefab.transform.eulerAngles = new Vector3 (0, -165,0);
					}
					if (b1 == 1) 
					{
						MyPrefab.transform.eulerAngles = new Vector3 (0, 165,0);
					}
				}
				// A mountain survives 4 times in 10. It is moved out to the side at x -16.2 or
				// 16.3, low at y -4.7, and shrunk.
				if (MyPrefab.gameObject.tag == "Mountain") 
				{
					int a1= Random.Range (0,10);
					if(a1 < 6)
					{
						Destroy (MyPrefab,0.0f);
					}
					else
					{
						int b1 = Random.Range (0, 2);
						if (b1 == 0)
						{
							
							MyPrefab.transform.position = new Vector3(-16.2f,-4.7f, z);
							MyPrefab.transform.eulerAngles = new Vector3 (0f, 0, 0);
							MyPrefab.transform.localScale = new Vector3 (0.2f,0.4f,0.3f);
						}
						if (b1 == 1) 
						{
							MyPrefab.transform.position = new Vector3 (16.3f,-4.7f, z);
							MyPrefab.transform.eulerAngles = new Vector3 (0, 0, 0);
							MyPrefab.transform.localScale = new Vector3 (0.2f,0.4f,0.3f);
						}
					}
				}
				// Trees are raised to y -1.5 and get a -90 degree x turn, then a yaw of 25 degrees
				// either way; the second assignment replaces the first rotation.
				if (MyPrefab.gameObject.tag == "Trees") 
				{
					MyPrefab.transform.position = new Vector3 (j, -1.5f, z);
					MyPrefab.transform.eulerAngles = new Vector3 (-90f, 0, 0);
						int b1 = Random.Range (0, 2);
						if (b1 == 0) 
						{
							MyPrefab.transform.eulerAngles = new Vector3 (-90f,25, 0);
						}
						if (b1 == 1) 
						{
							MyPrefab.transform.eulerAngles = new Vector3 (-90f,-25, 0);
						}
				}
				if(MyPrefab.gameObject.tag =="Barrel")
					MyPrefab.transform.position = new Vector3 (j, -2f, z);

				// Pickups go in lanes the obstacle does not use. j was copied from chooseX, so
				// exact float equality finds its lane. With the obstacle at -6, a power-up goes in
				// lane 6 when l is 0, a 1 in 3 chance.
				if (j == chooseX[0])
				{
					z = a;
					if (l == 0)
					{
						GameObject MyPowerUp = Instantiate (_myPowerUps [RandomNumber1 ()], new Vector3 (chooseX1[2], 0.7f, z), Quaternion.identity) as GameObject;
					}
				}
				else if (j == chooseX[1])
				{
					// With the obstacle in the middle, k picks the coin layout. 0 puts coins at -6
					// and maybe a power-up at 6. 1 is the mirror of that, with the coins lower at
					// y 0.35. 2 puts coins in both side lanes and no power-up.
					k = Random.Range (0, 3);
					if (k == 0) 
					{
						z = a;
						GameObject coinsets = Instantiate (coinset1, new Vector3 (chooseX1[0], 0.7f, z), Quaternion.identity) as GameObject;
						coinsets.transform.localScale = new Vector3 (10f, 10f, 10f);
						if (l == 0)
						{
							GameObject MyPowerUp = Instantiate (_myPowerUps [RandomNumber1 ()], new Vector3 (chooseX1[2], 0.7f, z), Quaternion.identity) as GameObject;
							MyPowerUp.transform.localScale = new Vector3(30,30,30);
						}
					}

					if (k == 1)
					{
						z = a;
						GameObject coinsets = Instantiate (coinset1, new Vector3 (chooseX1[2], 0.35f, z), Quaternion.identity) as GameObject;
						coinsets.transform.localScale = new Vector3 (10f, 10f, 10f);
						if (l == 0)
						{
							GameObject MyPowerUp = Instantiate (_myPowerUps [RandomNumber1 ()], new Vector3 (chooseX1[0], 0.7F, z), Quaternion.identity) as GameObject;
							MyPowerUp.transform.localScale = new Vector3(30,30,30);
						}
					}

					if (k == 2)
					{
						z = a;
						GameObject coinsets = Instantiate (coinset1, new Vector3 (chooseX1[0], 0.7f, z), Quaternion.identity) as GameObject;
						coinsets.transform.localScale = new Vector3 (10f, 10f, 10f);
						GameObject coinsets1 = Instantiate (coinset1, new Vector3 (chooseX1[2], 0.7f, z), Quaternion.identity) as GameObject;
						coinsets1.transform.localScale = new Vector3 (10f, 10f, 10f);
					}
				}
				else if (j == chooseX[2])
				{
					// With the obstacle at 6, a power-up goes at -6 when l is 0.
					z = a;
					if (l == 0)
					{
						GameObject MyPowerUp = Instantiate (_myPowerUps [RandomNumber1 ()], new Vector3 (chooseX1[0], 0.7f, z), Quaternion.identity) as GameObject;
						MyPowerUp.transform.localScale = new Vector3(30,30,30);
					}
				}
			} 
			else if (i == 1)
			{
				// Row type 1 places obstacles in lanes -6 and 0 together, leaving lane 6 open for
				// a pickup.
				z = a;
				GameObject MyPrefab = Instantiate (_myPrefabs [RandomNumber ()], new Vector3 (chooseX[0], -2f, z), Quaternion.identity) as GameObject;
				GameObject MyPrefab1 = Instantiate (_myPrefabs [RandomNumber ()], new Vector3 (chooseX[1], -2f, z), Quaternion.identity) as GameObject;

				// A bridge or mountain here survives only when a1 is 9, 1 time in 10. A kept
				// bridge takes one of three fixed x positions, chosen by b1 from 0 to 2.
				if (MyPrefab.gameObject.tag == "Bridge") 
				{
					int a1= Random.Range (0,10);
					if(a1 < 9)
					{
						Destroy (MyPrefab,0.0f);
					}
					if(a1 == 9)
					{
						int b1 = Random.Range (0, 3);
						if(b1 == 0)
						{
							MyPrefab.transform.position = new Vector3(-12f,-1.0f, z);
							MyPrefab.transform.eulerAngles = new Vector3 (0f, 90, 0);
							MyPrefab.transform.localScale = new Vector3 (10f,20f,10f);
						}
						if (b1 == 1)
						{
							MyPrefab.transform.position = new Vector3(-7.18f,-1.0f, z);
							MyPrefab.transform.eulerAngles = new Vector3 (15.45f, 90, 0);
							MyPrefab.transform.localScale = new Vector3 (10f,20f,10f);
						}
						if (b1== 2) 
						{
							MyPrefab.transform.position = new Vector3 (-0.8f,-1.0f, z);
							MyPrefab.transform.eulerAngles = new Vector3 (-17f, 90, 0);
							MyPrefab.transform.localScale = new Vector3 (10f,20f,10f);
						}
					}
				}
				// Mountain placement matches row type 0, only rarer.
				if (MyPrefab.gameObject.tag == "Mountain") 
				{
					int a1= Random.Range (0,10);
					if(a1 < 9)
					{
						Destroy (MyPrefab,0.0f);
					}
					if(a1 == 9)
					{
						int b1 = Random.Range (0, 2);
						if (b1 == 0)
						{
							
							MyPrefab.transform.position = new Vector3(-16.2f,-4.7f, z);
							MyPrefab.transform.eulerAngles = new Vector3 (0f, 0, 0);
							MyPrefab.transform.localScale = new Vector3 (0.2f,0.4f,0.3f);
						}
						if (b1 == 1) 
						{
							MyPrefab.transform.position = new Vector3 (16.3f,-4.7f, z);
							MyPrefab.transform.eulerAngles = new Vector3 (0, 0, 0);
							MyPrefab.transform.localScale = new Vector3 (0.2f,0.4f,0.3f);
						}
					}
				}
				// Trees in the pair get the -90 degree x turn but no random yaw, and they stay in
				// their lane.
				if (MyPrefab.gameObject.tag == "Trees") 
				{
					MyPrefab.transform.position = new Vector3 (chooseX[0], -1.5f, z);
					MyPrefab.transform.eulerAngles = new Vector3 (-90f, 0, 0);
				}
				if(MyPrefab.gameObject.tag =="Barrel")
					MyPrefab.transform.position = new Vector3 (chooseX[0], -2f, z);
				// The middle-lane obstacle runs tag checks like the left one's, with its own
				// rolls.
				if (MyPrefab1.gameObject.tag == "Bridge") 
				{
					int a1= Random.Range (0,10);
					if(a1 < 9)
					{
						Destroy (MyPrefab1,0.0f);
					}
					if(a1 == 9)
					{
						int b1 = Random.Range (1, 3);
						if (b1 == 0)
						{
							MyPrefab1.transform.position = new Vector3(-12f,-1.0f, z);
							MyPrefab1.transform.eulerAngles = new Vector3 (0f, 90, 0);
							MyPrefab.transform.localScale = new Vector3 (10f,20f,10f);
						}
						if (b1 == 1) 
						{
							MyPrefab1.transform.position = new Vector3(-7.18f,-1.0f, z);
							MyPrefab1.transform.eulerAngles = new Vector3 (15.45f, 90, 0);
							MyPrefab1.transform.localScale = new Vector3 (10f,20f,10f);
						}
						if (b1== 2)
						{
							MyPrefab1.transform.position = new Vector3 (-0.8f,-1.0f, z);
							MyPrefab1.transform.eulerAngles = new Vector3 (-17f, 90, 0);
							MyPrefab1.transform.localScale = new Vector3 (10f,20f,10f);
						}
					}
				}
				if (MyPrefab1.gameObject.tag == "Mountain")
				{
					int a1= Random.Range (0,10);
					if(a1 < 9)
					{
						Destroy (MyPrefab1,0.0f);
					}
					if(a1 == 9)
					{
						int b1 = Random.Range (0, 2);
						if (b1 == 0)
						{
							
							MyPrefab1.transform.position = new Vector3(-16.2f,-4.7f, z);
							MyPrefab1.transform.eulerAngles = new Vector3 (0f, 0, 0);
							MyPrefab1.transform.localScale = new Vector3 (0.2f,0.4f,0.3f);
						}
						if (b1 == 1)
						{
							MyPrefab1.transform.position = new Vector3 (16.3f,-4.7f, z);
							MyPrefab1.transform.eulerAngles = new Vector3 (0, 0, 0);
							MyPrefab1.transform.localScale = new Vector3 (0.2f,0.4f,0.3f);
						}
					}
				}
				if (MyPrefab1.gameObject.tag == "Bridge")
				{
					int a1= Random.Range (0,10);
					if(a1 < 8)
					{
						Destroy (MyPrefab1 ,0.0f);
					}
					if(a1 > 8)
					{
						int b1 = Random.Range (1, 3);
						if (b1 == 0) 
						{
							MyPrefab1.transform.position = new Vector3(-12f,-1.0f, z);
							MyPrefab1.transform.eulerAngles = new Vector3 (0f, 90, 0);
							MyPrefab.transform.localScale = new Vector3 (10f,20f,10f);
						}
						if (b1 == 1) 
						{
							MyPrefab1.transform.position = new Vector3(-7.18f,-1.0f, z);
							MyPrefab1.transform.eulerAngles = new Vector3 (15.45f, 90, 0);
							MyPrefab1.transform.localScale = new Vector3 (10f,20f,10f);
						}
						if (b1== 2)
						{
							MyPrefab1.transform.position = new Vector3 (-0.8f,-1.0f, z);
							MyPrefab1.transform.eulerAngles = new Vector3 (-17f, 90, 0);
							MyPrefab1.transform.localScale = new Vector3 (10f,20f,10f);
						}
					}
				}
				if (MyPrefab1.gameObject.tag == "Trees")
				{
					MyPrefab1.transform.position = new Vector3 (chooseX[1], -1.5f, z);
					MyPrefab1.transform.eulerAngles = new Vector3 (-90f, 0, 0);
				}
				if(MyPrefab1.gameObject.tag =="Barrel")
					MyPrefab1.transform.position = new Vector3 (chooseX[1], -2f, z);
				// Lane 6 gets coins when k is 0. l is then re-rolled from 0 to 5, and a power-up
				// appears only when k is 1 and l is 0. So each two-obstacle row has a 1 in 2
				// chance of coins and a 1 in 12 chance of a power-up, never both.
				k = Random.Range (0, 2);
				if (k == 0)
				{
					GameObject coinsets = Instantiate (coinset1, new Vector3 (chooseX1[2], 0.7f, z), Quaternion.identity) as GameObject;
					coinsets.transform.localScale = new Vector3 (10f, 10f, 10f);
				}
				l = Random.Range (0, 6);
				if (k == 1 && l == 0)
				{
					GameObject MyPowerUp = Instantiate (_myPowerUps [RandomNumber1 ()], new Vector3 (chooseX1[2], 0.7F, z), Quaternion.identity) as GameObject;
					MyPowerUp.transform.localScale = new Vector3(30,30,30);
				}

			}
			// Row type 2 has no obstacle. With l equal to 2 it places a power-up from the second
			// list in a random lane of this row.
			if (i == 2)
			{
				z = a;
				if(l == 2)
				{
				GameObject MyPowerUp = Instantiate (_myPowerUps1 [RandomNumber2 ()], new Vector3 (chooseX [Random.Range (0, chooseX.Length)], 0.7f, z), Quaternion.identity) as GameObject;
				}
			}
				// The step is 20 to 24, since the int Random.Range(10, 15) yields 10 to 14. It
				// runs after every row, including a row type 2 that spawned nothing.
				a += 10 + Random.Range (10, 15);
			}
		}

	void FixedUpdate () 
	{

	}

	/// <summary>
	/// Returns a uniform index into _myPrefabs. The array must be non-empty: Random.Range(0, 0)
	/// returns 0, and indexing an empty array throws.
	/// </summary>
	int RandomNumber()
	{
		return Random.Range (0, _myPrefabs.Length);
	}

	/// <summary>
	/// Works the same as RandomNumber, for _myPowerUps.
	/// </summary>
	int RandomNumber1()
	{
		return Random.Range (0, _myPowerUps.Length);
	}

	/// <summary>
	/// Works the same as RandomNumber, for _myPowerUps1.
	/// </summary>
	int RandomNumber2()
	{
		return Random.Range (0, _myPowerUps1.Length);
	}
}
