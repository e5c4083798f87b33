// Small stand-in for the Lean Touch asset package, written from this project's callers.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Lean.Touch
{
    /// <summary>
    /// One touch on the screen, followed from Input.touches by its fingerId.
    /// </summary>
    public class LeanFinger
    {
        public int Index;
        public bool Down;
        public bool Up;
        public bool StartedOverGui;
        public bool IsOverGui;
        public Vector2 StartScreenPosition;
        public Vector2 LastScreenPosition;
        public Vector2 ScreenPosition;

        static readonly List<LeanFinger> fingers = new List<LeanFinger>();
        static int updatedFrame = -1;

        /// <summary>
        /// The fingers of this frame, refreshed once per frame by the first caller; a finger that
        /// lifted stays in the list (Up) until the next frame.
        /// </summary>
        public static List<LeanFinger> GetFingers()
        {
            if (updatedFrame == Time.frameCount)
                return fingers;
            if (Time.frameCount < updatedFrame)
                fingers.Clear();
            updatedFrame = Time.frameCount;
            fingers.RemoveAll(f => f.Up);
            foreach (LeanFinger f in fingers)
            {
                f.Down = false;
                f.LastScreenPosition = f.ScreenPosition;
            }
            foreach (UnityEngine.Touch touch in Input.touches)
            {
                LeanFinger finger = fingers.Find(f => f.Index == touch.fingerId);
                if (touch.phase == TouchPhase.Began)
                {
                    finger = new LeanFinger();
                    finger.Index = touch.fingerId;
                    finger.Down = true;
                    finger.StartScreenPosition = finger.LastScreenPosition = touch.position;
                    finger.StartedOverGui = OverGui(touch.fingerId);
                    fingers.Add(finger);
                }
                if (finger == null)
                    continue;
                finger.ScreenPosition = touch.position;
                finger.IsOverGui = OverGui(touch.fingerId);
                finger.Up = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
            }
            return fingers;
        }

        static bool OverGui(int fingerId)
        {
            return EventSystem.current != null && EventSystem.current.IsPointerOverGameObject(fingerId);
        }
    }
}
