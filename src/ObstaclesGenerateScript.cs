using UnityEngine;

/// <summary>
/// Only looked up by other scripts; it adds no behaviour.
/// </summary>
public class ObstaclesGenerateScript : MonoBehaviour
{
}
