using UnityEngine;

/// <summary>
/// Spring whose length is set in whole units on its "Square" child.
/// </summary>
public class Spring : MonoBehaviour
{
    public void SetSize(float length)
    {
        SpriteRenderer r = transform.Find("Square").GetComponent<SpriteRenderer>();
        r.size = new Vector2(length, r.size.y);
        BoxCollider2D box = r.GetComponent<BoxCollider2D>() ? r.GetComponent<BoxCollider2D>() : GetComponent<BoxCollider2D>();
        box.size = new Vector2(length, box.size.y);
    }
}
