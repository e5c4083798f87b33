/*
 * Pinch-resizes a Laser along one dimension. Awake caches the Laser, and Start finds the
 * "Renderer" child's SpriteRenderer and the outline renderer. Start then seeds the running scale
 * from shapeController.initWidth and applies that width only while the controller is initializing.
 * Each frame with two or more fingers, Update hands the pinch's x ratio to Scale, which
 * accumulates, clamps and resizes.
 */
using Lean.Touch;
using UnityEngine;

public class LeanScaleLaser : LeanScale
{
    float scale;
    SpriteRenderer spriteRenderer;
    Laser laser;
    SpriteRenderer outlineRenderer;

    void Awake()
    {
        laser = GetComponent<Laser>();
    }

    protected override void Start()
    {
        base.Start();

        spriteRenderer = transform.Find("Renderer").GetComponent<SpriteRenderer>();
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

                // Only the x ratio drives the size; a zero pinch vector is skipped above.
                Scale(pinchRatio.x);
            }
        }
    }

    protected override void SetShapeSize()
    {
        laser.SetSize(shapeController.initWidth);
    }
    void Scale(float scale)
    {
        this.scale *= scale;
        this.scale = Mathf.Clamp(this.scale, shapeController.minScale, shapeController.maxScale);

        // The running scale keeps its fraction so small pinches add up, while the laser gets the
        // floored value: 4 × 1.2 stores 4.8 and applies 4.
        laser.SetSize(Mathf.Floor(this.scale));
        // Read after SetSize, so the outline takes the renderer's size at that point.
        outlineRenderer.size = spriteRenderer.size;
    }
}
