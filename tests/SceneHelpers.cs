/*
 * Builds throwaway test objects. It resets the engine and random seed, creates named and tagged
 * objects, and attaches trigger or solid box colliders plus kinematic bodies so that overlaps
 * register without physics moving anything.
 */
using UnityEngine;

/// <summary>Small scenes for the scripts that need no player scene.</summary>
static class SmallScene
{
    public static void New(int seed = 1)
    {
        Engine.Reset();
        Random.InitState(seed);
    }

    /// <summary>A new object whose components wake once setup has run, as a scene load does.</summary>
    public static T Make<T>(string name, Vector3 position, System.Action<T> setup = null) where T : Component
    {
        var go = new GameObject(name);
        // Starting inactive delays the component's wake-up until setup has filled its fields.
        go.SetActive(false);
        go.transform.position = position;
        var c = go.AddComponent<T>();
        setup?.Invoke(c);
        go.SetActive(true);
        return c;
    }

    public static GameObject Thing(string name, Vector3 position, string tag = "Untagged", bool active = true)
    {
        // The tag is set before activation, so scripts that read it when they wake see it.
        var go = new GameObject(name) { tag = tag };
        go.transform.position = position;
        go.SetActive(active);
        return go;
    }

    public static Collider Box(this GameObject go, bool trigger, float size = 1)
    {
        var box = go.AddComponent<Collider>();
        box.isTrigger = trigger;
        box.size = new Vector3(size, size, size);
        return box;
    }

    public static Rigidbody Body(this GameObject go)
    {
        var body = go.AddComponent<Rigidbody>();
        // A kinematic body stays where the test puts it.
        body.isKinematic = true;
        return body;
    }

    public static GameObject Named(string name)
    {
        // Searches linearly and returns the first object with exactly that name, or null when none
        // matches.
        foreach (var t in Object.FindObjectsOfType<Transform>())
            if (t.gameObject.name == name) return t.gameObject;
        return null;
    }
}
