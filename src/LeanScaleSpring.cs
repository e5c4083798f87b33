/*
 * Pinch-resizes a Spring along one dimension. Awake caches the Spring, and Start finds the
 * "Square" child's SpriteRenderer and the outline renderer. Start then seeds the running scale
 * from shapeController.initWidth and applies it only while the controller is initializing. During
 * a two-finger pinch, Update passes the x ratio to Scale, which multiplies, clamps, floors and
 * resizes, then copies the size to the outline.
 */
using Lean.Touch;
using UnityEngine;

public class LeanScaleSpring : LeanScale
{
    float scale;
    SpriteRenderer spriteRenderer;
    Spring spring;
    SpriteRenderer outlineRenderer;

    void Awake()
    {
        spring = GetComponent<Spring>();
    }

    protected override void Start()
    {
        base.Start();

        spriteRenderer = transform.Find("Square").GetComponent<SpriteRenderer>();
        outlineRenderer = shapeController.outline.GetComponent<SpriteRenderer>();
        scale = shapeController.initWidth;
        Debug.Log(scale);
        if (shapeController.isInitializing)
        {
            SetShapeSize();
        }
    }

    protected override void Update()
    {
        // Get the fingers we want to use
        var fingers = LeanSelectable.GetFingersOrClear(IgnoreStartedOverGui, IgnoreIsOverGui, RequiredFingerCount, RequiredSelectable);

        if (fingers.Count >= 2)
        {
            // Calculate the scaling values based on the desired settings and fingers
            var pinchRatio = LeanGesture.GetPinchScaleVector(fingers, WheelSensitivity);

            // Perform the scale
            if (pinchRatio != Vector2.zero)
            {
                if (Relative == true)
                {
                    var screenCenter = LeanGesture.GetScreenCenter(fingers);
                }

                // Only the horizontal pinch ratio is used, so a vertical pinch alone changes
                // nothing.
                Scale(pinchRatio.x);
            }
        }
    }

    protected override void SetShapeSize()
    {
        spring.SetSize(shapeController.initWidth);
    }

    void Scale(float scale)
    {
        Debug.Log(scale);
        this.scale *= scale;
        // Clamping the stored value stops repeated pinches from pushing it past the limits.
        this.scale = Mathf.Clamp(this.scale, shapeController.minScale, shapeController.maxScale);
        Debug.Log(this.scale);
        // With a stored 3.0 and a ratio of 1.5, the stored value becomes 4.5 and the spring gets
        // size 4; the kept fraction lets later pinches add up.
        spring.SetSize(Mathf.Floor(this.scale));
        // Comes after SetSize so the outline copies the renderer's size at that point.
        outlineRenderer.size = spriteRenderer.size;
    }


}
