// Small stand-in for the Lean Touch asset package, written from this project's callers.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Lean.Touch
{
    /// <summary>
    /// Selected by a finger that goes down on this object's collider, until that finger lifts.
    /// </summary>
    public class LeanSelectable : MonoBehaviour
    {
        public class LeanFingerEvent : UnityEvent<LeanFinger> {}

        public bool DeselectOnUp;
        public bool IsSelected;
        public LeanFingerEvent OnSelect;
        public LeanFingerEvent OnSelectSet;
        public LeanFingerEvent OnSelectUp;
        public UnityEvent OnDeselect;

        LeanFinger selectingFinger;

        /// <summary>
        /// The fingers down now that pass the filters; none when the count differs from
        /// requiredFingerCount (if above 0) or requiredSelectable is set and not selected.
        /// </summary>
        public static List<LeanFinger> GetFingersOrClear(bool ignoreStartedOverGui, bool ignoreIsOverGui, int requiredFingerCount, LeanSelectable requiredSelectable)
        {
            List<LeanFinger> fingers = LeanFinger.GetFingers().FindAll(f => !f.Up &&
                !(ignoreStartedOverGui && f.StartedOverGui) && !(ignoreIsOverGui && f.IsOverGui));
            if ((requiredFingerCount > 0 && fingers.Count != requiredFingerCount) ||
                (requiredSelectable != null && !requiredSelectable.IsSelected))
                fingers.Clear();
            return fingers;
        }

        void Update()
        {
            if (selectingFinger == null)
            {
                foreach (LeanFinger finger in LeanFinger.GetFingers())
                {
                    if (finger.Down && !finger.StartedOverGui && IsUnder(finger))
                    {
                        selectingFinger = finger;
                        IsSelected = true;
                        if (OnSelect != null)
                            OnSelect.Invoke(finger);
                        break;
                    }
                }
                if (selectingFinger == null)
                    return;
            }

            LeanFinger held = selectingFinger;
            if (!held.Up)
            {
                if (OnSelectSet != null)
                    OnSelectSet.Invoke(held);
                return;
            }

            selectingFinger = null;
            if (OnSelectUp != null)
                OnSelectUp.Invoke(held);
            if (DeselectOnUp)
            {
                IsSelected = false;
                if (OnDeselect != null)
                    OnDeselect.Invoke();
            }
        }

        bool IsUnder(LeanFinger finger)
        {
            // A collider belongs to the nearest body at or above it, as in 2D physics.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(finger.ScreenPosition), Vector2.zero);
            Rigidbody2D body = hit.collider != null ? hit.collider.GetComponentInParent<Rigidbody2D>() : null;
            return body != null && body.GetComponent<LeanSelectable>() == this;
        }
    }
}
