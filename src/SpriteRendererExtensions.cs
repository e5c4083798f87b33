using UnityEngine;

public static class SpriteRendererExtensions
{
    /// <summary>
    /// Sets the alpha of the renderer's colour, keeping its hue.
    /// </summary>
    public static void SetAlpha(this SpriteRenderer r, float a)
    {
        Color color = r.color;
        color.a = a;
        r.color = color;
    }
}
