using UnityEngine;

/// <summary>
/// Marks the target prefab.
/// </summary>
public class Targeter : MonoBehaviour
{
}
