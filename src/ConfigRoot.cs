/// <summary>
/// Container with two settable lists, of LevelsItem and ChaptersItem entries.
/// </summary>
public class ConfigRoot
{
    public System.Collections.Generic.List<LevelsItem> levels { get; set; }
    public System.Collections.Generic.List<ChaptersItem> chapters { get; set; }
}
