using UnityEngine;

public interface IJoint {
    /// <summary>
    /// Bindings the specified element.
    /// </summary>
    /// <param name="other">Element.</param>
    void Binding (GameObject other);

    /// <summary>
    /// Takes no argument, so anything it connects must come from the implementer's own state.
    /// </summary>
    void SetConnectedBody ();
}
