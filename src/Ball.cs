using UnityEngine;

/// <summary>
/// Marks the ball prefab.
/// </summary>
public class Ball : MonoBehaviour
{
}
