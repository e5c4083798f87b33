using UnityEngine;

/// <summary>
/// Iv disable.
/// Inherit and implement OnDisable method while you need.
/// </summary>
public interface IOnDisable {
    /// <summary>
    /// On a MonoBehaviour, Unity calls OnEnable, OnDisable and OnDestroy by name even without these
    /// interfaces.
    /// </summary>
    void OnDisable ();
}

/// <summary>
/// Iv enable.
/// Inherit and implement OnEnable method while you need.
/// </summary>
public interface IOnEnable {
    void OnEnable ();
}

public interface IOnDestroy {
    /// OnDestroy mehtod is called by script mono-behaviour OnDestroy.
    /// Clean mehtod.
    void OnDestroy ();
}
