using UnityEngine;

/// <summary>
/// Fills a stretch of track, from startZ to endZ, with obstacles and pickups. Each spawner lays out
/// its own rows in CreatePrefab.
/// </summary>
public class SpawnController : MonoBehaviour
{
    public void SpawnUnit(float startZ, float endZ, Environment environment)
    {
        CreatePrefab(startZ, endZ);
    }

    public virtual void CreatePrefab(float stPos, float endPos)
    {
    }
}
