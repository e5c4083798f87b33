using UnityEngine;

namespace Water2DTool
{
    /// <summary> Water flow direction </summary>
    public enum Water2D_FlowDirection
    {
        /// <summary>
        /// Up is 0, so an unset flow direction defaults to Up.
        /// </summary>
        Up,
        Down,
        Left,
        Right
    }
}
