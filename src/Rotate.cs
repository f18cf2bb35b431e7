/*
 * Turns this object about y every 0.1 s, each step scaled by frame time.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    public void Start()
    {
        InvokeRepeating("RotateRight", 0.1f, 0.1f);
    }

    void RotateRight()
    {
        gameObject.transform.Rotate(0f, 360f * Time.deltaTime, 0f);
    }

    void Update()
    {
    }
}
