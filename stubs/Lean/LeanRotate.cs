// Small stand-in for the Lean Touch asset package, written from this project's callers.
using System.Collections.Generic;
using UnityEngine;

namespace Lean.Touch
{
    /// <summary>
    /// Turns its selected object about z by the twist of two or more fingers.
    /// </summary>
    public class LeanRotate : MonoBehaviour
    {
        LeanSelectable selectable;

        void Start()
        {
            selectable = GetComponent<LeanSelectable>();
        }

        void Update()
        {
            List<LeanFinger> fingers = LeanSelectable.GetFingersOrClear(true, false, 0, selectable);
            if (fingers.Count < 2)
                return;
            Vector3 angles = transform.localEulerAngles;
            transform.localEulerAngles = new Vector3(angles.x, angles.y, angles.z + LeanGesture.GetTwistDegrees(fingers));
        }
    }
}
