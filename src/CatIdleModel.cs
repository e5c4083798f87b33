using System;

/// <summary>
/// Names and head sprites of the cats of CatType; an unknown id has neither.
/// </summary>
public class CatIdleModel : Singleton<CatIdleModel>
{
    public string GetCatName(int catId)
    {
        return Enum.IsDefined(typeof(CatType), catId) ? ((CatType) catId).ToString() : string.Empty;
    }

    /// <summary>
    /// The file name under Sprites/CatHome/CatHead/, e.g. "CatHead_Orange"; null for an unknown id.
    /// </summary>
    public string CatSpriteName(int catId)
    {
        string name = GetCatName(catId);
        return name == string.Empty ? null : "CatHead_" + name;
    }
}
