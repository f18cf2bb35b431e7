/*
 * Spawns obstacles once a second, 30 units behind this object along its local back direction, on
 * two lanes at X -1.5 and 1.5. Start sets the lanes and schedules CreatePrefab by name. Each call
 * picks at random between one obstacle in a random lane and one obstacle in each lane. A spawned
 * prefab starts at height 0 and is then lifted, and sharks are also turned, according to its tag.
 */
using UnityEngine;
using System;

public class GamePrefab : MonoBehaviour {
	public float[] chooseX;

	public GameObject[] _myPrefabs;

	private float j;
	
	 void Start() {
		
		// Replaces any values set for chooseX in the inspector.
		chooseX = new float[2];
		chooseX[0] = -1.5f;
		chooseX[1] = 1.5f;
		// With zero delay, the first call happens at once and then repeats every second.
		InvokeRepeating("CreatePrefab", 0, 1F);
	}
	
	void CreatePrefab(){
		
		int i = UnityEngine.Random.Range(0,2);
		
		if(i == 0){
			// TransformPoint applies this object's position, rotation and scale. Only the
			// resulting z is used, while X comes from the lane.
			Vector3 pos = transform.TransformPoint(Vector3.back * 30);
			var z = pos.z;
			j = chooseX[UnityEngine.Random.Range(0, chooseX.Length)];
			var _myPrefab = Instantiate(_myPrefabs[RandomNumber()], new Vector3 (j, 0, z), Quaternion.identity) as GameObject;
			
			if(_myPrefab.gameObject.tag=="LightTower"){
				_myPrefab.transform.position = new Vector3(j,0.518f,z);
			}
			if(_myPrefab.gameObject.tag=="bomb"){
				_myPrefab.transform.position = new Vector3(j,0.15f,z);
			}
			if(_myPrefab.gameObject.tag=="Shark"){
				_myPrefab.transform.position = new Vector3(j,0.1f,z);
				_myPrefab.transform.eulerAngles = new Vector3(-2.6414f,-180,0);
			}
			if(_myPrefab.gameObject.tag=="Barrel"){
				_myPrefab.transform.position = new Vector3(j,0.15f,z);
			}
		}if(i == 1){
			Vector3 pos = transform.TransformPoint(Vector3.back * 30);
			var z = pos.z;
			var _myPrefab = Instantiate(_myPrefabs[RandomNumber()], new Vector3 (chooseX[0], 0, z), Quaternion.identity) as GameObject;
			var _myPrefab1 = Instantiate(_myPrefabs[RandomNumber()], new Vector3 (chooseX[1], 0, z), Quaternion.identity) as GameObject;
			
			if(_myPrefab.gameObject.tag=="LightTower"){
				_myPrefab.transform.position = new Vector3(chooseX[0],0.518f,z);
			}
			if(_myPrefab.gameObject.tag=="bomb"){
				_myPrefab.transform.position = new Vector3(chooseX[0],0.15f,z);
			}
			if(_myPrefab1.gameObject.tag=="bomb"){
				_myPrefab1.transform.position = new Vector3(chooseX[1],0.15f,z);
			}
			if(_myPrefab1.gameObject.tag=="LightTower"){
				_myPrefab1.transform.position = new Vector3(chooseX[1],0.518f,z);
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
			}}
	}public int RandomNumber() {
		// The integer Random.Range excludes the upper bound, so this is a valid index when
		// _myPrefabs holds at least one prefab.
		return UnityEngine.Random.Range(0, _myPrefabs.Length);
	}
}
