using UnityEngine;

/// <summary>
/// The ship's launcher: a HUD weapon button fires one of its projectiles from just ahead of the
/// ship.
/// </summary>
public class Attack : MonoBehaviour
{
    public GameObject[] weapons;

    /// <summary>
    /// Type 0 flies straight along z; any other type is lobbed in an arc to the point 40 ahead.
    /// </summary>
    public void Fire(int index)
    {
        // Launched a little above the water, so a lobbed shot does not count as landed at once.
        GameObject shot = Instantiate(weapons[index], transform.position + new Vector3(0, 1, 5), Quaternion.identity) as GameObject;
        WeaponFireObject weapon = shot.GetComponent<WeaponFireObject>();
        weapon.Check(ShipMovement.instance.speedFactor);
        if (weapon.type == 0)
        {
            weapon.SetDirection(Vector3.forward);
        }
        else
        {
            weapon.AddForce(transform.position + Vector3.forward * 40);
        }
    }
}
