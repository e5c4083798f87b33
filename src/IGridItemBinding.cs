using UnityEngine;

/// <summary>
/// Grid item binding.
///
/// Inherit and implement binding method while need bind grid while executing awake script.
/// </summary>
public interface IGridItemBinding {
    /// <summary>
    /// Differs from IJoint.Binding(GameObject) only by parameter type, so one class can implement
    /// both.
    /// </summary>
    void Binding (Grid grid);
}
