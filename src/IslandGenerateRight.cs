/*
 * Every second while enabled, a coroutine places at most one island from a pool of four at a
 * random spot ahead of the ship. Update copies the ship's position into temp and z each frame, and
 * the coroutine reads those values after each wait. The first inactive island in order 0 to 3 is
 * switched on and moved. An island that lands behind the ship is switched straight back off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IslandGenerateRight : MonoBehaviour {
    public GameObject[] islands;
    public float[] chooseX;
    float[] chooseZ;
    public GameObject Ship;
    private Vector3 temp;
    float z;
    // Use this for initialization
    void OnEnable()
    {
        // Each time the component is enabled, another run of the loop starts.
        StartCoroutine("IslandDisplayed");
    }

    // Update is called once per frame
    void Update () {
        // The ship's position is refreshed every frame so the coroutine uses a current value; Ship
        // must be assigned or this throws.
        temp = Ship.transform.position;
        z = temp.z;
	}

    IEnumerator IslandDisplayed()
    {
        // Assigning this replaces any chooseX values set on the public field before the coroutine
        // starts.
        chooseX = new float[]{ -35f,-45f,-55f};
        while (true)
        {
            
            yield return new WaitForSeconds(1);
            // Candidate depths are rebuilt each pass from the ship's current z, for example z =
            // 100 gives {1200, 900}.
            chooseZ = new float[] { ((z+500)*2),(z+800) };
            int a = 0;
            if (a == 0)
            {
                // Only the first inactive island in order 0, 1, 2, 3 is placed per pass, so at
                // most one island appears each second.
                if (!islands[0].activeSelf)
                {
                    islands[0].SetActive(true);
                    // Each slot has its own fixed height, and x and z are drawn independently from
                    // the candidate arrays.
                    islands[0].transform.position = new Vector3(chooseX[Random.Range(0, chooseX.Length)],2f, chooseZ[Random.Range(0, chooseZ.Length)]);

                    float k = chooseZ[Random.Range(0, chooseZ.Length)];
                    Vector3 depth = islands[0].transform.position;
                    // z + 800 is always ahead of the ship, and (z + 500) * 2 is behind it only
                    // when z < -1000, for example z = -1200 gives -1400.
                    if(depth.z < temp.z)
                    {
                        print(depth.z);
                        islands[0].SetActive(false);
                    }


                }
                else if (!islands[1].activeInHierarchy)
                {
                    islands[1].SetActive(true);
                    islands[1].transform.position = new Vector3(chooseX[Random.Range(0, chooseX.Length)], 11.49f, chooseZ[Random.Range(0, chooseZ.Length)]);
                    Vector3 depth = islands[1].transform.position;

                    if (depth.z < temp.z)
                    {
                        islands[1].SetActive(false);
                    }

                }
                else if (!islands[2].activeInHierarchy)
                {
                    islands[2].SetActive(true);
                    islands[2].transform.position = new Vector3(chooseX[Random.Range(0, chooseX.Length)], 9.50f, chooseZ[Random.Range(0, chooseZ.Length)]);
                    Vector3 depth = islands[2].transform.position;

                    if (depth.z < temp.z)
                    {
                        islands[2].SetActive(false);
                    }

                }
                else if (!islands[3].activeInHierarchy)
                {
                    islands[3].SetActive(true);
                    islands[3].transform.position = new Vector3(chooseX[Random.Range(0, chooseX.Length)], 7f, chooseZ[Random.Range(0, chooseZ.Length)]);
                    Vector3 depth = islands[3].transform.position;

                    if (depth.z < temp.z)
                    {
                        islands[3].SetActive(false);
                    }
                }
            }

        }

    }
}
