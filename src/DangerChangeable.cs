using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// While time runs, switches its object's tag between "Danger" and "Ground" every speedLevel seconds,
/// starting with "Danger".
/// </summary>
public class DangerChangeable : MonoBehaviour
{
    public List<float> list = new List<float> { 1, 2, 3, 4, 5 };
    public string type = "DangerInterval";
    public float speedLevel = 2;
    private float elapsed;
    private float nextSwitch;
    private bool danger;

    void Awake()
    {
        SliderCtrl.Instance.AddListent(gameObject, OnValueSet);
    }

    void OnValueSet(float value, string type)
    {
        if (type == this.type)
        {
            speedLevel = list[(int)value];
        }
    }

    void Update()
    {
        // Elapsed stays 0 while time is frozen, so the first switch (to Danger) comes with the first running frame.
        elapsed += Time.deltaTime;
        if (elapsed > nextSwitch)
        {
            danger = !danger;
            gameObject.tag = danger ? "Danger" : "Ground";
            nextSwitch += speedLevel;
        }
    }

    void OnDestroy()
    {
        SliderCtrl.Instance.RemoveListen(gameObject, OnValueSet);
    }
}
