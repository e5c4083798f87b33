using UnityEngine;

namespace Water2DTool 
{ 
    /// <summary> Obstruction type </summary>
    public enum Water2D_ObstructionType
    {
        /// <summary>
        /// None is 0, so an unset obstruction type reads as None.
        /// </summary>
        None,
        DynamicObstruction,
        TextureObstruction
    }
}
