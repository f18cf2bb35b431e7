/*
 * Toggles the attached light on and off, holding each state for roughly time seconds, counted
 * across frames.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Light))]
public class WFX_LightFlicker : MonoBehaviour
{
		public float time = 0.05f;

		private float timer;

		void Start ()
		{
				timer = time;

				StartCoroutine ("Flicker");
		}

		IEnumerator Flicker ()
		{
				while(true)
				{
						this.GetComponent<Light>().enabled = !this.GetComponent<Light>().enabled;

						do
						{
								timer -= Time.deltaTime;

								yield return null;
						}
						while(timer > 0);

						// The reset drops any leftover negative time instead of carrying it into
						// the next state.
						timer = time;
				}
		}
}
