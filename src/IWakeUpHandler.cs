/// <summary>
/// Contract for handlers notified through OnWakeUp, which takes an AppEvent argument.
/// </summary>
public interface IWakeUpHandler {
    void OnWakeUp (AppEvent eventData);
}
