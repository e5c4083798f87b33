/*
 * Rebuilds the PolygonCollider2D every frame, in the editor too, as a ring sector between two
 * radii and two angles in degrees: the inner arc goes from end angle back to start, then the outer
 * arc from start to end, tracing one closed outline.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 自个测试用
/// </summary>
[ExecuteInEditMode]
public class RingSectorCollider : MonoBehaviour
{
    [SerializeField, Range(0, 360)] private int _angleStart;
    [SerializeField, Range(0, 360)] private int _angleEnd;
    [SerializeField, Range(0, 3)] private float _R_inside;
    [SerializeField, Range(0, 3)] private float _R_outside;

    private PolygonCollider2D _collider2D;
    private List<Vector2> points;
    void Update()
    {
        UpdateModel();
    }


    private void UpdateModel()
    {
        _collider2D = GetComponent<PolygonCollider2D>();
        points = new List<Vector2>();

        //内部
        InitSidePoint(_R_inside, _angleStart / 5, _angleEnd / 5, true);

        //外部
        InitSidePoint(_R_outside, _angleStart / 10, _angleEnd / 10);


        _collider2D.points = points.ToArray();
    }

    /// <summary>
    ///  一部分点的初始化
    /// </summary>
    /// <param name="r">半径</param>
    /// <param name="angleStart">起始角度</param>
    /// <param name="angleEnd">终止角度</param>
    /// <param name="back">放置位置标志  逆时针存放   顺时针顺序 true为逆时针存放</param>
    private void InitSidePoint(float r, int angleStart, int angleEnd, bool back = false)
    {
        if (!back)
        {
            for (int i = angleStart; i <= angleEnd; i++)
            {
                float angle = 2 * Mathf.PI * i / 36;
                float x = r * Mathf.Cos(angle);
                float y = r * Mathf.Sin(angle);
                points.Add(new Vector2(x, y));
            }
        }
        else
        {
            for (int i = angleEnd; i >= angleStart; i--)
            {
                float angle = 2 * Mathf.PI * i / 72;
                float x = r * Mathf.Cos(angle);
                float y = r * Mathf.Sin(angle);
                points.Add(new Vector2(x, y));
            }
        }
    }
}
