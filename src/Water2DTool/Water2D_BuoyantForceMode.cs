/*
 * Buoyant force handling: none, physics-based or linear, with None as zero.
 */
using UnityEngine;

namespace Water2DTool 
{ 
    public enum Water2D_BuoyantForceMode
    {
        None,
        PhysicsBased,
        Linear
    }
}
