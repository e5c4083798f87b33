/// <summary>
/// Integer ad placement IDs; the values are not contiguous, since numbers such as 6 and 10 to 14
/// are skipped, so code must not assume a dense range.
/// </summary>
public static class AdViewIDConstants
{
    public const int LoginReward = 1;
    public const int Win = 2;
    public const int Hint = 3;
    public const int GetDiamonds = 4;
    public const int Welcomback = 5;
    public const int Double = 7;
    public const int IdleBoost = 8;
    public const int BoxShop = 9;
    
    public const int Admob = 15;
    
    public const int NoAds = 20;
    
    public const int Scratcher = 31;
}
