// Stand-in for the AddBuoyancy asset-store component: a plain MonoBehaviour that floats nothing.
using UnityEngine;

namespace OceanSurfaceEffects
{
    public class AddBuoyancy : MonoBehaviour { }
}
