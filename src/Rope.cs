using UnityEngine;

/// <summary>
/// Marks a rope; its children are the segments.
/// </summary>
public class Rope : MonoBehaviour
{
}
