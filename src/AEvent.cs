/// <summary>
/// Listener callback for events of T; contravariant, so base-event handlers also fit derived
/// events.
/// </summary>
public delegate void AppEventListener<in T>(T evt) where T : AppEvent;
