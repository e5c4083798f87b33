/// <summary>
/// Transition styles visible only within this assembly: slide in, slide out, fade.
/// </summary>
internal enum TransitionType {
    SlideIn,
    SlideOut,
    FadeOutIn,
}
