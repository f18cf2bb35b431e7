using UnityEngine;

/// <summary>
/// While enabled, removes any obstacle (its root carries Unit) that touches this trigger, so
/// spawns do not overlap. DestroyFalse switches it off shortly after the spawn.
/// </summary>
public class DestroyOtherObs : MonoBehaviour
{
    void OnTriggerEnter(Collider hit)
    {
        // Trigger messages reach disabled components too, so the enabled state is checked here.
        if (enabled && hit.transform.root.GetComponent<Unit>())
        {
            Destroy(hit.transform.root.gameObject);
        }
    }
}
