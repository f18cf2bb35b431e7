/*
 * Polls every half second, and once the particle system and all its children have finished,
 * deactivates or destroys the object according to OnlyDeactivate.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;

	void OnEnable()
	{
		// This runs on every enable, so a pooled object that was deactivated and reused starts
		// being checked again.
		StartCoroutine ("CheckIfAlive");
	}

	IEnumerator CheckIfAlive ()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.5f);
			if(!gameObject.GetComponent<ParticleSystem>().IsAlive(true))
			{
				if (OnlyDeactivate) 
				{
					gameObject.SetActive(false);
				}
				else
					GameObject.Destroy(gameObject);
				break;
			}
		}
	}
}
