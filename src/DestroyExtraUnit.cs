/*
 * Destroys its own object when anything under a Unit root enters its trigger.
 */
using UnityEngine;

public class DestroyExtraUnit : MonoBehaviour {
    void OnTriggerEnter(Collider hit)
    {
        if(hit.transform.root.GetComponent<Unit>())
            {
                Destroy (this.gameObject);
            }
    }	
}
