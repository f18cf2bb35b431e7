/*
 * Every ten seconds, places at most one island ahead of the ship. The first inactive one of
 * islands 0 to 3 is activated and moved to a random x from chooseX and a random z from chooseZ, at
 * a fixed height for each island. Update copies the ship position every frame for the coroutine to
 * read, and islands needs at least four entries.
 */
using UnityEngine;
using System.Collections;

public class IslandNew : MonoBehaviour {

	public GameObject[] islands ;
	public float[] chooseX;
	private float[] chooseZ;
	public GameObject Ship;
	private Vector3 temp;

	private float z; // detect the distance forward ship

	void Start(){
		StartCoroutine ("IslandDisplayed");
	}
	void Update(){

		temp= Ship.transform.position;

		z = temp.z;

	}
	IEnumerator IslandDisplayed() {

		// Each placement therefore gets an x of 35 or 45, overwriting any values set in the
		// inspector.
		chooseX = new float[] { 35,45}; // choose for left or right
		while(true)
		{
			yield return new WaitForSeconds(10);
			// The candidates are rebuilt each tick from the latest z; with the ship at z 100 they
			// are 1200 and 900.
			chooseZ = new float[] { (z+500)*2,(z+800)};// forward distance

			int t; 
			t = 0; 

			if (t == 0) {
				if (!islands [0].activeSelf) {
					islands [0].SetActive (true);
					islands [0].transform.position = new Vector3 (chooseX [Random.Range (0, chooseX.Length)], 2, chooseZ [Random.Range (0, chooseZ.Length)]);
					var d = chooseZ [Random.Range (0, chooseZ.Length)];
					Vector3 detect = islands [0].transform.position;
					// An island that lands behind the ship is switched off again at once and waits
					// for a later tick.
					if (detect.z < temp.z) {
						print (detect.z);
						islands [0].SetActive (false);
					}
				}
				else if (!islands [1].activeInHierarchy) {
					islands [1].SetActive (true); 
					islands [1].transform.position = new Vector3 (chooseX [Random.Range (0, chooseX.Length)], 11.49f, chooseZ [Random.Range (0, chooseZ.Length)]);
					Vector3 detect = islands [1].transform.position;
					if (detect.z < temp.z) {
						islands [1].SetActive (false);
					}
				}
				else if (!islands [2].activeInHierarchy) {
					islands [2].SetActive (true);
					islands [2].transform.position = new Vector3 (chooseX [Random.Range (0, chooseX.Length)], 9.5f, chooseZ [Random.Range (0, chooseZ.Length)]);
					Vector3 detect = islands [2].transform.position;
					if (detect.z < temp.z) {
						islands [2].SetActive (false);
					}
				}
				else if (!islands [3].activeInHierarchy) {
					islands [3].SetActive (true);
					islands [3].transform.position = new Vector3 (chooseX [Random.Range (0, chooseX.Length)], 7, chooseZ [Random.Range (0, chooseZ.Length)]);
					Vector3 detect = islands [3].transform.position;
					if (detect.z < temp.z) {
						islands [3].SetActive (false);
					}
				}
			
			} 

		}
	}
}
