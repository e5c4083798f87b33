// Small stand-in for the Lean Touch asset package, written from this project's callers.
using System.Collections.Generic;
using UnityEngine;

namespace Lean.Touch
{
    /// <summary>
    /// Moves its selected object by the world delta of its fingers' screen centre.
    /// </summary>
    public class LeanTranslate : MonoBehaviour
    {
        LeanSelectable selectable;

        void Start()
        {
            selectable = GetComponent<LeanSelectable>();
        }

        void Update()
        {
            List<LeanFinger> fingers = LeanSelectable.GetFingersOrClear(true, false, 0, selectable);
            if (fingers.Count == 0)
                return;
            Vector3 delta = Camera.main.ScreenToWorldPoint(LeanGesture.GetScreenCenter(fingers)) -
                Camera.main.ScreenToWorldPoint(LeanGesture.GetLastScreenCenter(fingers));
            Vector3 position = transform.position;
            transform.position = new Vector3(position.x + delta.x, position.y + delta.y, position.z);
        }
    }
}
