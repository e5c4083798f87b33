using UnityEngine;

namespace Water2DTool 
{ 
    /// <summary> If ripple simulation is based in Update() or FixedUpdate() </summary>
    public enum Water2D_RippleSimulationUpdate
    {
        /// <summary>
        /// UpdateMethod is 0, so an unset value selects the Update variant.
        /// </summary>
        UpdateMethod,
        FixedUpdateMethod
    }
}
