/*
 * Declares an empty component that adds no behaviour.
 */
using UnityEngine;

public class Movement : MonoBehaviour {
}
