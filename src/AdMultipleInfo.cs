/// <summary>
/// Plain pair of a level and a times count, copied on assignment.
/// </summary>
public struct AdMultipleInfo
{
    public int level;
    public int times;
}
