/*
 * Looks up the object tagged Ship at start and keeps its Attack component.
 */
using UnityEngine;

public class CannonProjectile : MonoBehaviour {
	Attack at;
	GameObject player;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Ship");
		at = player.GetComponent<Attack>();
	}
	
}
