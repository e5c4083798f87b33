using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns its object about z at speedLevel * 90 degrees per second while time runs; the sign is the direction.
/// </summary>
public class RotateAnimation : MonoBehaviour
{
    public List<float> list = new List<float> { -3, -2, -1, 0, 1, 2, 3 };
    public string setType = "Rotate";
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

    void Update()
    {
        transform.eulerAngles += new Vector3(0, 0, speedLevel * 90 * Time.deltaTime);
    }

    void OnDestroy()
    {
        SliderCtrl.Instance.RemoveListen(gameObject, OnValueSet);
    }
}
