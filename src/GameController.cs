/*
 * Spawns obstacles, coins and power-ups along a three-lane track, and moves the camera and ship
 * each frame. CreatePrefab overrides the SpawnController method. It steps forward from stPos 70 to
 * 74 units at a time, stopping once it passes endPos or has made 12 rows. For each row it picks a
 * prefab and a lane, then adjusts the placement by the prefab's tag. The lanes live in chooseX,
 * which Start, Update and CreatePrefab all write, so CreatePrefab resets them before use.
 */
using UnityEngine;
using System;

public class GameController : SpawnController {
	/// <summary>
	/// Counts up on each IncreaseDistance call and wraps back to 0 after reaching 6.
	/// </summary>
	private int distance; 
	
	public float z;
	
	/// <summary>
	/// Rows are only filled while both of these flags are false.
	/// </summary>
	private bool pow, coin;
	
	private int i;
	
	/// <summary>
	/// Lane X positions: index 0 is left, 1 is middle and 2 is right. Start, Update and
	/// CreatePrefab each rewrite them.
	/// </summary>
	public float[] chooseX;
	
	/// <summary>
	/// Obstacle prefabs. Each row picks one through RandomNumber, and its tag then decides where it
	/// is placed.
	/// </summary>
	public GameObject[] _myPrefabs;
	
	/// <summary>
	/// coinset1 is placed in lanes beside a middle obstacle. coinset2 and coinset3 go in the
	/// obstacle's own left or right lane, one unit nearer.
	/// </summary>
	public GameObject coinset1;
	
	public GameObject coinset2;
	
	public GameObject coinset3;
	
	/// <summary>
	/// Lane chosen for the current row. The coin checks compare it exactly with entries of chooseX.
	/// </summary>
	private float j; 
	
	private bool obs = true;
	
	/// <summary>
	/// Set to distance + 5 by IncreaseDistance, so it runs from 6 to 11. The loop in CreatePrefab
	/// declares its own local a, which hides this field.
	/// </summary>
	private int a;
	
	/// <summary>
	/// Coin layout roll for a row whose obstacle is in the middle lane.
	/// </summary>
	private int k;
	
	private int m;
	
	public GameObject[] _myPowerUps; 
	
	/// <summary>
	/// Power-up roll. A power-up is added only when this is 0.
	/// </summary>
	private int l; 
    /// <summary>
    /// Camera moved in Update; only its X changes.
    /// </summary>
    public GameObject Cam;
public static GameController instance;


private int dis;

/// <summary>
/// Found by the Ship tag in Start. The ship field below is assigned separately and is the object
/// FixedUpdate holds in place.
/// </summary>
private GameObject player;
public GameObject ship;
	
	 void Start() {
		// Update's lane drift adds 0.1 per frame without scaling by time, so its speed follows the
		// frame rate set here.
		Application.targetFrameRate = 30;

        player = GameObject.FindGameObjectWithTag("Ship");

        // The first call comes after 0.25 seconds, then one every 0.25 seconds. The method is
        // named by string, so renaming IncreaseDistance needs this string changed too.
        InvokeRepeating("IncreaseDistance", 0.25f, 0.25f);
		
		chooseX = new float[3];
		chooseX[0] = -1.1f;
		chooseX[1] = 0f;
		chooseX[2] = 1.1f;
	}
	
	 /// <summary>
	 /// Trace from 0: five calls give distance 1 to 5 and a 6 to 10. The sixth call sets a to 11,
	 /// then distance passes 5 and returns to 0, so the cycle repeats every 1.5 seconds.
	 /// </summary>
	 void IncreaseDistance() {
		distance++;
		a = distance + 5;
		if(distance > 5){
			distance = 0;
		}
	}
	
	void Update(){
    // Each frame the outer lanes move 0.1 toward the middle. From Start's -1.1 and 1.1 they reach
    // about 0 after 11 frames and then cross. CreatePrefab overwrites these values before it reads
    // them.
    chooseX[0] += 0.1f;
    chooseX[2] -=  0.1f;

        // Lerp with factor deltaTime * 2 closes roughly that fraction of the X gap each frame,
        // about one fifteenth at 30 fps, so the camera trails rather than snapping.
        Vector3 _currentPos = Cam.transform.position;

        // Camera is following on X axis only
        _currentPos.x = Mathf.Lerp(_currentPos.x, transform.position.x, Time.deltaTime * 2f);

                Cam.transform.position = _currentPos;
    }

	/// <summary>
	/// Example: stPos 0 and endPos 200 give rows at 10, then about 82 and about 154. The next row
	/// would fall near 226, past endPos, so the loop stops after three rows.
	/// </summary>
	public override void CreatePrefab(float stPos, float endPos) {
		
		float spawnZ = stPos;

        // Lanes are reset to -6, 0 and 6 on every call. The coin checks below compare j against
        // these entries, so they only match because j is picked from this array.
        chooseX = new float[3];
		chooseX[0] = -6f;
		chooseX[1] = 0;
		chooseX[2] = 6f;
		// The first row sits 10 units beyond stPos.
		spawnZ += 10f;

		// Caps the rows at 12 even when endPos is far away.
		for (int a = 0; a < 12; a++){
			if (spawnZ > endPos) {
				break;   
			}
			
			// l is 0 to 3, so in the branches below a power-up appears in about one row in four.
			l =  UnityEngine.Random.Range(0,4);
			
			if(pow == false && coin == false){
				
				i = UnityEngine.Random.Range(0,1);
				
				if(i == 0){
                    z = spawnZ;
					j = chooseX[UnityEngine.Random.Range(0, chooseX.Length)];
					// Every prefab first appears in lane j at height 0. The tag checks below then
					// move, scale, turn or destroy it.
					var _myPrefab = Instantiate(_myPrefabs[RandomNumber()], new Vector3 (j, 0, z), Quaternion.identity) as GameObject;
					
					// The tower goes to the left lane whatever j is, but the coins below still
					// follow j.
					if(_myPrefab.gameObject.tag=="LightTower"){
						_myPrefab.transform.position = new Vector3(chooseX[0],0.518f,z);
						// The integer Random.Range excludes 3, so scales 25, 30 and 35 are equally
						// likely.
						int scaleRoll = UnityEngine.Random.Range(0,3);
						if(scaleRoll == 0){
							_myPrefab.transform.localScale = new Vector3(25,25,25);	
						}
						if(scaleRoll == 1){
							_myPrefab.transform.localScale = new Vector3(30,30,30);	
						}
						if(scaleRoll == 2){
							_myPrefab.transform.localScale = new Vector3(35,35,35);	
						}
					}
					
					if(_myPrefab.gameObject.tag=="Octopus"){
						// octopusRoll is 1 or 2, so about half the octopuses are kept, centred and
						// turned to face back. The rest are removed straight away.
						int octopusRoll = UnityEngine.Random.Range(1,3);if(octopusRoll==1){
							_myPrefab.transform.position = new Vector3(0f,-1.5f,z);
							_myPrefab.transform.localEulerAngles = new Vector3(0f,180f,0f);
						}
						else{
							Destroy(_myPrefab,0f);
						}
					}							
					if(_myPrefab.gameObject.tag=="BlueWhale"){
						// whaleRoll is 1..6. Only 1 and 2 keep the whale, placing it at X 8.9 or
						// -8.9. That keeps about a third of the whales.
						int whaleRoll = UnityEngine.Random.Range(1,7);if(whaleRoll==1){
							_myPrefab.transform.position = new Vector3(8.9f, -1f, z);
						}	
						else if(whaleRoll==2){
							_myPrefab.transform.position = new Vector3(-8.9f,-1f,z);
						}	
						else{
							Destroy(_myPrefab,0f);
						}
					}
					if(_myPrefab.gameObject.tag=="SeaBomb"){
						_myPrefab.transform.position = new Vector3(j,-1.5f,z);
					}
					if(_myPrefab.gameObject.tag=="Iceberg"){
						// Rolls 0 to 5, six in ten, destroy the iceberg, and 7 to 9 move it to X
						// -9 or 9. A roll of exactly 6 leaves it in lane j at height 0. Destroy
						// does not remove the object at once, so the later tag checks and coins
						// still run for this row.
						int icebergRoll = UnityEngine.Random.Range(0,10);
						if(icebergRoll<6){
							Destroy(_myPrefab,0f);
						}
						if(icebergRoll>6){
							int icebergSide = UnityEngine.Random.Range(0,2);if(icebergSide == 0){
								_myPrefab.transform.position = new Vector3(-9f, 0.5f, z);						
							}if(icebergSide == 1){
								_myPrefab.transform.position = new Vector3(9f, 0.5f, z);						
							}
						}
					}
					if(_myPrefab.gameObject.tag=="bomb"){
						_myPrefab.transform.position = new Vector3(j,0.15f,z);
					}if(_myPrefab.gameObject.tag=="Shark"){
						// Sharks ignore lane j and go to X 4.78 or -4.78, turned -180 on Y.
						int sharkSide = UnityEngine.Random.Range(0,2);
						if(sharkSide == 0){
							_myPrefab.transform.position = new Vector3(4.78f,1, z);
							_myPrefab.transform.eulerAngles = new Vector3(-2.6414f,-180,0);
						}if(sharkSide == 1){
							_myPrefab.transform.position = new Vector3(-4.78f,1, z);
							_myPrefab.transform.eulerAngles = new Vector3(-2.6414f,-180,0);
						}
					}
					// Barrel and Barrel1 stay in lane j but sink to heights -2 and -3.
					if(_myPrefab.gameObject.tag=="Barrel"){
						_myPrefab.transform.position = new Vector3(j,-2,z);
					}
					if(_myPrefab.gameObject.tag=="Barrel1"){
						_myPrefab.transform.position = new Vector3(j,-3,z);
					}
					// Left lane: coinset2 goes in the obstacle's own lane one unit nearer. With l
					// at 0, a power-up scaled to 30 goes in the right lane.
					if(j == chooseX[0]){
						z = spawnZ;
						var newCoin = Instantiate(coinset2, new Vector3 (chooseX[0], 0.35f, z-1), Quaternion.identity) as GameObject;
						if(l == 0){
						var newPow = Instantiate(_myPowerUps[RandomNumber1()], new Vector3 (chooseX[2], 0.35f, z), Quaternion.identity) as GameObject;
						newPow.transform.localScale = new Vector3(30,30,30);
						}
                    } else if (j == chooseX[1]){
						// With k at 0, coins go left and a possible power-up goes right. With k at
						// 1 that is mirrored. With k at 2, coins go on both sides and no power-up
						// is added.
						k = UnityEngine.Random.Range(0,3);
						if(k == 0){
							z = spawnZ;
							var newCoin = Instantiate(coinset1, new Vector3 (chooseX[0], 0.35f, z), Quaternion.identity) as GameObject;
							if(l == 0){
							var newPow = Instantiate(_myPowerUps[RandomNumber1()], new Vector3 (chooseX[2], 0.35f, z), Quaternion.identity) as GameObject;
							newPow.transform.localScale = new Vector3(30,30,30);
							}
						}
						if(k == 1){
							z = spawnZ;
							var newCoin = Instantiate(coinset1, new Vector3 (chooseX[2], 0.35f, z), Quaternion.identity) as GameObject;
							if(l == 0){
							var newPow = Instantiate(_myPowerUps[RandomNumber1()], new Vector3 (chooseX[0], 0.35f, z), Quaternion.identity) as GameObject;
							newPow.transform.localScale = new Vector3(30,30,30);
							}
						}
						if(k == 2){
							z = spawnZ;
							var newCoin = Instantiate(coinset1, new Vector3 (chooseX[0], 0.35f, z), Quaternion.identity) as GameObject;
							var newCoin1 = Instantiate(coinset1, new Vector3 (chooseX[2], 0.35f, z), Quaternion.identity) as GameObject;
						}
                    } else if (j == chooseX[2]){
						z = spawnZ;
						var newCoin = Instantiate(coinset3, new Vector3 (chooseX[2], 0.35f, z-1), Quaternion.identity) as GameObject;
						if(l == 0){
						var newPow = Instantiate(_myPowerUps[RandomNumber1()], new Vector3 (chooseX[0], 0.35f, z), Quaternion.identity) as GameObject;
						newPow.transform.localScale = new Vector3(30,30,30);
						}
					}
				}
				if(i == 1){
                    z = spawnZ;
					var _myPrefab = Instantiate(_myPrefabs[RandomNumber()], new Vector3 (chooseX[0], 0, z), Quaternion.identity) as GameObject;
					var _myPrefab1 = Instantiate(_myPrefabs[RandomNumber()], new Vector3 (chooseX[1], 0, z), Quaternion.identity) as GameObject;
					
					if(_myPrefab.gameObject.tag=="LightTower"){
						_myPrefab.transform.position = new Vector3(chooseX[0],0.518f,z);
						int scaleRoll = UnityEngine.Random.Range(0,3);
						if(scaleRoll == 0){
							_myPrefab.transform.localScale = new Vector3(25,25,25);	
						}
						if(scaleRoll == 1){
							_myPrefab.transform.localScale = new Vector3(30,30,30);	
						}
						if(scaleRoll == 2){
							_myPrefab.transform.localScale = new Vector3(35,35,35);	
						}
					}		
					if(_myPrefab.gameObject.tag=="Iceberg"){	
						_myPrefab.transform.localScale=new Vector3( UnityEngine.Random.Range(2,5), UnityEngine.Random.Range(2,5), UnityEngine.Random.Range(2,5));
					}
					if(_myPrefab1.gameObject.tag=="Iceberg"){
						_myPrefab1.transform.localScale=new Vector3(UnityEngine.Random.Range(2,5), UnityEngine.Random.Range(2,5), UnityEngine.Random.Range(2,5));
					}							
					if(_myPrefab.gameObject.tag=="bomb"){
						_myPrefab.transform.position = new Vector3(chooseX[0],0.15f,z);
					}
					if(_myPrefab1.gameObject.tag=="bomb"){
						_myPrefab1.transform.position = new Vector3(chooseX[1],0.15f,z);
					}	
					if(_myPrefab1.gameObject.tag=="LightTower"){
						_myPrefab1.transform.position = new Vector3(chooseX[1],0.518f,z);
						int scaleRoll1 = UnityEngine.Random.Range(0,3);
						if(scaleRoll1 == 0){
							_myPrefab1.transform.localScale = new Vector3(3,3,3);	
						}
						if(scaleRoll1 == 1){
							_myPrefab1.transform.localScale = new Vector3(4,4,4);	
						}
						if(scaleRoll1 == 2){
							_myPrefab1.transform.localScale = new Vector3(5,5,5);	
						}
					}
					if(_myPrefab.gameObject.tag=="Shark"){
						_myPrefab.transform.position = new Vector3(chooseX[0],0.1f,z);
						_myPrefab.transform.eulerAngles = new Vector3(-2.6414f,-180,0);
					}if(_myPrefab1.gameObject.tag=="Shark"){
						_myPrefab1.transform.position = new Vector3(chooseX[1],0.1f,z);
						_myPrefab1.transform.eulerAngles = new Vector3(-2.6414f,-180,0);
					}
					if(_myPrefab.gameObject.tag=="Barrel"){
						_myPrefab.transform.position = new Vector3(chooseX[0],0.15f,z);
					}
					if(_myPrefab1.gameObject.tag=="Barrel"){
						_myPrefab1.transform.position = new Vector3(chooseX[1],0.15f,z);
					}
					k = UnityEngine.Random.Range(0,2);
					if(k == 0){
						var newCoin = Instantiate(coinset1, new Vector3 (chooseX[2], 0.35f, z), Quaternion.identity) as GameObject;
					}
					l =  UnityEngine.Random.Range(0,6);
					if(k == 1 && l == 0){
					var newPowDir = Instantiate(_myPowerUps[RandomNumber1()], new Vector3 (chooseX[2], 0.35f, z), Quaternion.identity) as GameObject;	
					}
				}
				if(i == 2){
					z = spawnZ;
					var _myPrefab = Instantiate(_myPrefabs[RandomNumber()], new Vector3 (chooseX[1], 0, z), Quaternion.identity) as GameObject;
					var _myPrefab1 = Instantiate(_myPrefabs[RandomNumber()], new Vector3 (chooseX[2], 0, z), Quaternion.identity) as GameObject;
					
					if(_myPrefab.gameObject.tag=="LightTower"){
						_myPrefab.transform.position = new Vector3(chooseX[1],0.518f,z);
						int scaleRoll = UnityEngine.Random.Range(0,3);
						if(scaleRoll == 0){
							_myPrefab.transform.localScale = new Vector3(3,3,3);	
						}
						if(scaleRoll == 1){
							_myPrefab.transform.localScale = new Vector3(4,4,4);	
						}
						if(scaleRoll == 2){
							_myPrefab.transform.localScale = new Vector3(5,5,5);	
						}
					}								
					if(_myPrefab.gameObject.tag=="Iceberg"){
						_myPrefab.transform.localScale=new Vector3(UnityEngine.Random.Range(2,5),UnityEngine.Random.Range(2,5),UnityEngine.Random.Range(2,5));
					}
					if(_myPrefab1.gameObject.tag=="Iceberg"){
						_myPrefab1.transform.localScale=new Vector3(UnityEngine.Random.Range(2,5),UnityEngine.Random.Range(2,5),UnityEngine.Random.Range(2,5));
					}
					if(_myPrefab1.gameObject.tag=="LightTower"){
						_myPrefab1.transform.position = new Vector3(chooseX[2],0.518f,z);
						int scaleRoll1 = UnityEngine.Random.Range(0,3);
						if(scaleRoll1 == 0){
							_myPrefab1.transform.localScale = new Vector3(3,3,3);	
						}
						if(scaleRoll1 == 1){
							_myPrefab1.transform.localScale = new Vector3(4,4,4);	
						}
						if(scaleRoll1 == 2){
							_myPrefab1.transform.localScale = new Vector3(5,5,5);	
						}
					}
					if(_myPrefab.gameObject.tag=="Shark"){
						_myPrefab.transform.position = new Vector3(chooseX[1],0.12f,z);
						_myPrefab.transform.eulerAngles = new Vector3(-2.6414f,-180,0);
					}if(_myPrefab1.gameObject.tag=="Shark"){
						_myPrefab1.transform.position = new Vector3(chooseX[2],0.12f,z);
						_myPrefab1.transform.eulerAngles = new Vector3(-2.6414f,-180,0);
					}
					if(_myPrefab.gameObject.tag=="Barrel"){
						_myPrefab.transform.position = new Vector3(chooseX[1],0.15f,z);
					}if(_myPrefab1.gameObject.tag=="Barrel"){
						_myPrefab1.transform.position = new Vector3(chooseX[2],0.15f,z);
					}
					if(_myPrefab.gameObject.tag=="bomb"){
						_myPrefab.transform.position = new Vector3(chooseX[1],0.15f,z);
					}
					if(_myPrefab1.gameObject.tag=="bomb"){
						_myPrefab1.transform.position = new Vector3(chooseX[2],0.15f,z);
					}
					k = UnityEngine.Random.Range(0,2);
					if(k == 0){
						var newCoin = Instantiate(coinset1, new Vector3 (chooseX[0], 0.35f, z), Quaternion.identity) as GameObject;
					}
					l =  UnityEngine.Random.Range(0,6);
					if(k == 1 && l == 0){
					var newPowLeft = Instantiate(_myPowerUps[RandomNumber1()], new Vector3 (chooseX[0], 0.35f, z), Quaternion.identity) as GameObject;	
					}
				}
				if(i== 3){
					z = spawnZ;
					var _myPrefab = Instantiate(_myPrefabs[RandomNumber()], new Vector3 (chooseX[0], 0, z), Quaternion.identity) as GameObject;
					var _myPrefab1 = Instantiate(_myPrefabs[RandomNumber()], new Vector3 (chooseX[2], 0, z), Quaternion.identity) as GameObject;
					
					if(_myPrefab.gameObject.tag=="LightTower"){
						_myPrefab.transform.position = new Vector3(j,0.518f,z);
					}if(_myPrefab1.gameObject.tag=="LightTower"){
						_myPrefab1.transform.position = new Vector3(j,0.518f,z);
					}
					
					k = UnityEngine.Random.Range(0,2);
					if(k == 0){
						var newCoin = Instantiate(coinset1, new Vector3 (chooseX[1], 0.35f, z), Quaternion.identity) as GameObject;
					}
					l =  UnityEngine.Random.Range(0,6);
					if(k == 1 && l == 0){
					var newPowS = Instantiate(_myPowerUps[RandomNumber1()], new Vector3 (chooseX[1], 0.35f, z), Quaternion.identity) as GameObject;	
					}
				}
				if(i== 4 && l == 0){
					z = spawnZ;
					var _myPrefab = Instantiate(_myPrefabs[RandomNumber()], new Vector3 (chooseX[0], 0, z), Quaternion.identity) as GameObject;
					var _myPrefab1 = Instantiate(_myPrefabs[RandomNumber()], new Vector3 (chooseX[1], 0, z), Quaternion.identity) as GameObject;
					var _myPrefab2 = Instantiate(_myPrefabs[RandomNumber()], new Vector3 (chooseX[2], 0, z), Quaternion.identity) as GameObject;	
				}
			}
			// Rows are 70 to 74 units apart, since the integer Random.Range(10, 15) gives 10 to
			// 14.
			spawnZ += 60 + UnityEngine.Random.Range(10, 15);
		}
	}
    /// <summary>
    /// Each physics step resets the ship's height to 0.283 and its rotation to (0, 180, 0), so
    /// other movement can only change X and Z.
    /// </summary>
    void FixedUpdate()
    {
        var tempPos = ship.transform.position;

        tempPos.y = 0.283f;
        ship.transform.position = tempPos;

        var tempRotation = ship.transform.eulerAngles;

        tempRotation.x = 0;
        tempRotation.y = 180;
        tempRotation.z = 0;

        ship.transform.eulerAngles = tempRotation;
    }

    /// <summary>
    /// The integer Random.Range excludes the upper bound, so this gives 0 to Length - 1. _myPrefabs
    /// must hold at least one prefab for the index to be valid.
    /// </summary>
    private int RandomNumber()
    {
        return UnityEngine.Random.Range(0, _myPrefabs.Length);
    }
    /// <summary>
    /// Same rule for _myPowerUps, which must not be empty when a power-up is spawned.
    /// </summary>
    private int RandomNumber1()
    {
        return UnityEngine.Random.Range(0, _myPowerUps.Length);
    }
}
