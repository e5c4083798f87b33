/*
 * Pinch-resizes a conveyer in whole units. The running width is kept as a float, clamped, floored
 * to an int and passed to the Conveyer component, and the outline then copies the shape's sprite
 * size. Awake fetches the Conveyer before Start, which may already call SetShapeSize with it.
 */
using UnityEngine;
using Lean.Touch;

public class LeanScaleConveyer : LeanScale
{
    private float scale;
    private SpriteRenderer spriteRenderer;

    Conveyer conveyer;
    SpriteRenderer outlineRenderer;

    void Awake()
    {
        conveyer = GetComponent<Conveyer>();
    }

    protected override void Start()
    {
        base.Start();

        spriteRenderer = shapeController.GetComponent<SpriteRenderer>();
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
        var fingers = LeanSelectable.GetFingersOrClear(IgnoreStartedOverGui, IgnoreIsOverGui, RequiredFingerCount, RequiredSelectable);

        if (fingers.Count < 2) return;

        // Get the pinch vector
        var pinchScale = LeanGesture.GetPinchScaleVector(fingers, WheelSensitivity);

        if (pinchScale != Vector2.zero)
        {
            if (Relative == true)
            {
                var center = LeanGesture.GetScreenCenter(fingers);
            }

            Scale(pinchScale.x);
        }
    }

    override protected void SetShapeSize()
    {
        // The initial width is floored, so 3.7 gives a conveyer of size 3.
        conveyer.SetSize(Mathf.FloorToInt(shapeController.initWidth));
    }

    void Scale(float scale)
    {
        // The float keeps accumulating between pinches so that small pinches add up: 3.4 × 1.2 =
        // 4.08 floors to 4, and the stored 4.08 carries into the next pinch.
        this.scale *= scale;
        this.scale = Mathf.Clamp(this.scale, shapeController.minScale, shapeController.maxScale);
        conveyer.SetSize(Mathf.FloorToInt(this.scale));
        // Read after SetSize, so the outline takes the shape renderer's size as it stands once the
        // conveyer has been resized.
        outlineRenderer.size = spriteRenderer.size;
    }
}
