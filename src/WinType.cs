/// <summary>
/// Win kinds: a normal win, or being hit by a water ball.
/// </summary>
public enum WinType
{
    Normal,
    HitByWaterBall,
}
