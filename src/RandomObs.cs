/*
 * Runs timed weather effects around the object it sits on. One countdown fires a lightning strike
 * with a splash, a flickering sun light and thunder sound, and on land it can drop a branch onto
 * an outer lane. A second countdown shows a storm with rain sound. Update advances both countdowns
 * only during play and reads EnvironmentGenerator.instance flags to place or hide the branch.
 * Coroutines undo each effect after fixed waits and share the lit and fall flags with Update:
 * Delay sets fall after 1.5 s, DisplayIntensity clears lit after 2 s, and DisplayThunder resets
 * the strike after 10 s.
 */
using UnityEngine;
using System.Collections;

public class RandomObs : MonoBehaviour
{
    public GameObject Thunder;
    public GameObject Storm;
    public GameObject sun;
    /// <summary>
    /// While true, Update gives the sun a new random intensity every frame, which makes it flicker.
    /// Lightning sets it and DisplayIntensity clears it.
    /// </summary>
    bool lit;

    public GameObject waterSplash;
    public GameObject branch;
    /// <summary>
    /// True while Update is moving the branch down. Delay sets it, and it is cleared on landing, in
    /// sea or mountain-current scenes, and by DisplayThunder.
    /// </summary>
    bool fall;
    ShipMovement ship;
    Dolphin dolphin;
    /// <summary>
    /// Seconds counted toward the next gameFactor step. It goes back to zero each time it reaches
    /// 20.
    /// </summary>
    float speedFactor;
    /// <summary>
    /// Lane x positions. Each strike picks one at random, and only indexes 0 and 2 spawn a branch.
    /// </summary>
    float[] chooseX;

    /// <summary>
    /// A strike fires once this drops below 1. Starting at 15, the first one comes after about 14
    /// s. Each later one is reset to 13, so strikes come about 12 s apart.
    /// </summary>
    float counter = 15f;
    /// <summary>
    /// Rain fires below 1, so it comes about every 19 s.
    /// </summary>
    float rainCounter = 20f;
    /// <summary>
    /// Scales how fast the branch falls and spins. It grows by 0.05 every 20 s of play, for example
    /// to 1.1 after 40 s, with no cap.
    /// </summary>
    private float gameFactor = 1f;

    private void Start()
    {
        dolphin = GetComponent<Dolphin>();
        ship = GetComponent<ShipMovement>();
        // Resting sun intensity. DisplayIntensity and DisplayThunder restore this same value.
        sun.GetComponent<Light>().intensity = 1.29f;
        chooseX = new float[3] { -6, 0, 6 };
    }

    private void Update()
    {
        // Countdowns and motion stop when play ends or timeScale drops below 0.1.
        if (ShipMovement.isPlay == true && Time.timeScale >= 0.1f)
        {
            counter -= Time.deltaTime;
            rainCounter -= Time.deltaTime;

            if (counter < 1f)
            {
                counter = 13f;
                Lightning();
            }

            // While this holds, both counters are pinned every frame at 30 and 20. Neither can
            // drop below 1, so no strike or rain fires until the condition ends.
            if (EnvironmentGenerator.instance.isMountainsCurrent && EnvironmentGenerator.instance.setCounter == 2)
            {
                counter = 30f;
                rainCounter = 20f;
            }


            speedFactor += Time.deltaTime;
            if (speedFactor >= 20f)
            {
                gameFactor += 0.05f;
                speedFactor = 0f;
            }
            if (rainCounter < 1f)
            {
                rainCounter = 20f;
                Rain();
            }

            if (lit == true)
            {
                // Float Random.Range, so any value from 1 to 8.
                sun.GetComponent<Light>().intensity = Random.Range(1f, 8f);
            }

            // The branch only appears in land scenes, so here it is hidden and its fall is
            // stopped.
            if (EnvironmentGenerator.instance.isSea || EnvironmentGenerator.instance.isSeaCurrent || EnvironmentGenerator.instance.isMountainsCurrent)
            {
                branch.SetActive(false);
                fall = false;
            }
            if (fall)
            {
                // Velocity is zeroed and gravity turned off so that only this scripted descent
                // moves the branch. At gameFactor 1 it falls 15 units per second.
                branch.GetComponent<Rigidbody>().velocity = Vector3.zero;
                branch.GetComponent<Rigidbody>().useGravity = false;
                branch.transform.position -= new Vector3(0, 15 * gameFactor * Time.deltaTime, 0);
                branch.transform.Rotate(branch.transform.up * 50 * gameFactor * Time.deltaTime);
                // Clamps the branch at y 0.5 and ends the fall. From height 15 at gameFactor 1,
                // this takes about 0.97 s.
                if (branch.transform.position.y < 0.5f)
                {
                    Vector3 b = branch.transform.position;
                    b.y = 0.5f;
                    branch.transform.position = b;
                    fall = false;
                }
            }
        }
    }

    /// <summary>
    /// Rand is 1 or 2. Each of the four blocks below needs one Rand value and one side of the same
    /// scene test, so exactly one block runs and every call strikes. Land blocks place the branch
    /// 160 ahead, activate it and start Delay. The other blocks move it only 80 ahead and neither
    /// activate it nor start Delay.
    /// </summary>
    void Lightning()
    {
        // The integer overload excludes the maximum, so this returns 1 or 2.
        int Rand = Random.Range(1, 3);

        if (!EnvironmentGenerator.instance.isSea && !EnvironmentGenerator.instance.isSeaCurrent &&
            !EnvironmentGenerator.instance.isMountainsCurrent)
        {
            if (Rand == 2)
            {
                Thunder.SetActive(true);
                lit = true;
                Vector3 shipPos = transform.position;
                Vector3 thunderPos = Thunder.transform.position;
                Vector3 splashPos = waterSplash.transform.position;
                // The splash shares the strike's x and z, 80 units ahead of this object, at fixed
                // height 44.
                splashPos.y = 44f;
                thunderPos.z = shipPos.z + 80;
                thunderPos.x = chooseX[Random.Range(0, chooseX.Length)];
                splashPos.x = thunderPos.x;
                splashPos.z = thunderPos.z;
                // An exact float comparison works here because x is copied straight from chooseX.
                if (thunderPos.x == chooseX[0])
                {
                    // Left lane: the branch is placed at x -7, 160 ahead and 15 up. It stays
                    // hovering until Delay sets fall.
                    Vector3 branchPos = branch.transform.position;
                    branchPos.z = shipPos.z + 160;
                    branchPos.y = 15;
                    branchPos.x = -7;
                    branch.transform.position = branchPos;
                    branch.transform.rotation = Quaternion.identity;
                    branch.SetActive(true);
                    // After 1.5 s, Delay sets fall and Update starts the descent.
                    StartCoroutine(Delay());
                    if (branchPos.y > 1)
                    {
                        branchPos.y = 0.5f;
                    }
                }
                if (thunderPos.x == chooseX[2])
                {
                    Vector3 branchPos = branch.transform.position;
                    branchPos.z = shipPos.z + 160;
                    branchPos.y = 15;
                    branchPos.x = 7;
                    branch.transform.position = branchPos;
                    branch.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
                    branch.SetActive(true);
                    StartCoroutine(Delay());
                    if (branchPos.y > 1)
                    {
                        branchPos.y = 0.5f;
                    }
                }
                Thunder.transform.position = thunderPos;
                waterSplash.transform.position = splashPos;
                waterSplash.SetActive(true);
                // DisplayThunder hides the strike after 10 s and DisplayIntensity stops the
                // flicker after 2 s. Strikes are at least about 12 s apart, so one strike's
                // cleanup normally ends before the next begins.
                StartCoroutine("DisplayThunder");
                SoundController.PlaySound("Thunder", Thunder.GetComponent<AudioSource>());
                StartCoroutine("DisplayIntensity");
            }
        }
        else
        {
            // Sea or mountain-current scene: the branch is positioned but not activated, and
            // Update keeps it hidden in these scenes.
            if (Rand == 2)
            {
                Thunder.SetActive(true);
                lit = true;
                Vector3 shipPos = transform.position;
                Vector3 thunderPos = Thunder.transform.position;
                Vector3 splashPos = waterSplash.transform.position;
                splashPos.y = 44f;
                thunderPos.z = shipPos.z + 80;
                thunderPos.x = chooseX[Random.Range(0, chooseX.Length)];
                splashPos.x = thunderPos.x;
                splashPos.z = thunderPos.z;
                if (thunderPos.x == chooseX[0])
                {
                    Vector3 branchPos = branch.transform.position;
                    branchPos.z = shipPos.z + 80;
                    branchPos.y = 15;
                    branchPos.x = -7;
                    branch.transform.position = branchPos;
                    branch.transform.rotation = new Quaternion(0f, 183f, 153f, 0f);
                    if (branchPos.y > 1)
                    {
                        branchPos.y = 0.5f;
                    }
                }
                if (thunderPos.x == chooseX[2])
                {
                    Vector3 branchPos = branch.transform.position;
                    branchPos.z = shipPos.z + 80;
                    branchPos.y = 15;
                    branchPos.x = 7;
                    branch.transform.position = branchPos;
                    branch.transform.rotation = new Quaternion(0f, 183f, 0f, 0f);
                    if (branchPos.y > 1)
                    {
                        branchPos.y = 0.5f;
                    }
                }
                Thunder.transform.position = thunderPos;
                waterSplash.transform.position = splashPos;
                waterSplash.SetActive(true);
                StartCoroutine("DisplayThunder");
                SoundController.PlaySound("Thunder", Thunder.GetComponent<AudioSource>());
                StartCoroutine("DisplayIntensity");
            }
        }

        if (!EnvironmentGenerator.instance.isSea && !EnvironmentGenerator.instance.isSeaCurrent &&
            !EnvironmentGenerator.instance.isMountainsCurrent)
        {
            // Same land handling as the Rand 2 case, except for the branch rotations.
            if (Rand == 1)
            {
                Thunder.SetActive(true);
                lit = true;
                Vector3 shipPos = transform.position;
                Vector3 thunderPos = Thunder.transform.position;
                Vector3 splashPos = waterSplash.transform.position;
                splashPos.y = 44f;
                thunderPos.z = shipPos.z + 80;
                thunderPos.x = chooseX[Random.Range(0, chooseX.Length)];
                splashPos.x = thunderPos.x;
                splashPos.z = thunderPos.z;
                if (thunderPos.x == chooseX[0])
                {
                    Vector3 branchPos = branch.transform.position;
                    branchPos.z = shipPos.z + 160;
                    branchPos.y = 15;
                    branchPos.x = -7;
                    branch.transform.position = branchPos;
                    branch.transform.rotation = new Quaternion(0f, 183f, 153f, 0f);
                    branch.SetActive(true);
                    StartCoroutine(Delay());
                    if (branchPos.y > 1)
                    {
                        branchPos.y = 0.5f;
                    }
                }
                if (thunderPos.x == chooseX[2])
                {
                    Vector3 branchPos = branch.transform.position;
                    branchPos.z = shipPos.z + 160;
                    branchPos.y = 15;
                    branchPos.x = 7;
                    branch.transform.position = branchPos;
                    branch.transform.rotation = new Quaternion(0f, 183f, 0f, 0f);
                    branch.SetActive(true);
                    StartCoroutine(Delay());
                    if (branchPos.y > 1)
                    {
                        branchPos.y = 0.5f;
                    }
                }
                Thunder.transform.position = thunderPos;
                waterSplash.transform.position = splashPos;
                waterSplash.SetActive(true);
                StartCoroutine("DisplayThunder");
                SoundController.PlaySound("Thunder", Thunder.GetComponent<AudioSource>());
                StartCoroutine("DisplayIntensity");
            }
        }
        else
        {
            // Same as the Rand 2 sea case, except the left-lane branch keeps its current rotation.
            if (Rand == 1)
            {
                Thunder.SetActive(true);
                lit = true;
                Vector3 shipPos = transform.position;
                Vector3 thunderPos = Thunder.transform.position;
                Vector3 splashPos = waterSplash.transform.position;
                splashPos.y = 44f;
                thunderPos.z = shipPos.z + 80;
                thunderPos.x = chooseX[Random.Range(0, chooseX.Length)];
                splashPos.x = thunderPos.x;
                splashPos.z = thunderPos.z;
                if (thunderPos.x == chooseX[0])
                {
                    Vector3 branchPos = branch.transform.position;
                    branchPos.z = shipPos.z + 80;
                    branchPos.y = 15;
                    branchPos.x = -7;
                    branch.transform.position = branchPos;
                    if (branchPos.y > 1)
                    {
                        branchPos.y = 0.5f;
                    }
                }
                if (thunderPos.x == chooseX[2])
                {
                    Vector3 branchPos = branch.transform.position;
                    branchPos.z = shipPos.z + 80;
                    branchPos.y = 15;
                    branchPos.x = 7;
                    branch.transform.position = branchPos;
                    branch.transform.rotation = new Quaternion(0f, 183f, 0f, 0f);
                    if (branchPos.y > 1)
                    {
                        branchPos.y = 0.5f;
                    }
                }
                Thunder.transform.position = thunderPos;
                waterSplash.transform.position = splashPos;
                waterSplash.SetActive(true);
                StartCoroutine("DisplayThunder");
                SoundController.PlaySound("Thunder", Thunder.GetComponent<AudioSource>());
                StartCoroutine("DisplayIntensity");
            }
        }
    }

    /// <summary>
    /// Every call shows the storm and plays rain.
    /// </summary>
    void Rain()
    {
        Storm.SetActive(true);
        SoundController.PlaySound("Rain", Storm.GetComponent<AudioSource>());
        // The storm hides after 15 s and rain repeats about every 19 s, so the storm is off for
        // roughly 4 s between showers.
        StartCoroutine("DisplayRain");
    }

    IEnumerator DisplayIntensity()
    {
        // WaitForSeconds uses scaled time, so a slowed timeScale stretches all these waits.
        yield return new WaitForSeconds(2f);
        lit = false;
        sun.GetComponent<Light>().intensity = 1.29f;
    }

    IEnumerator DisplayThunder()
    {
        yield return new WaitForSeconds(10f);
        sun.GetComponent<Light>().intensity = 1.29f;
        Thunder.SetActive(false);
        // Clearing fall here stops a branch that is still mid-air from moving again after it is
        // reactivated.
        branch.SetActive(false);
        fall = false;
        waterSplash.SetActive(false);
    }

    IEnumerator DisplayRain()
    {
        yield return new WaitForSeconds(15f);
        Storm.SetActive(false);
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(1.5f);
        // Update reads this flag on the next frame and moves the branch only while it is set.
        fall = true;
    }
}
