/*
 * Makes and returns a copy of the assigned particle object through Instantiate.
 */
using UnityEngine;

public class WFX_Demo : MonoBehaviour
{
		public GameObject particle;

		public GameObject spawnParticle ()
		{
				return Instantiate (particle) as GameObject;
		}
}
