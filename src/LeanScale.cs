using System.Collections.Generic;
using UnityEngine;

namespace Lean.Touch
{
    /// <summary>
    /// General pinch scaler of a shape, base of the project's per-kind scalers.
    /// </summary>
    public class LeanScale : MonoBehaviour
    {
        public bool IgnoreStartedOverGui = true;
        public bool IgnoreIsOverGui;
        public int RequiredFingerCount;
        public LeanSelectable RequiredSelectable;
        public float WheelSensitivity;
        public bool Relative;

        protected ShapeController shapeController;

        protected virtual void Start()
        {
            if (RequiredSelectable == null)
                RequiredSelectable = GetComponent<LeanSelectable>();
            shapeController = GetComponent<ShapeController>();
        }

        /// <summary>
        /// Multiplies localScale by the pinch: uniform where the aspect ratio is fixed (the axis that
        /// changed more wins), never on a fixed axis; on other axes the size on the board (with the parent's
        /// scale, as under LeanRoot) stays within min and max scale when max is set.
        /// </summary>
        protected virtual void Update()
        {
            List<LeanFinger> fingers = LeanSelectable.GetFingersOrClear(IgnoreStartedOverGui, IgnoreIsOverGui, RequiredFingerCount, RequiredSelectable);
            Vector2 pinch = LeanGesture.GetPinchScaleVector(fingers, WheelSensitivity);
            if (pinch == Vector2.zero)
                return;
            float x = pinch.x, y = pinch.y;
            if (shapeController.isAspectRatioFixed)
                x = y = Mathf.Abs(x - 1) > Mathf.Abs(y - 1) ? x : y;
            Vector3 scale = transform.localScale, parent = transform.parent.lossyScale;
            transform.localScale = new Vector3(shapeController.isScaleXFixed ? scale.x : Clamped(scale.x * x, parent.x),
                shapeController.isScaleYFixed ? scale.y : Clamped(scale.y * y, parent.y), scale.z);
        }

        float Clamped(float scale, float parentScale)
        {
            if (shapeController.maxScale > 0)
                return Mathf.Clamp(scale * parentScale, shapeController.minScale, shapeController.maxScale) / parentScale;
            return scale;
        }

        protected virtual void SetShapeSize()
        {
            transform.localScale = new Vector3(shapeController.initWidth, shapeController.initHeight, 1);
        }
    }
}
