/*
 * Every ten seconds while enabled, a coroutine takes the first inactive island of four, in order,
 * and places it ahead of the ship. The x is chosen from -45 or -65 and the depth from values
 * derived from the ship's z. Update supplies that z each frame. Any island whose depth ends up
 * behind the ship is deactivated again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IslandLeftEnd : MonoBehaviour {
    public GameObject[] islands;
    public float[] chooseX;
    float[] chooseZ;
    public GameObject Ship;
    private Vector3 temp;
    float z;

    // Use this for initialization
    void OnEnable()
    {
        // Every enable starts a separate run of the placement loop.
        StartCoroutine("IslandDisplayed");
    }

    // Update is called once per frame
    void Update()
    {
        // Ship must be assigned; the stored position is what the coroutine compares island depth
        // against.
        temp = Ship.transform.position;
        z = temp.z;
    }

    IEnumerator IslandDisplayed()
    {
        // These two lateral positions overwrite whatever chooseX held before.
        chooseX = new float[] { -45f, -65f };
        while (true)
        {

            // The ten-second wait sets how often a new island can appear.
            yield return new WaitForSeconds(10);
            // For ship z = 0 the candidates are 1000 and 800.
            chooseZ = new float[] { ((z + 500) * 2), (z + 800) };
            int a = 0;
            if (a == 0)
            {
                if (!islands[0].activeSelf)
                {
                    islands[0].SetActive(true);
                    islands[0].transform.position = new Vector3(chooseX[Random.Range(0, chooseX.Length)], 2f, chooseZ[Random.Range(0, chooseZ.Length)]);

                    float k = chooseZ[Random.Range(0, chooseZ.Length)];
                    Vector3 depth = islands[0].transform.position;
                    // An island is rejected only when (z + 500) * 2 was picked with z below -1000.
                    if (depth.z < temp.z)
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
