/*
 * When ripples are emitted: while moving, at random intervals, or fixed intervals.
 */
using UnityEngine;

namespace Water2DTool 
{ 
    public enum RippleSourceMode
    {
        WhenMoving,
        RandomInterval,
        FixedInterval
    }
}
