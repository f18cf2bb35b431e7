/*
 * Same stepped y turn as Rotate, at 1200 degrees per frame-time second.
 */
using UnityEngine;

public class RotateLight : MonoBehaviour {		

	public void Start()
	{
        InvokeRepeating("RotateRight",0.1f,0.1f);
    }



    void RotateRight()
    {
        gameObject.transform.Rotate(0f, 1200f * Time.deltaTime, 0f);
    }
}
