using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Conveyer belt: its speed (sign is the direction) is chosen in the speed panel, its length in whole units.
/// </summary>
public class Conveyer : MonoBehaviour
{
    public List<float> list = new List<float> { -3, -2, -1, 0, 1, 2, 3 };
    public string setType = "Conveyer";
    public float speedLevel = 1;

    void Awake()
    {
        SliderCtrl.Instance.AddListent(gameObject, OnValueSet);
    }

    void OnValueSet(float value, string type)
    {
        if (type == setType)
        {
            speedLevel = list[(int)value];
        }
    }

    /// <summary>
    /// Sets the width of its sprite and box collider to the length.
    /// </summary>
    public void SetSize(int length)
    {
        SpriteRenderer r = GetComponent<SpriteRenderer>();
        r.size = new Vector2(length, r.size.y);
        BoxCollider2D box = GetComponent<BoxCollider2D>();
        box.size = new Vector2(length, box.size.y);
    }

    void OnDestroy()
    {
        SliderCtrl.Instance.RemoveListen(gameObject, OnValueSet);
    }
}
