/*
 * Inspector data for one shape-picker entry: name, initial size, prefab, rect and image.
 */
using UnityEngine;
using Lean.Touch;
using UnityEngine.Events;
using UnityEngine.UI;

public class ShapeSelectorItem : MonoBehaviour
{
    public string name;
    public float initWidth;
    public float initHeight;

    public GameObject shapePrefab;
    public RectTransform rect;
    public Image image;
}
