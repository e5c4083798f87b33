using Lean.Touch;
using UnityEngine;

/// <summary>
/// Pinch-resizes a net on both axes independently, using the x and y pinch ratios separately.
/// </summary>
public class LeanScaleNet : LeanScale
{
    Vector2 scale;
    SpriteRenderer spriteRenderer;
    Net net;
    SpriteRenderer outlineRenderer;


    void Awake()
    {
        net = GetComponent<Net>();
    }

    protected override void Start()
    {
        base.Start();

        spriteRenderer = GetComponent<SpriteRenderer>();
        outlineRenderer = shapeController.outline.GetComponent<SpriteRenderer>();
        scale = new Vector2(shapeController.initWidth, shapeController.initHeight);
        Debug.Log(scale);
        // The stored width and height are applied at start only while the shape is being
        // initialized.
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

                Scale(pinchRatio);
            }
        }
    }

    protected override void SetShapeSize()
    {
        net.SetSize(new Vector2(shapeController.initWidth, shapeController.initHeight));
    }
    void Scale(Vector2 scale)
    {
        Debug.Log(scale.x + "," + scale.y);
        // Each axis is multiplied by its own ratio. For example, (8, 4) with a pinch of (1.5, 1)
        // becomes (12, 4). Each axis is clamped to the min and max scale.
        float width = Mathf.Clamp(this.scale.x * scale.x, shapeController.minScale, shapeController.maxScale);
        float height = Mathf.Clamp(this.scale.y * scale.y, shapeController.minScale, shapeController.maxScale);
        // Fractional sizes are stored so slow pinches still accumulate. The net itself only
        // receives floored whole units.
        this.scale = new Vector2(width, height);
        net.SetSize(new Vector2(Mathf.Floor(width), Mathf.Floor(height)));
        // Runs after SetSize so the outline matches the net's new renderer size.
        outlineRenderer.size = spriteRenderer.size;
    }


}
