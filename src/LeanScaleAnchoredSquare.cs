/*
 * Resizes a child named Square with a two-finger pinch, changing only its width. The height stays
 * at the shape controller's initial height, and the outline sprite is resized to match. Start
 * seeds the running width from the controller's initial width, so each later pinch multiplies from
 * that value.
 */
using UnityEngine;
using Lean.Touch;

public class LeanScaleAnchoredSquare : LeanScale
{
    private float scale;
    private SpriteRenderer spriteRenderer;
    private Transform square;
    private SpriteRenderer outlineRenderer;

    void Awake()
    {
    }

    protected override void Start()
    {
        base.Start();

        Debug.Log(transform.localScale);
        square = transform.Find("Square");
        outlineRenderer = shapeController.outline.GetComponent<SpriteRenderer>();

        // The running width starts at the configured initial width and is never read back from the
        // transform, so later pinches build on this stored value.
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

        // A pinch needs two fingers; with fewer the frame does nothing.
        if (fingers.Count < 2)
            return;

        // Get the pinch vector
        var pinchScale = LeanGesture.GetPinchScaleVector(fingers, WheelSensitivity);

        if (pinchScale != Vector2.zero)
        {
            if (Relative == true)
            {
                var center = LeanGesture.GetScreenCenter(fingers);
            }

            // Only the x component of the pinch is used, so the square grows along its width
            // alone.
            Scale(pinchScale.x);
        }
    }

    override protected void SetShapeSize()
    {
        square.localScale = new Vector3(shapeController.initWidth, shapeController.initHeight);
    }

    void Scale(float scale)
    {
        // The scaling is multiplicative and then clamped: width 2 with a pinch of 1.5 gives 3, and
        // with maxScale 2.5 that is clamped down to 2.5.
        this.scale *= scale;
        this.scale = Mathf.Clamp(this.scale, shapeController.minScale, shapeController.maxScale);
        square.localScale = new Vector3(this.scale, shapeController.initHeight);
        // The outline is sized through SpriteRenderer.size, not its transform, so it takes the
        // square's new width and the fixed height.
        outlineRenderer.size = new Vector2(this.scale, shapeController.initHeight);
    }
}
