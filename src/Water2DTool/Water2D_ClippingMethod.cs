/*
 * Chooses between simple and complex clipping, with Simple as zero.
 */
using UnityEngine;

namespace Water2DTool 
{ 
    public enum Water2D_ClippingMethod
    {
        Simple,
        Complex
    }
}
