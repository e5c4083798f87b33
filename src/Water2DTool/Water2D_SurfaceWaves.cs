using UnityEngine;

namespace Water2DTool 
{ 
    /// <summary> Water surface wave types </summary>
    public enum Water2D_SurfaceWaves
    {
        /// <summary>
        /// None is 0 and the default, and SineWaves is 2.
        /// </summary>
        None,
        RandomSplashes,
        SineWaves,
    }
}
