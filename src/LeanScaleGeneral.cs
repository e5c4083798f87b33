/*
 * Default pinch scaler; at start it calls SetShapeSize only while initializing.
 */
using UnityEngine;
using Lean.Touch;

public class LeanScaleGeneral : LeanScale
{
    protected override void Start()
    {
        base.Start();

        if (shapeController.isInitializing)
        {
            SetShapeSize();
        }
    }
}
