/// <summary>
/// Two enums: four cat types numbered 0 to 3, and two box collect levels.
/// </summary>
public enum CatType
{
    Orange = 0,
    Garfield = 1,
    Drink = 2,
    Tank = 3
}

public enum Box_CollectType
{
    LowLevel,
    HighLevel
}
