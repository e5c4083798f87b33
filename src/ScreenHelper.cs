using UnityEngine;

public static class ScreenHelper
{
    /// <summary>
    /// Shrinks a dialog made for 16:9 on a taller screen by (16/9) / ratio, the ratio being the
    /// longer side over the shorter, so it keeps fitting the width; other screens leave it as is.
    /// </summary>
    public static void HighlyAdapted(BaseDialog dialog)
    {
        float w = Screen.width;
        float h = Screen.height;
        float ratio = Mathf.Max(w, h) / Mathf.Min(w, h);
        if (ratio > 16f / 9f)
        {
            dialog.transform.localScale = dialog.transform.localScale * (16f / 9f / ratio);
        }
    }
}
