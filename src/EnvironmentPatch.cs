using UnityEngine;

/// <summary>
/// One recyclable piece of track; the next piece is placed at its exit.
/// </summary>
public class EnvironmentPatch : MonoBehaviour
{
    public Transform exit;
}
