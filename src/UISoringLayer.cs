/// <summary>
/// Assigns the layer values Background 0, UI 1 and Transition 2.
/// </summary>
public enum UISoringLayer {
    Background = 0,
    UI = 1,
    Transition = 2,
}
