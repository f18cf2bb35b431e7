/*
 * Shows a short visual effect where a tagged object enters this object's trigger: rocks and light
 * towers, wooden objects, icebergs and four creature tags each map to one effect object assigned
 * in the Inspector. The effects are existing scene objects that are moved and switched on rather
 * than spawned. A matching coroutine started from OnTriggerEnter switches each one off again after
 * half a second. Each coroutine touches only its own effect field, so effects of different kinds
 * can show at the same time.
 */
using System.Collections;
using UnityEngine;

public class ExplosionPlay : MonoBehaviour
{
    /// <summary>
    /// Every effect field must be assigned before a matching hit, since OnTriggerEnter reads its
    /// transform.
    /// </summary>
    public GameObject rockParticle, iceParticle, woodParticle, player, whaleBlood, sharkBlood, octopusBlood, redBlood;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Explosion");
    }

    /// <summary>
    /// Tags are compared as exact strings, and each tag appears in one branch only, so a contact
    /// starts at most one coroutine.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        
        
        if (other.gameObject.tag == "Rock" || other.gameObject.tag == "LightTower")
        {

            Vector3 positionPlot = other.gameObject.transform.position;
            // Only the effect's position vector is copied, and all three axes are then
            // overwritten. The effect takes the hit position shifted one unit along x, so a rock
            // at (10, 0, 5) puts the particle at (11, 0, 5).
            Vector3 setPos = rockParticle.transform.position;
            setPos.z = positionPlot.z;
            setPos.y = positionPlot.y;
            setPos.x = positionPlot.x + 1;
            rockParticle.transform.position = setPos;
            // One shared effect object serves every hit of its kind. A second hit within half a
            // second moves it, and the first coroutine still hides it at its own deadline.
            rockParticle.SetActive(true);
            StartCoroutine(DisableRockParticle());
        }

        if (other.gameObject.tag == "WoodenLog" || other.gameObject.tag == "Barrel1" || other.gameObject.tag == "Bridge")
        {

            Vector3 positionPlot = other.gameObject.transform.position;
            Vector3 setPos = woodParticle.transform.position;
            setPos.z = positionPlot.z;
            setPos.y = positionPlot.y;
            // Wood effects sit two units along x from the hit, so a log at x = 10 shows its
            // particle at x = 12.
            setPos.x = positionPlot.x + 2;
            woodParticle.transform.position = setPos;
            woodParticle.SetActive(true);
            StartCoroutine(DisableWoodParticle());
        }

        if (other.gameObject.tag == "Iceberg")
        {

            Vector3 positionPlot = other.gameObject.transform.position;
            Vector3 setPos = iceParticle.transform.position;
            setPos.z = positionPlot.z;
            setPos.y = positionPlot.y;
            setPos.x = positionPlot.x ;
            iceParticle.transform.position = setPos;
            iceParticle.SetActive(true);
            StartCoroutine(DisableIceParticle());
        }
        if (other.gameObject.tag == "BlueWhale")
        {

            Vector3 positionPlot = other.gameObject.transform.position;
            // Blood effects are moved to the hit and shown, then hidden half a second later.
            Vector3 setPos = whaleBlood.transform.position;
            setPos.z = positionPlot.z;
            setPos.y = positionPlot.y;
            setPos.x = positionPlot.x;
            whaleBlood.transform.position = setPos;
            whaleBlood.SetActive(true);
            StartCoroutine(DisableWhaleBlood());

        }
        if (other.gameObject.tag == "Shark")
        {

            Vector3 positionPlot = other.gameObject.transform.position;
            Vector3 setPos = sharkBlood.transform.position;
            setPos.z = positionPlot.z;
            setPos.y = positionPlot.y;
            setPos.x = positionPlot.x;
            sharkBlood.transform.position = setPos;
            sharkBlood.SetActive(true);
            StartCoroutine(DisableSharkBlood());

        }
        if (other.gameObject.tag == "Octopus")
        {

            Vector3 positionPlot = other.gameObject.transform.position;
            Vector3 setPos = octopusBlood.transform.position;
            setPos.z = positionPlot.z;
            setPos.y = positionPlot.y;
            setPos.x = positionPlot.x;
            octopusBlood.transform.position = setPos;
            octopusBlood.SetActive(true);
            StartCoroutine(DisableOctopusBlood());

        }
        if (other.gameObject.tag == "Crocodile")
        {

            Vector3 positionPlot = other.gameObject.transform.position;
            Vector3 setPos = redBlood.transform.position;
            setPos.z = positionPlot.z;
            setPos.y = positionPlot.y;
            setPos.x = positionPlot.x;
            redBlood.transform.position = setPos;
            redBlood.SetActive(true);
            StartCoroutine(DisableRedBlood());

        }

    }
    IEnumerator DisableWhaleBlood()
    {
        // WaitForSeconds counts scaled time, so a changed Time.timeScale stretches or shortens how
        // long the effect stays visible.
        yield return new WaitForSeconds(.5f);
        whaleBlood.SetActive(false);

    }
    IEnumerator DisableSharkBlood()
    {
        yield return new WaitForSeconds(.5f);
        sharkBlood.SetActive(false);

    }
    IEnumerator DisableOctopusBlood()
    {
        yield return new WaitForSeconds(.5f);
        octopusBlood.SetActive(false);

    }
    IEnumerator DisableRockParticle()
    {
        yield return new WaitForSeconds(.5f);
        rockParticle.SetActive(false);   
        
    }
    IEnumerator DisableIceParticle()
    {
        yield return new WaitForSeconds(.5f);
        iceParticle.SetActive(false);
       
    }
    IEnumerator DisableWoodParticle()
    {
        yield return new WaitForSeconds(.5f);
        woodParticle.SetActive(false);

    }
    IEnumerator DisableRedBlood()
    {
        yield return new WaitForSeconds(.5f);
        redBlood.SetActive(false);

    }
}
