/*
 * Character controller variants for water: physics-based or raycast-based.
 */
using UnityEngine;

namespace Water2DTool 
{ 
    public enum Water2D_CharacterControllerType
    {
        PhysicsBased,
        RaycastBased
    }
}
