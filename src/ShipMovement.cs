/*
 * Moves the ship along z each frame at speed times speedFactor while the static isPlay flag is
 * set, which Start turns on and other scripts clear to freeze it; x snaps to one of three lanes.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the ship forward along z while the game plays, and steps it one lane left or right on
/// the arrow keys.
/// </summary>
public class ShipMovement : MonoBehaviour
{
    public static ShipMovement instance;
    public static bool isPlay;
    public float speed = 30;
    public float speedFactor = 1;
    public GameObject message;

    float[] lanes = { -6, 0, 6 };
    /// <summary>
    /// Starts in the middle lane, at x 0.
    /// </summary>
    int lane = 1;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        isPlay = true;
    }

    void Update()
    {
        if (!isPlay)
            return;
        if (Input.GetKeyDown(KeyCode.LeftArrow) && lane > 0)
            lane--;
        if (Input.GetKeyDown(KeyCode.RightArrow) && lane < lanes.Length - 1)
            lane++;
        Vector3 pos = transform.position;
        pos.x = lanes[lane];
        // At speed 30, factor 1 and 60 frames a second, the ship advances 0.5 a frame.
        pos.z += speed * speedFactor * Time.deltaTime;
        transform.position = pos;
    }

    internal void Check(float speed)
    {
        this.speed = speed;
    }

    public void DisableMessageInDelay()
    {
        // Started by name so that CancelMessageInDelay can stop it before the message hides.
        StartCoroutine("HideMessage");
    }

    public void CancelMessageInDelay()
    {
        StopCoroutine("HideMessage");
    }

    IEnumerator HideMessage()
    {
        yield return new WaitForSeconds(2);
        message.SetActive(false);
    }
}
