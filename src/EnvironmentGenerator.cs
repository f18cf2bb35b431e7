/*
 * Lays a fixed pool of patches ahead of a target moving along +z, placing each one at the previous
 * exit plus offset and queueing that exit. When the target passes the oldest queued exit, one more
 * patch is laid and the queue advances. Update advances timers in seconds that flip phase flags at
 * patch-laying time: river and sea alternate after 180 s, rapids toggle inside rivers, and
 * mountain stretches come and go. The flags reach the Current copies, the HUD, the sounds and the
 * islands only once the target passes environmentExit. Spawners fill each new patch's z span.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnvironmentGenerator : MonoBehaviour
{
    
    /// <summary>
    /// Set in Awake, so the last generator to awaken is the one reachable here.
    /// </summary>
    public static EnvironmentGenerator instance;
    
	public Transform target;

	// Environment patterns
	public EnvironmentPatch[] patches;
    public EnvironmentPatch riverStartPatch, riverEndPatch;
    public GameObject islands;

	// Counters
	int patchCounter;

	// List of Transforms for different exits of the instantiated patches
	List<Transform> exitPatches = new List<Transform>(3);

	/// <summary>
	/// lastPatchExit is where the next patch attaches; currentPatchExit is the exit whose crossing
	/// triggers PatchEnd.
	/// </summary>
	Transform lastPatchExit, currentPatchExit;
    /// <summary>
    /// Z at which the flags chosen for newly laid patches take effect for the target.
    /// </summary>
    Vector3 environmentExit;

    public int visiblePatchCount;
    public Vector3 offset;

    public SpawnController forestSpawner, rockSpawner, seaSpawner;
	
	/// <summary>
	/// riverCounter, mountainCounter and seaCounter count up; rapidCounter counts down to the next
	/// rapid toggle.
	/// </summary>
	float riverCounter, rapidCounter;
	[HideInInspector]
	public float mountainCounter;
    float seaCounter;
	
	/// <summary>
	/// Plain flags describe patches being laid ahead; the Current flags describe the stretch the
	/// target has reached.
	/// </summary>
	public bool isRapid, isMountains, isSea, isRiver, isRapidCurrent, isMountainsCurrent, isSeaCurrent, isRiverCurrent;
	public Environment currentEnvironment;
    /// <summary>
    /// Cycles 0, 1, 2 each time a sea phase ends. While it is 0, Update does not advance
    /// mountainCounter. Value 1 makes mountain spawns use Space, and value 2 shows caves.
    /// </summary>
    public int setCounter;

    // Use this for initialization
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
    }
    void OnEnable()
    {
        setCounter = 0;
        rapidCounter = 60;
        riverCounter = mountainCounter = seaCounter = 0;
        patchCounter = 0;
        exitPatches = new List<Transform>(3);
        // Aligns the generator with the target so the first patch starts at the target's z.
        transform.position = new Vector3(transform.position.x, transform.position.y, target.position.z);
        // The first patch attaches to the generator itself, since no patch exit exists yet.
        lastPatchExit = transform;
        currentPatchExit = null;
        // visiblePatchCount must be at least 1, or CreateNewExit has no exit to take. The first
        // patch spawns nothing, so nothing appears right on the target.
        for (int i = 0; i < visiblePatchCount; i++)
        {
            CreateNewPatch(i > 0);
        }
        CreateNewExit();
        // The flags apply once the target passes the first patch's exit.
        environmentExit = currentPatchExit.position;
        currentEnvironment = Environment.Forest;
        Debug.Log(gameObject.name);
    }

    // Update is called once per frame
    void Update()
    {
        // At most one patch is laid per frame, so a large jump is caught up over several frames.
        if (target.position.z > currentPatchExit.position.z)
        {
            PatchEnd();
        }
        // This runs every frame after the crossing, because environmentExit is not moved here; the
        // currentEnvironment checks keep the sound and islands from retriggering.
        if (target.position.z > environmentExit.z)
        {
            isRapidCurrent = isRapid;
            isRiverCurrent = isRiver;
            isSeaCurrent = isSea;
            isMountainsCurrent = isMountains;            
            if (HudUI.instance != null)
            {
                HudUI.instance.spPowerBg.SetActive(!isRapid);
                HudUI.instance.weaponBg.SetActive(!isRapid);
                HudUI.instance.powerBg.SetActive(!isRapid);
            }
            // A rapid stretch leaves the environment unchanged; only the river and sea flags pick
            // Forest or Sea.
            if (isRiverCurrent && currentEnvironment!=Environment.Forest)
            {
                currentEnvironment = Environment.Forest;
                SoundController.PlaySound("River");
                islands.SetActive(false);
            }
            else if (isSeaCurrent && currentEnvironment !=Environment.Sea)
            {
                currentEnvironment = Environment.Sea;
                SoundController.PlaySound("Sea");
                islands.SetActive(true);
            }
        }
        if (isRiver)
        {
            // The phase timers are game time measured against the patch-laying flags, not the
            // target's position.
            riverCounter += Time.deltaTime;
            if (setCounter != 0)
                mountainCounter += Time.deltaTime;
            rapidCounter -= Time.deltaTime;
        }
        if (isSea)
            seaCounter += Time.deltaTime;
    }

    void CreateNewPatch(bool spawnObjects)
    {
        // Create new patches
        if (rapidCounter <= 0)
        {
            // Rapids last 20 s and calm stretches 60 s; the counter only runs down while isRiver.
            isRapid = !isRapid;
            rapidCounter = isRapid ? 20 : 60;
            environmentExit = lastPatchExit.position;
        }
        Vector3 lastExitPosition, newExitPosition;
        // Rivers over
        if (riverCounter > 180)
        {
            isRiver = false;
            isSea = true;
            riverCounter = 0;
            isRapid =isMountains= false;
            rapidCounter = 60;
            mountainCounter = 0;
            CurvedShaderScript.instance.Check();
            StartEndPatch(false);
            Tornado.instance.EnableTornado();
            return;
        }
        else if (seaCounter > 180)
        {
            isRiver = true;
            isSea = false;
            seaCounter = 0;
            CurvedShaderScript.instance.StartOffset();
            StartEndPatch(true);
            Tornado.instance.DisableTornado();
            setCounter = (setCounter + 1) % 3;
            return;
        }
        else
        {
            // A mountain stretch ends after more than 120 s and a gap after more than 30 s of
            // counted time.
            if ((isMountains && mountainCounter > 120) || (!isMountains && mountainCounter > 30))
            {
                mountainCounter = 0;
                isMountains = !isMountains;
                environmentExit = lastPatchExit.position;
            }
        }
        // During the sea phase, pooled patches are still placed and their exits queued, but they
        // stay hidden.
        patches[patchCounter].gameObject.SetActive(isRiver);

        patches[patchCounter].transform.position = lastPatchExit.position + offset;
        lastExitPosition = lastPatchExit.position;
        lastPatchExit = patches[patchCounter].exit;

        // The queue holds the exit Transform, so if this pool entry is moved again before the
        // target reaches it, the queued exit moves with it.
        exitPatches.Add(lastPatchExit);
        newExitPosition = lastPatchExit.position;

        // Each pooled patch needs children named base, Alpha_tree, Rocks and Cave. Mountains swap
        // ground and trees for rocks, and caves appear only when setCounter is 2.
        patches[patchCounter].transform.FindChild("base").gameObject.SetActive(!isMountains);
        patches[patchCounter].transform.FindChild("Alpha_tree").gameObject.SetActive(!isMountains);
        patches[patchCounter].transform.FindChild("Rocks").gameObject.SetActive(isMountains);
        patches[patchCounter].transform.FindChild("Cave").gameObject.SetActive(isMountains&&setCounter==2);
        // Increase the patch counter and reset if the limit is about to exceed
        patchCounter = (patchCounter + 1) % patches.Length;

        // Spawns cover the z range from the previous exit to the new one. For example, with
        // mountains and setCounter 1 the environment passed is Space, with mountains otherwise it
        // is Desert, and without mountains it is Sea.
        if (spawnObjects)
        {
            //Spawn Units here
            if(isRapid)
                rockSpawner.SpawnUnit(lastExitPosition.z, newExitPosition.z, isMountains ? setCounter == 1 ? Environment.Space : Environment.Desert : Environment.Sea);
            else if(isRiver)
                forestSpawner.SpawnUnit(lastExitPosition.z, newExitPosition.z, isMountains ? setCounter == 1 ? Environment.Space : Environment.Desert : Environment.Sea);
            else if (isSea)
                seaSpawner.SpawnUnit(lastExitPosition.z, newExitPosition.z, Environment.Sea);
        }

        // The generator keeps its z at the newest exit.
        transform.position = new Vector3(transform.position.x, transform.position.y, newExitPosition.z);
    }

    void CreateNewExit()
    {
        // Takes the front of the queue as the next checkpoint.
        currentPatchExit = exitPatches[0];
        exitPatches.RemoveAt(0);
    }

    void PatchEnd()
    {
        CreateNewPatch(true);
        CreateNewExit();
    }
    /// <summary>
    /// Places the river start or end piece like a pooled patch. Its exit becomes environmentExit,
    /// so the phase change reaches the target at that piece.
    /// </summary>
    void StartEndPatch(bool isStart)
    {
        EnvironmentPatch riverPatch = isStart ? riverStartPatch : riverEndPatch;
        riverPatch.gameObject.SetActive(true);
        riverPatch.transform.position = lastPatchExit.position + offset;
        lastPatchExit = riverPatch.exit;
        environmentExit = lastPatchExit.position;
        exitPatches.Add(lastPatchExit);
        transform.position = new Vector3(transform.position.x, transform.position.y, lastPatchExit.position.z);
    }
}
