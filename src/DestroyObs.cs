/*
 * Removes each object whose tag matches one of fourteen listed tags when it enters this object's
 * trigger; other objects pass untouched.
 */
using UnityEngine;

public class DestroyObs : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // The tags are split over three checks with no overlap, so at most one Destroy runs per
        // contact; zero delay still removes the object at the end of the frame.
        if (other.gameObject.tag == "Barrel1" || other.gameObject.tag == "Rock" || other.gameObject.tag == "Trees" || other.gameObject.tag == "WoodenLog" || other.gameObject.tag == "Bridge")    {

            Destroy(other.gameObject, 0f);
            
        }
        if (other.gameObject.tag == "Shark"|| other.gameObject.tag == "Iceberg" || other.gameObject.tag == "SeaBomb" || other.gameObject.tag == "BlueWhale" || other.gameObject.tag == "LightTower" || other.gameObject.tag == "Octopus") {

            Destroy(other.gameObject, 0f);

        }
        if (other.gameObject.tag == "TreeBridge" || other.gameObject.tag == "BrokenBridge" || other.gameObject.tag == "Crocodile")
        {

            Destroy(other.gameObject, 0f);

        }


    }
}
