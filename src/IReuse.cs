using UnityEngine;

/// <summary>
/// Poolable template.
/// Classify and manage all poolable behaviours by implementing this interface.
/// </summary>
public interface IReuse {
    /// <summary>
    /// Spawn.
    /// Pussh the poolable object to active and usable status. It will be called when someone get a poolable object from pool.
    /// </summary>
    void Spawn ();

    /// <summary>
    /// Un spawn.
    /// Pussh the poolable object to a invisable and hiden status. It will be called when someone cleanup a usable and visable poolable object that in pool.
    /// </summary>
    void UnSpawn ();
}
