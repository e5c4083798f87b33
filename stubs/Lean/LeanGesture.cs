// Small stand-in for the Lean Touch asset package, written from this project's callers.
using System.Collections.Generic;
using UnityEngine;

namespace Lean.Touch
{
    /// <summary>
    /// Centre, pinch and twist of a set of fingers between the last frame and this one.
    /// </summary>
    public static class LeanGesture
    {
        public static Vector2 GetScreenCenter()
        {
            return GetScreenCenter(LeanSelectable.GetFingersOrClear(false, false, 0, null));
        }

        public static Vector2 GetScreenCenter(List<LeanFinger> fingers)
        {
            return Center(fingers, false);
        }

        public static Vector2 GetLastScreenCenter(List<LeanFinger> fingers)
        {
            return Center(fingers, true);
        }

        /// <summary>
        /// Current over last spread of the fingers' distances from their centre, on each axis along
        /// which they were spread (1 on an axis whose last spread was nil), so a turn alone gives
        /// (1, 1): a change under a hundredth of a pixel is taken for rounding. Zero with fewer than
        /// two fingers. No mouse wheel here.
        /// </summary>
        public static Vector2 GetPinchScaleVector(List<LeanFinger> fingers, float wheelSensitivity = 0)
        {
            if (fingers.Count < 2)
                return Vector2.zero;
            Vector2 center = Center(fingers, false);
            Vector2 lastCenter = Center(fingers, true);
            float spread = 0, lastSpread = 0, lastX = 0, lastY = 0;
            foreach (LeanFinger f in fingers)
            {
                spread += (f.ScreenPosition - center).magnitude;
                lastSpread += (f.LastScreenPosition - lastCenter).magnitude;
                lastX += Mathf.Abs(f.LastScreenPosition.x - lastCenter.x);
                lastY += Mathf.Abs(f.LastScreenPosition.y - lastCenter.y);
            }
            float ratio = Mathf.Abs(spread - lastSpread) < 0.01f ? 1 : spread / lastSpread;
            return new Vector2(lastX < 0.001f ? 1 : ratio, lastY < 0.001f ? 1 : ratio);
        }

        /// <summary>
        /// Mean angle in degrees (counter-clockwise) each finger turned about the centre since the
        /// last frame.
        /// </summary>
        public static float GetTwistDegrees(List<LeanFinger> fingers)
        {
            if (fingers.Count < 2)
                return 0;
            Vector2 center = Center(fingers, false);
            Vector2 lastCenter = Center(fingers, true);
            float twist = 0;
            foreach (LeanFinger f in fingers)
            {
                Vector2 now = f.ScreenPosition - center;
                Vector2 last = f.LastScreenPosition - lastCenter;
                float delta = (Mathf.Atan2(now.y, now.x) - Mathf.Atan2(last.y, last.x)) * Mathf.Rad2Deg;
                twist += Mathf.Repeat(delta + 180, 360) - 180;
            }
            return twist / fingers.Count;
        }

        static Vector2 Center(List<LeanFinger> fingers, bool last)
        {
            if (fingers.Count == 0)
                return Vector2.zero;
            float x = 0, y = 0;
            foreach (LeanFinger f in fingers)
            {
                Vector2 p = last ? f.LastScreenPosition : f.ScreenPosition;
                x += p.x;
                y += p.y;
            }
            return new Vector2(x / fingers.Count, y / fingers.Count);
        }
    }
}
