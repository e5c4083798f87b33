/*
 * Water kinds: dynamic or decorative, with Dynamic as zero.
 */
using UnityEngine;

namespace Water2DTool 
{ 
    public enum Water2D_Type
    {
        Dynamic,
        Decorative
    }
}
