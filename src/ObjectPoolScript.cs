/*
 * Keeps one list of spawned instances per prefab in platformPrefabs, created empty in Start.
 * GetPooledObject picks a prefab at random and returns an inactive instance of it, making a new
 * one when none is free and willGrow is set, or null otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPoolScript : MonoBehaviour
{
    public GameObject[] platformPrefabs;
    public List<GameObject>[] pooledObjects;
    public bool willGrow = true;

    void Start()
    {
        pooledObjects = new List<GameObject>[platformPrefabs.Length];

        for (int i = 0; i < platformPrefabs.Length; i++)
        {
            pooledObjects[i] = new List<GameObject>();
        }
    }

    public GameObject GetPooledObject()
    {
        // The int overload of Random.Range excludes its upper bound, so num is always a valid
        // index into both arrays.
        int num = Random.Range(0, pooledObjects.Length);
        for (int i = 0; i < pooledObjects[num].Count; i++)
        {
            GameObject obj = pooledObjects[num][i];
            if (!obj.activeInHierarchy)
            {
                return obj;
            }
        }

        if (willGrow)
        {
            GameObject obj = (GameObject)Instantiate(platformPrefabs[num]);
            pooledObjects[num].Add(obj);
            return obj;
        }

        return null;
    }
}
