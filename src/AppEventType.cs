/// <summary>
/// The kinds of AppEvent the EventDispatcher sends; listeners register for one of them.
/// </summary>
public enum AppEventType
{
    WAKE_UP_GAME,
    GAME_OVER,
    EnterEdit,
    EditorReset,
    Init
}
