using UnityEngine;
using System;

/// <summary>
/// Loads the named scene as soon as this object starts; an empty name does nothing.
/// </summary>
public class SceneLoader : MonoBehaviour {

    public string scene = "";
	// Use this for initialization
	void Start () {
        if (!String.IsNullOrEmpty(scene))
        {
            Application.LoadLevel(scene);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
