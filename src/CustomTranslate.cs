using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves its object back and forth between start and end at speedLevel units per second while time runs.
/// </summary>
public class CustomTranslate : MonoBehaviour
{
    public List<float> list = new List<float> { 1, 2, 3, 4, 5 };
    public string setType = "Move";
    public float speedLevel = 2;
    public Vector3 start;
    public Vector3 end;
    private bool toEnd = true;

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
        // Moves in the plane and keeps the object's own z; turns round on reaching an end.
        Vector2 target = toEnd ? end : start;
        Vector2 position = Vector2.MoveTowards(transform.position, target, speedLevel * Time.deltaTime);
        transform.position = new Vector3(position.x, position.y, transform.position.z);
        if (position == target)
        {
            toEnd = !toEnd;
        }
    }

    void OnDestroy()
    {
        SliderCtrl.Instance.RemoveListen(gameObject, OnValueSet);
    }
}
