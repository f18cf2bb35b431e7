using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyFalse : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	{
		// Started by name, so renaming Display breaks this silently.
		StartCoroutine("Display");
	}
	IEnumerator Display()
	{
		yield return new WaitForSeconds(0.1f);
		// Needs a DestroyOtherObs on this object, or this throws.
		GetComponent<DestroyOtherObs>().enabled = false;
	}
}
