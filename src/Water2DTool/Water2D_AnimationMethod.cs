using UnityEngine;

namespace Water2DTool 
{ 
    /// <summary> Object animation type </summary>
    public enum Water2D_AnimationMethod
    {
        /// <summary>
        /// None is 0, so an unset animation method means None.
        /// </summary>
        None,
        Follow,
        Snap
    }
}
