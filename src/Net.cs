using UnityEngine;

/// <summary>
/// Net whose width and height are set in whole units on its own sprite and collider.
/// </summary>
public class Net : MonoBehaviour
{
    public void SetSize(Vector2 size)
    {
        GetComponent<SpriteRenderer>().size = size;
        GetComponent<BoxCollider2D>().size = size;
    }
}
