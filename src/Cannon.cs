using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cannon whose firing frequency is chosen in the speed panel.
/// </summary>
public class Cannon : MonoBehaviour
{
    public List<float> list = new List<float> { 1, 2, 3, 4, 5 };
    public string setType = "Cannon";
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

    void OnDestroy()
    {
        SliderCtrl.Instance.RemoveListen(gameObject, OnValueSet);
    }
}
