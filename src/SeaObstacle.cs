/*
 * Fills a stretch of a three-lane sea track with prefab copies, one row at a time, through
 * CreatePrefab, which overrides SpawnController's method and takes a start and end z. Each row
 * moves the z cursor forward, rolls a row type from 0 to 8, a lane and the shared field l, and
 * then places obstacles, coins, powerups, sea creatures, icebergs or lighthouses at fixed lane x
 * positions. When a powerup tagged Magnet or Multiplier appears, coins are laid 5 units further
 * on. A Shield brings obstacles there instead. The three RandomNumber helpers pick indices into
 * the inspector-assigned prefab arrays, so every array they index must hold at least one prefab.
 * Start only sets the frame rate and caches a component; the placement itself depends only on the
 * two arguments and the random rolls.
 */
using UnityEngine;

/// <summary>
/// Sea-mode spawner built on SpawnController; all prefab references below are public fields, which
/// Unity serializes, so they are assigned in the inspector rather than in code.
/// </summary>
public class SeaObstacle : SpawnController
{

    /// <summary>
    /// Obstacle prefabs; RandomNumber picks one uniformly for every obstacle placed, and where a
    /// Shark tag check follows, a copy tagged Shark is turned 180 degrees about the y axis.
    /// </summary>
    public GameObject[] obs;
    /// <summary>
    /// Powerup prefabs indexed through RandomNumber1; where the spawned copy's tag is tested,
    /// Magnet or Multiplier adds a follow-up row of coins, Shield adds one of obstacles, and any
    /// other tag adds nothing.
    /// </summary>
    public GameObject[] powerups;
    /// <summary>
    /// Placed only on rows whose type roll is 3 and whose l roll is 2, in the row's rolled lane.
    /// </summary>
    public GameObject sppowerups;
    /// <summary>
    /// Coin prefab, placed beside obstacles in the same row and in the follow-up rows 5 units
    /// further on.
    /// </summary>
    public GameObject coins;
    /// <summary>
    /// Lane x positions, rebuilt at the start of every CreatePrefab call; randomx is copied
    /// straight out of this array, so the exact float comparisons with randomx below always match
    /// exactly one lane.
    /// </summary>
    float[] chooseX;
    /// <summary>
    /// Placed only when the row type is 4, l is 2 and HudUI.health is below 1 at the moment the row
    /// is built.
    /// </summary>
    public GameObject sppower;
    /// <summary>
    /// Whale prefab; a copy tagged BlueWhale is either moved out past a side lane or destroyed, as
    /// row type 5 shows.
    /// </summary>
    public GameObject whale;
    /// <summary>
    /// Octopus prefab; a copy tagged Octopus survives one roll in four and is then moved under the
    /// centre lane.
    /// </summary>
    public GameObject octopus;
    /// <summary>
    /// Iceberg prefabs chosen by RandomNumber2; a copy tagged Iceberg is pushed out to x -12 or 12.
    /// </summary>
    public GameObject[] iceBergs;
    /// <summary>
    /// Lighthouse prefab, placed one or two at a time and scaled uniformly to 25, 30 or 35.
    /// </summary>
    public GameObject lightTower;

    /// <summary>
    /// Per-row roll from 0 to 3, rewritten once per loop pass before any branch reads it. A value
    /// of 0 lets a powerup appear, 0 or 1 allows the three-obstacle wall, and 2 allows the special
    /// powerups; with 3 none of these extras occur. Inside the lighthouse branch a local variable
    /// of the same name hides this field.
    /// </summary>
    int l;

    /// <summary>
    /// Cached once in Start by GetComponent on this same GameObject, which gives null if no
    /// PowerupandCoins is attached.
    /// </summary>
    PowerupandCoins mag;

    /// <summary>
    /// Unity calls Start once, before this behaviour's first frame update. Setting
    /// Application.targetFrameRate is global, so the cap of 30 applies to the whole application,
    /// not only to this spawner.
    /// </summary>
    void Start()
    {
        Debug.Log("Sea Mode");

        Application.targetFrameRate = 30;

        mag = GetComponent<PowerupandCoins>();
    }

    /// <summary>
    /// Lays down at most ten rows from stPos towards endPos. Each pass checks the cursor against
    /// endPos, steps 15 forward to get the row's z, rolls the row type, lane and l, spawns the row,
    /// then steps on 50 to 54. Example with stPos 0 and endPos 200: rows at z 15, 80 to 84 and 145
    /// to 153, after which the cursor is 195 to 207; if it is still at most 200 a fourth row lands
    /// at 210 to 215, past endPos, because the check comes before the 15-unit step.
    /// </summary>
    public override void CreatePrefab(float stPos, float endPos)
    {
        // Running z cursor; it only ever moves forward, so the rows of one call have strictly
        // increasing z.
        float Zpos = stPos;
        // Lane x positions: index 0 is left (-6), 1 is centre (0), 2 is right (6).
        chooseX = new float[3] { -6, 0, 6 };

        // Ten passes cap the work of one call; if endPos is farther than ten rows away, the z
        // range after the tenth row is not filled by this call.
        for (int i = 0; i < 10; i++)
        {

            // Tested before the 15-unit step, so a row is placed whenever the cursor has not yet
            // passed endPos; if stPos already exceeds endPos nothing is spawned at all.
            if (Zpos > endPos)
            {
                break;
            }

            // Lead-in gap; the row's own z is the cursor after this step, so the first row of a
            // call is at stPos + 15.
            Zpos = Zpos + 15;

            // Row type from 0 to 8, since the integer overload of Random.Range excludes its upper
            // bound; each type has one chance in nine, but types 2, 3 and 4 also need a matching
            // l, so they may place nothing.
            int objectRandom = Random.Range(0, 9);

            float z = Zpos;
            // Lane for the row's main object, each of the three with equal chance.
            float randomx = chooseX[Random.Range(0, chooseX.Length)];
            // Rewrites the shared field for this row; every branch below reads this value except
            // the lighthouse branch, which declares its own local l.
            l = Random.Range(0, 4);
            int bonusPattern = Random.Range(0, 5);

            // Row type 0: one obstacle in the rolled lane, a coin in a second lane, and, when l is
            // 0, a powerup in the third, so the row never blocks more than one lane apart from any
            // follow-up row.
            if (objectRandom == 0)
            {
                // Obstacles spawn at y 0.7 with the identity rotation; the copy's tag is checked
                // next because the prefab is picked at random.
                GameObject ob = Instantiate(obs[RandomNumber()], new Vector3(randomx, 0.7f, z), Quaternion.identity) as GameObject;
                // The tag test is an exact, case-sensitive string match on the spawned copy, whose
                // tag comes from the chosen prefab.
                if (ob.gameObject.tag == "Shark")
                {
                    // Setting eulerAngles sets the world rotation, so the Shark ends up at a yaw
                    // of -180 degrees, turned half round from every other obstacle.
                    ob.transform.eulerAngles = new Vector3(0, -180, 0);
                }


                // Obstacle on the left: coin in the centre, any powerup on the right. The three
                // lane tests are separate ifs rather than else-if, but since randomx equals
                // exactly one lane value only one of them runs.
                if (randomx == chooseX[0])
                {
                    // The coin shares the obstacle's z, putting a pickup in a free lane beside it.
                    GameObject coin = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z), Quaternion.identity) as GameObject;

                    // l is 0 for one roll in four, so about a quarter of these rows get a powerup.
                    if (l == 0)
                    {
                        // The powerup prefab is random, so its tag, read from the spawned copy,
                        // decides the follow-up row.
                        GameObject power = Instantiate(powerups[RandomNumber1()], new Vector3(chooseX[2], 0.7f, z), Quaternion.identity) as GameObject;

                        // Magnet or Multiplier lead to coins at z + 5; a Shield leads to obstacles
                        // there, and any other tag leaves the follow-up row empty.
                        if (power.gameObject.tag == "Magnet" || power.gameObject.tag == "Multiplier")
                        {
                            // Coin pattern for the follow-up row: 0 puts one coin in the
                            // obstacle's lane, 1 puts coins left and right, 2 centre and right, 3
                            // centre and left, and 4 in all three lanes.
                            bonusPattern = Random.Range(0, 5);
                            if (bonusPattern == 0)
                            {

                                // Pattern 0 reuses randomx, so here the single coin sits in the
                                // left lane, 5 units past the obstacle.
                                GameObject coin1 = Instantiate(coins, new Vector3(randomx, 0.7f, z + 5), Quaternion.identity) as GameObject;

                            }

                            if (bonusPattern == 1)
                            {
                                GameObject coin1 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }

                            if (bonusPattern == 2)
                            {
                                GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }

                            if (bonusPattern == 3)
                            {
                                GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }

                            // Pattern 4 is the only one that fills every lane at z + 5.
                            if (bonusPattern == 4)
                            {
                                GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin3 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }


                        }
                        else if (power.gameObject.tag == "Shield")
                        {
                            // Shield follow-up: the same five lane patterns as the coin case, but
                            // each slot gets a separately picked obstacle prefab instead of a
                            // coin.
                            bonusPattern = Random.Range(0, 5);
                            if (bonusPattern == 0)
                            {

                                // Pattern 0 places a second obstacle in the left lane, 5 units
                                // past the first one.
                                GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(randomx, 0.7f, z + 5), Quaternion.identity) as GameObject;

                            }

                            if (bonusPattern == 1)
                            {
                                GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }

                            if (bonusPattern == 2)
                            {
                                GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }

                            if (bonusPattern == 3)
                            {
                                GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }

                            // Pattern 4 places an obstacle in all three lanes at z + 5, each
                            // chosen separately.
                            if (bonusPattern == 4)
                            {
                                GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin3 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }
                        }
                    }
                }

                // Obstacle in the centre: coin on the left, any powerup on the right.
                if (randomx == chooseX[1])
                {
                    GameObject coin = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z), Quaternion.identity) as GameObject;

                    if (l == 0)
                    {
                        // Same tag test and follow-up patterns as the left-lane case; the powerup
                        // sits on the right, so the free lanes at z are left (coin) and right
                        // (powerup).
                        GameObject power = Instantiate(powerups[RandomNumber1()], new Vector3(chooseX[2], 0.7f, z), Quaternion.identity) as GameObject;
                        if (power.gameObject.tag == "Magnet" || power.gameObject.tag == "Multiplier")
                        {
                            bonusPattern = Random.Range(0, 5);
                            if (bonusPattern == 0)
                            {

                                // Here randomx is the centre lane, so this single coin lands 5
                                // units past the centre obstacle.
                                GameObject coin1 = Instantiate(coins, new Vector3(randomx, 0.7f, z + 5), Quaternion.identity) as GameObject;

                            }

                            if (bonusPattern == 1)
                            {
                                GameObject coin1 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }

                            if (bonusPattern == 2)
                            {
                                GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }

                            if (bonusPattern == 3)
                            {
                                GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }

                            if (bonusPattern == 4)
                            {
                                GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin3 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }


                        }
                        else if (power.gameObject.tag == "Shield")
                        {
                            // Shield follow-up; with patterns 2, 3 and 4 the centre lane at z + 5
                            // also gets an obstacle, directly after the first.
                            bonusPattern = Random.Range(0, 5);
                            if (bonusPattern == 0)
                            {

                                GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(randomx, 0.7f, z + 5), Quaternion.identity) as GameObject;

                            }

                            if (bonusPattern == 1)
                            {
                                GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }

                            if (bonusPattern == 2)
                            {
                                GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }

                            if (bonusPattern == 3)
                            {
                                GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }

                            if (bonusPattern == 4)
                            {
                                GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin3 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }
                        }
                    }
                }

                // Obstacle on the right: coin on the left, any powerup in the centre.
                if (randomx == chooseX[2])
                {
                    GameObject coin = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z), Quaternion.identity) as GameObject;

                    if (l == 0)
                    {
                        // The powerup goes in the centre lane, between the left coin and the right
                        // obstacle.
                        GameObject power = Instantiate(powerups[RandomNumber1()], new Vector3(chooseX[1], 0.7f, z), Quaternion.identity) as GameObject;
                        if (power.gameObject.tag == "Magnet" || power.gameObject.tag == "Multiplier")
                        {
                            bonusPattern = Random.Range(0, 5);
                            if (bonusPattern == 0)
                            {

                                // Pattern 0 here means one coin in the right lane, 5 units past
                                // the obstacle.
                                GameObject coin1 = Instantiate(coins, new Vector3(randomx, 0.7f, z + 5), Quaternion.identity) as GameObject;

                            }

                            if (bonusPattern == 1)
                            {
                                GameObject coin1 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }

                            if (bonusPattern == 2)
                            {
                                GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }

                            if (bonusPattern == 3)
                            {
                                GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }

                            if (bonusPattern == 4)
                            {
                                GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin3 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }


                        }
                        else if (power.gameObject.tag == "Shield")
                        {
                            // Shield follow-up for the right-lane case; pattern 1 puts obstacles
                            // left and right at z + 5, leaving only the centre open there.
                            bonusPattern = Random.Range(0, 5);
                            if (bonusPattern == 0)
                            {

                                GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(randomx, 0.7f, z + 5), Quaternion.identity) as GameObject;

                            }

                            if (bonusPattern == 1)
                            {
                                GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }

                            if (bonusPattern == 2)
                            {
                                GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }

                            if (bonusPattern == 3)
                            {
                                GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }

                            if (bonusPattern == 4)
                            {
                                GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                GameObject coin3 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                            }
                        }
                    }
                }
            }

            // Row type 1: two obstacles in the same row. A second roll from 0 to 3 chooses the
            // second obstacle's lane and what fills the third lane: a coin for 0 and 1, and for 2
            // and 3 a powerup only when l is 0, otherwise that lane stays empty.
            if (objectRandom == 1)
            {
                // First obstacle in the rolled lane, with the same Shark turn as in row type 0.
                GameObject ob = Instantiate(obs[RandomNumber()], new Vector3(randomx, 0.7f, z), Quaternion.identity) as GameObject;
                if (ob.gameObject.tag == "Shark")
                {
                    ob.transform.eulerAngles = new Vector3(0, -180, 0);
                }
                // First obstacle on the left. rand 0 puts the second one in the centre with a coin
                // on the right; 1 puts it on the right with a coin in the centre; 2 puts it on the
                // right with a possible powerup in the centre; 3 puts it in the centre with a
                // possible powerup on the right.
                if (randomx == chooseX[0])
                {
                    // This roll is independent of l, so layouts 2 and 3 are still chosen when no
                    // powerup is allowed, leaving the third lane empty.
                    int rand = Random.Range(0, 4);
                    if (rand == 0)
                    {
                        // The second obstacle is a separate random pick and gets its own Shark
                        // check.
                        GameObject obss = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z), Quaternion.identity) as GameObject;
                        if (obss.gameObject.tag == "Shark")
                        {
                            obss.transform.eulerAngles = new Vector3(0, -180, 0);
                        }
                        GameObject coin = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z), Quaternion.identity) as GameObject;
                    }
                    if (rand == 1)
                    {
                        GameObject obss = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z), Quaternion.identity) as GameObject;
                        if (obss.gameObject.tag == "Shark")
                        {
                            obss.transform.eulerAngles = new Vector3(0, -180, 0);
                        }
                        GameObject coin = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z), Quaternion.identity) as GameObject;

                    }
                    if (rand == 2)
                    {
                        GameObject obss = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z), Quaternion.identity) as GameObject;
                        if (obss.gameObject.tag == "Shark")
                        {
                            obss.transform.eulerAngles = new Vector3(0, -180, 0);
                        }
                        // With rand 2 in this lane the powerup gets no tag check, so no follow-up
                        // row follows it whatever it is.
                        if (l == 0)
                        {
                            GameObject power = Instantiate(powerups[RandomNumber1()], new Vector3(chooseX[1], 0.7f, z), Quaternion.identity) as GameObject;

                        }

                    }

                    if (rand == 3)
                    {
                        GameObject obss = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z), Quaternion.identity) as GameObject;
                        if (obss.gameObject.tag == "Shark")
                        {
                            obss.transform.eulerAngles = new Vector3(0, -180, 0);
                        }
                        if (l == 0)
                        {
                            // On this lane only rand 3 adds a follow-up row after the powerup.
                            GameObject power = Instantiate(powerups[RandomNumber1()], new Vector3(chooseX[2], 0.7f, z), Quaternion.identity) as GameObject;

                            if (power.gameObject.tag == "Magnet" || power.gameObject.tag == "Multiplier")
                            {



                                // Follow-up coins at z + 5; for pattern 0, randomx is the left
                                // lane, where the first obstacle stands.
                                bonusPattern = Random.Range(0, 5);
                                if (bonusPattern == 0)
                                {

                                    GameObject coin1 = Instantiate(coins, new Vector3(randomx, 0.7f, z + 5), Quaternion.identity) as GameObject;

                                }

                                if (bonusPattern == 1)
                                {
                                    GameObject coin1 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 2)
                                {
                                    GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 3)
                                {
                                    GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 4)
                                {
                                    GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin3 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                            }

                            else if (power.gameObject.tag == "Shield")
                            {
                                // Shield follow-up obstacles; pattern 2 places them centre and
                                // right, leaving the left lane at z + 5 open.
                                bonusPattern = Random.Range(0, 5);

                                if (bonusPattern == 0)
                                {

                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(randomx, 0.7f, z + 5), Quaternion.identity) as GameObject;

                                }

                                if (bonusPattern == 1)
                                {
                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 2)
                                {
                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 3)
                                {
                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 4)
                                {
                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin3 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }
                            }
                        }
                    }
                }
                else if (randomx == chooseX[1])
                {
                    // First obstacle in the centre; here and in the right-lane case the lanes are
                    // tested with else-if. rand 0 puts the second obstacle left with a coin right;
                    // 1 puts it right with a coin left; 2 puts it right with a powerup left when l
                    // is 0 and no follow-up; 3 puts it left with a powerup right when l is 0,
                    // followed by a follow-up row.
                    int rand = Random.Range(0, 4);
                    if (rand == 0)
                    {
                        GameObject obss = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z), Quaternion.identity) as GameObject;
                        if (obss.gameObject.tag == "Shark")
                        {
                            obss.transform.eulerAngles = new Vector3(0, -180, 0);
                        }
                        GameObject coin = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z), Quaternion.identity) as GameObject;
                    }
                    if (rand == 1)
                    {
                        GameObject obss = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z), Quaternion.identity) as GameObject;
                        if (obss.gameObject.tag == "Shark")
                        {
                            obss.transform.eulerAngles = new Vector3(0, -180, 0);
                        }
                        GameObject coin = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z), Quaternion.identity) as GameObject;
                    }
                    if (rand == 2)
                    {
                        GameObject obss = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z), Quaternion.identity) as GameObject;
                        if (obss.gameObject.tag == "Shark")
                        {
                            obss.transform.eulerAngles = new Vector3(0, -180, 0);
                        }
                        if (l == 0)
                        {
                            // This powerup is placed without a tag check, so even a Magnet,
                            // Multiplier or Shield here adds no follow-up row.
                            GameObject power = Instantiate(powerups[RandomNumber1()], new Vector3(chooseX[0], 0.7f, z), Quaternion.identity) as GameObject;

                        }
                    }

                    if (rand == 3)
                    {
                        GameObject obss = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z), Quaternion.identity) as GameObject;
                        if (obss.gameObject.tag == "Shark")
                        {
                            obss.transform.eulerAngles = new Vector3(0, -180, 0);
                        }
                        if (l == 0)
                        {
                            // The powerup takes the right lane, the only one not holding an
                            // obstacle in this layout.
                            GameObject power = Instantiate(powerups[RandomNumber1()], new Vector3(chooseX[2], 0.7f, z), Quaternion.identity) as GameObject;

                            if (power.gameObject.tag == "Magnet" || power.gameObject.tag == "Multiplier")
                            {


                                // With pattern 0 the single coin goes into the centre lane, 5
                                // units past the centre obstacle.
                                bonusPattern = Random.Range(0, 5);
                                if (bonusPattern == 0)
                                {

                                    GameObject coin1 = Instantiate(coins, new Vector3(randomx, 0.7f, z + 5), Quaternion.identity) as GameObject;

                                }

                                if (bonusPattern == 1)
                                {
                                    GameObject coin1 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 2)
                                {
                                    GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 3)
                                {
                                    GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 4)
                                {
                                    GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin3 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                            }

                            else if (power.gameObject.tag == "Shield")
                            {
                                // Shield follow-up; pattern 3 places obstacles centre and left,
                                // the same two lanes this row already blocks.
                                bonusPattern = Random.Range(0, 5);


                                if (bonusPattern == 0)
                                {

                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(randomx, 0.7f, z + 5), Quaternion.identity) as GameObject;

                                }

                                if (bonusPattern == 1)
                                {
                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 2)
                                {
                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 3)
                                {
                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 4)
                                {
                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin3 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }
                            }
                        }
                    }

                }

                else if (randomx == chooseX[2])
                {
                    // First obstacle on the right. rand 0 puts the second one left with a coin in
                    // the centre; 1 puts it in the centre with a coin left; 2 puts it in the
                    // centre with a powerup left when l is 0; 3 puts it left with a powerup in the
                    // centre when l is 0. Unlike the other two lanes, both rand 2 and rand 3 here
                    // give the powerup a follow-up row.
                    int rand = Random.Range(0, 4);
                    if (rand == 0)
                    {
                        GameObject obss = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z), Quaternion.identity) as GameObject;
                        if (obss.gameObject.tag == "Shark")
                        {
                            obss.transform.eulerAngles = new Vector3(0, -180, 0);
                        }
                        // The coin takes the centre, the one lane this layout leaves unblocked.
                        GameObject coin = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z), Quaternion.identity) as GameObject;
                    }
                    if (rand == 1)
                    {
                        GameObject obss = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z), Quaternion.identity) as GameObject;
                        if (obss.gameObject.tag == "Shark")
                        {
                            obss.transform.eulerAngles = new Vector3(0, -180, 0);
                        }
                        GameObject coin = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z), Quaternion.identity) as GameObject;
                    }
                    if (rand == 2)
                    {
                        GameObject obss = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z), Quaternion.identity) as GameObject;

                        if (obss.gameObject.tag == "Shark")
                        {
                            obss.transform.eulerAngles = new Vector3(0, -180, 0);
                        }
                        if (l == 0)
                        {
                            // The powerup goes on the left, the only lane left unblocked by the
                            // centre and right obstacles.
                            GameObject power = Instantiate(powerups[RandomNumber1()], new Vector3(chooseX[0], 0.7f, z), Quaternion.identity) as GameObject;

                            if (power.gameObject.tag == "Magnet" || power.gameObject.tag == "Multiplier")
                            {



                                bonusPattern = Random.Range(0, 5);
                                if (bonusPattern == 0)
                                {

                                    // The pattern 0 coin lands in the right lane, 5 units past the
                                    // first obstacle.
                                    GameObject coin1 = Instantiate(coins, new Vector3(randomx, 0.7f, z + 5), Quaternion.identity) as GameObject;

                                }

                                if (bonusPattern == 1)
                                {
                                    GameObject coin1 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 2)
                                {
                                    GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 3)
                                {
                                    GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 4)
                                {
                                    GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin3 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                            }

                            else if (power.gameObject.tag == "Shield")
                            {

                                // Shield follow-up obstacles at z + 5, using the same five lane
                                // patterns.
                                bonusPattern = Random.Range(0, 5);
                                if (bonusPattern == 0)
                                {

                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(randomx, 0.7f, z + 5), Quaternion.identity) as GameObject;

                                }

                                if (bonusPattern == 1)
                                {
                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 2)
                                {
                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 3)
                                {
                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 4)
                                {
                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin3 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }
                            }
                        }
                    }
                    if (rand == 3)
                    {
                        GameObject obss = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z), Quaternion.identity) as GameObject;
                        if (obss.gameObject.tag == "Shark")
                        {
                            obss.transform.eulerAngles = new Vector3(0, -180, 0);
                        }
                        if (l == 0)
                        {
                            // The powerup goes in the centre, between the left and right
                            // obstacles.
                            GameObject power = Instantiate(powerups[RandomNumber1()], new Vector3(chooseX[1], 0.7f, z), Quaternion.identity) as GameObject;

                            if (power.gameObject.tag == "Magnet" || power.gameObject.tag == "Multiplier")
                            {


                                bonusPattern = Random.Range(0, 5);
                                if (bonusPattern == 0)
                                {

                                    GameObject coin1 = Instantiate(coins, new Vector3(randomx, 0.7f, z + 5), Quaternion.identity) as GameObject;

                                }

                                if (bonusPattern == 1)
                                {
                                    GameObject coin1 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 2)
                                {
                                    GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 3)
                                {
                                    GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 4)
                                {
                                    GameObject coin1 = Instantiate(coins, new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(coins, new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin3 = Instantiate(coins, new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                            }

                            else if (power.gameObject.tag == "Shield")
                            {

                                // Shield follow-up; pattern 1 blocks left and right at z + 5, so
                                // the centre lane, free in this row, stays free there as well.
                                bonusPattern = Random.Range(0, 5);

                                if (bonusPattern == 0)
                                {

                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(randomx, 0.7f, z + 5), Quaternion.identity) as GameObject;

                                }

                                if (bonusPattern == 1)
                                {
                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 2)
                                {
                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 3)
                                {
                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }

                                if (bonusPattern == 4)
                                {
                                    GameObject coin1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin2 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                    GameObject coin3 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z + 5), Quaternion.identity) as GameObject;
                                }
                            }
                        }
                    }

                }
            }
            // Row type 2 with l of 0 or 1: an obstacle in every lane at the same z. Its chance per
            // row is 1/9 × 1/2 = 1/18; a type-2 roll with l of 2 or 3 leaves the row empty.
            if (objectRandom == 2 && l < 2)
            {
                // Each of the three slots picks its prefab separately, so the row can mix obstacle
                // types, and each gets its own Shark check.
                GameObject obss = Instantiate(obs[RandomNumber()], new Vector3(chooseX[0], 0.7f, z), Quaternion.identity) as GameObject;
                if (obss.gameObject.tag == "Shark")
                {
                    obss.transform.eulerAngles = new Vector3(0, -180, 0);
                }

                GameObject obsmm = Instantiate(obs[RandomNumber()], new Vector3(chooseX[1], 0.7f, z), Quaternion.identity) as GameObject;
                if (obsmm.gameObject.tag == "Shark")
                {
                    obsmm.transform.eulerAngles = new Vector3(0, -180, 0);
                }

                GameObject obss1 = Instantiate(obs[RandomNumber()], new Vector3(chooseX[2], 0.7f, z), Quaternion.identity) as GameObject;
                if (obss1.gameObject.tag == "Shark")
                {
                    obss1.transform.eulerAngles = new Vector3(0, -180, 0);
                }
            }

            // Row type 3 with l equal to 2, a chance of 1/9 × 1/4 = 1/36: one sppowerups copy in
            // the rolled lane; any other l leaves the row empty.
            if (objectRandom == 3 && l == 2)
            {
                GameObject power = Instantiate(sppowerups, new Vector3(randomx, 0.7f, z), Quaternion.identity) as GameObject;
            }

            // Row type 4 also needs l of 2 and HudUI.health below 1, a static value read when the
            // row is built; with health at 1 or more the row stays empty.
            if (objectRandom == 4 && l == 2 && HudUI.health < 1)
            {
                GameObject power = Instantiate(sppower, new Vector3(randomx, 0.7f, z), Quaternion.identity) as GameObject;
            }

            // Row type 5: a whale copy. If it is tagged BlueWhale, it is kept only for a roll of 1
            // or 2 out of 1 to 6, one chance in three, and moved to x 8.9 or -8.9 at y -1, outside
            // the lanes at ±6; otherwise it is destroyed. A copy with any other tag stays in the
            // rolled lane at y 0.7.
            if (objectRandom == 5)
            {
                GameObject seaAni = Instantiate(whale, new Vector3(randomx, 0.7f, z), Quaternion.identity) as GameObject;
                if (seaAni.gameObject.tag == "BlueWhale")
                {
                    // The integer Random.Range(1, 7) yields 1 to 6; values 3 to 6 fall through to
                    // Destroy.
                    int rand = Random.Range(1, 7);
                    if (rand == 1)
                    {
                        seaAni.transform.position = new Vector3(8.9f, -1, z);
                    }
                    else if (rand == 2)
                    {
                        seaAni.transform.position = new Vector3(-8.9f, -1, z);
                    }
                    else
                    {
                        // Destroy with a delay of 0 still removes the copy only after the current
                        // frame's update, as Unity defers destruction; it is gone before
                        // rendering.
                        Destroy(seaAni, 0);
                    }
                }
            }

            // Row type 6: an octopus copy. If it is tagged Octopus, only a roll of 3 from 1 to 4
            // keeps it, one chance in four; it then moves to the centre lane whatever lane was
            // rolled, at y -1.5 and turned 180 degrees about y. Every other roll destroys it.
            if (objectRandom == 6)
            {
                GameObject seaAni = Instantiate(octopus, new Vector3(randomx, 0.7f, z), Quaternion.identity) as GameObject;
                if (seaAni.gameObject.tag == "Octopus")
                {
                    int rand = Random.Range(1, 5);
                    if (rand == 3)
                    {
                        seaAni.transform.position = new Vector3(chooseX[1], -1.5f, z);
                        // localEulerAngles is relative to the parent; an unparented copy, as
                        // Instantiate makes here, gives the same result as setting the world
                        // rotation.
                        seaAni.transform.localEulerAngles = new Vector3(0, 180, 0);
                    }
                    else
                    {
                        Destroy(seaAni, 0);
                    }
                }
            }

            // Row type 7: a random iceberg prefab. When the copy is tagged Iceberg, it moves to x
            // -12 or 12 at y 0.5 with equal chance, beyond the lane positions at ±6.
            if (objectRandom == 7)
            {
                GameObject iceberg = Instantiate(iceBergs[RandomNumber2()], new Vector3(randomx, 0.7f, z), Quaternion.identity) as GameObject;

                if (iceberg.gameObject.tag == "Iceberg")
                {
                    bonusPattern = Random.Range(0, 10);
                    // side is 0 or 1, and the two ifs below cover both values, so a tagged iceberg
                    // is always moved.
                    int side = Random.Range(0, 2);
                    if (side == 0)
                    {
                        iceberg.transform.position = new Vector3(-12, 0.5f, z);

                    }
                    if (side == 1)
                    {
                        iceberg.transform.position = new Vector3(12, 0.5f, z);
                    }




                }

            }

            // Row type 8: lighthouses. Every tower is first spawned in the rolled lane and then
            // moved to a fixed lane at y 0.518, so randomx has no effect on where it ends up.
            if (objectRandom == 8)
            {
                // Random.Range(0, 7) gives 0 to 6. Cases 0 to 2 put one lighthouse in the left,
                // centre or right lane. Case 3 puts two, on the right and on the left; cases 4 and 5
                // put one in the centre and one on the left or right. A roll of 6 places nothing.
                int rand = Random.Range(0, 7);
                if (rand == 0)
                {
                    GameObject tower = Instantiate(lightTower, new Vector3(randomx, 0.7f, z), Quaternion.identity) as GameObject;
                    tower.transform.position = new Vector3(chooseX[0], 0.518f, z);

                    // This local l hides the field for the rest of the block and picks the scale:
                    // 0 gives 25, 1 gives 30 and 2 gives 35 on every axis; the field keeps this
                    // row's value.
                    int l = Random.Range(0, 3);

                    if (l == 0)
                    {
                        tower.transform.localScale = new Vector3(25, 25, 25);
                    }
                    if (l == 1)
                    {
                        tower.transform.localScale = new Vector3(30, 30, 30);
                    }
                    if (l == 2)
                    {
                        tower.transform.localScale = new Vector3(35, 35, 35);
                    }
                }

                if (rand == 1)
                {
                    // Single tower moved to the centre lane, scaled by its own roll exactly as in
                    // case 0.
                    GameObject tower = Instantiate(lightTower, new Vector3(randomx, 0.7f, z), Quaternion.identity) as GameObject;
                    tower.transform.position = new Vector3(chooseX[1], 0.518f, z);
                    int l = Random.Range(0, 3);

                    if (l == 0)
                    {
                        tower.transform.localScale = new Vector3(25, 25, 25);
                    }
                    if (l == 1)
                    {
                        tower.transform.localScale = new Vector3(30, 30, 30);
                    }
                    if (l == 2)
                    {
                        tower.transform.localScale = new Vector3(35, 35, 35);
                    }
                }

                if (rand == 2)
                {
                    // Single tower moved to the right lane.
                    GameObject tower = Instantiate(lightTower, new Vector3(randomx, 0.7f, z), Quaternion.identity) as GameObject;
                    tower.transform.position = new Vector3(chooseX[2], 0.518f, z);
                    int l = Random.Range(0, 3);

                    if (l == 0)
                    {
                        tower.transform.localScale = new Vector3(25, 25, 25);
                    }
                    if (l == 1)
                    {
                        tower.transform.localScale = new Vector3(30, 30, 30);
                    }
                    if (l == 2)
                    {
                        tower.transform.localScale = new Vector3(35, 35, 35);
                    }
                }

                if (rand == 3)
                {
                    GameObject tower = Instantiate(lightTower, new Vector3(randomx, 0.7f, z), Quaternion.identity) as GameObject;
                    // Two copies, both spawned at randomx and then moved: the first to the right
                    // lane, the second to the left.
                    GameObject secondTower = Instantiate(lightTower, new Vector3(randomx, 0.7f, z), Quaternion.identity) as GameObject;
                    tower.transform.position = new Vector3(chooseX[2], 0.518f, z);
                    secondTower.transform.position = new Vector3(chooseX[0], 0.518f, z);
                    int l = Random.Range(0, 3);

                    if (l == 0)
                    {
                        tower.transform.localScale = new Vector3(25, 25, 25);
                    }
                    if (l == 1)
                    {
                        tower.transform.localScale = new Vector3(30, 30, 30);
                    }
                    if (l == 2)
                    {
                        tower.transform.localScale = new Vector3(35, 35, 35);
                    }
                    // localScale is a Vector3 value, so the second tower takes a copy of the first
                    // one's scale and a pair is always the same size.
                    secondTower.transform.localScale = tower.transform.localScale;
                }

                if (rand == 4)
                {
                    GameObject tower = Instantiate(lightTower, new Vector3(randomx, 0.7f, z), Quaternion.identity) as GameObject;
                    GameObject secondTower = Instantiate(lightTower, new Vector3(randomx, 0.7f, z), Quaternion.identity) as GameObject;
                    // Centre and left pair; only the first tower's scale is rolled.
                    tower.transform.position = new Vector3(chooseX[1], 0.518f, z);
                    secondTower.transform.position = new Vector3(chooseX[0], 0.518f, z);
                    int l = Random.Range(0, 3);

                    if (l == 0)
                    {
                        tower.transform.localScale = new Vector3(25, 25, 25);
                    }
                    if (l == 1)
                    {
                        tower.transform.localScale = new Vector3(30, 30, 30);
                    }
                    if (l == 2)
                    {
                        tower.transform.localScale = new Vector3(35, 35, 35);
                    }
                    secondTower.transform.localScale = tower.transform.localScale;
                }

                if (rand == 5)
                {
                    GameObject tower = Instantiate(lightTower, new Vector3(randomx, 0.7f, z), Quaternion.identity) as GameObject;
                    GameObject secondTower = Instantiate(lightTower, new Vector3(randomx, 0.7f, z), Quaternion.identity) as GameObject;
                    // Centre and right pair, sized together in the same way.
                    tower.transform.position = new Vector3(chooseX[1], 0.518f, z);
                    secondTower.transform.position = new Vector3(chooseX[2], 0.518f, z);
                    int l = Random.Range(0, 3);

                    if (l == 0)
                    {
                        tower.transform.localScale = new Vector3(25, 25, 25);
                    }
                    if (l == 1)
                    {
                        tower.transform.localScale = new Vector3(30, 30, 30);
                    }
                    if (l == 2)
                    {
                        tower.transform.localScale = new Vector3(35, 35, 35);
                    }
                    secondTower.transform.localScale = tower.transform.localScale;
                }
            }

            // Gap after the row: 40 plus 10 to 14 from the integer Random.Range, so 50 to 54. With
            // the 15 at the start of the next pass, rows are 65 to 69 apart, so a follow-up row at
            // z + 5 always lies before the next row.
            Zpos = Zpos + 40 + Random.Range(10, 15);

        }
    }


    /// <summary>
    /// Uniform index from 0 to obs.Length - 1, used directly as an array index, so obs must hold at
    /// least one prefab.
    /// </summary>
    int RandomNumber()
    {
        return Random.Range(0, obs.Length);
    }

    /// <summary>
    /// Same rule for powerups; every powerup placement goes through this helper.
    /// </summary>
    int RandomNumber1()
    {
        return Random.Range(0, powerups.Length);
    }

    /// <summary>
    /// Same rule for iceBergs; only row type 7 calls it.
    /// </summary>
    int RandomNumber2()
    {
        return Random.Range(0, iceBergs.Length);
    }
}
