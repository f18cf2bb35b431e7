using UnityEngine;

/// <summary>
/// Marks the root of an obstacle; the ship and the cleanup triggers look it up.
/// </summary>
public class Unit : MonoBehaviour
{
}
