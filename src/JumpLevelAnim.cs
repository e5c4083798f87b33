/*
 * Moves this object along a path through given positions over time. SetPositions prepares the path
 * calculator and can start playback. Update then advances elapsed time each frame and repositions
 * the object until the calculator reports the path finished.
 */
using UnityEngine;

/// <summary>
/// 路径曲线解析。
/// </summary>
public class JumpLevelAnim : MonoBehaviour
{
	public System.Action<int> OnWayPoint ;

	public bool IsPlaying { get; protected set; }

	private PathCalculator pathCalculator ;

	private float moveTime ;

	private float speed = 0.02f;

	public void SetPositions(Vector3[] positions,bool autoPlay = true)
	{
        var path = PathGenerator.GetSmoothPoints(positions, 8);

        if (pathCalculator == null)
        {
            // The calculator is created once and reused through Reset on later calls.
            pathCalculator = new PathCalculator(speed, positions);
        }
        else
        {
            pathCalculator.Reset(speed, positions);
        }

		if(autoPlay)
			StartPlay();
	}

	public void StartPlay()
	{
		IsPlaying = true;
		moveTime = 0;


		if(OnWayPoint != null)
			OnWayPoint(0);
	}

	void Update()
	{
		if(IsPlaying)
		{
			if(pathCalculator.isFinished(moveTime))
			{
				IsPlaying = false;
			}else{
				moveTime += Time.deltaTime;

				UpdatePath ();
			}
		}
	}

	// 路径小人移动
	protected virtual void UpdatePath()
	{
		var pos = pathCalculator.CalculatePath(moveTime,OnWayPoint);

        var smoothPos = PathGenerator.GetSmoothPoints(pos.ToArray(), 8);

        // Only the last smoothed point is used as the current position.
        this.transform.localPosition = smoothPos[smoothPos.Count - 1];


	}
}
