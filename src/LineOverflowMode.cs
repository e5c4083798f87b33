/// <summary>
/// Three line overflow behaviours: round, shrink or extend, with Round as zero.
/// </summary>
public enum LineOverflowMode
{
    Round,
    Shrink,
    Extend
}
