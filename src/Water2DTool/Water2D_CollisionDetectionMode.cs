/*
 * Collision detection either through raycasts or through bounds, raycast first.
 */
using UnityEngine;

namespace Water2DTool 
{ 
    public enum Water2D_CollisionDetectionMode
    {
        RaycastBased,
        BoundsBased
    }
}
