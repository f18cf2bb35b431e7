/*
 * Disables the ship's movement script while this trigger touches a collider tagged Barrel or Rock,
 * then the Back coroutine re-enables it after one second.
 */
using UnityEngine;
using System.Collections;

public class obscollide : MonoBehaviour {


    public ShipMovement ship;

    public GameObject boat;

    bool running;

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Barrel")
        {
            ship.enabled = false;
            running = true ;
            // OnTriggerStay runs every physics step during contact, so a new Back coroutine starts
            // each step and the ship keeps being disabled again until contact ends.
            StartCoroutine("Back");
        }
        else if (other.tag == "Rock")
        {
            ship.enabled = false;
            running = true;
            StartCoroutine("Back");
        }

    }

    IEnumerator Back()
    {
        while (running) { 
        yield return new WaitForSeconds(1);
        running = false;
        ship.enabled = true;
        }
        yield return 0;
    }
}
