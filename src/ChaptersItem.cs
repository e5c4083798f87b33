using System.Collections.Generic;

/// <summary>
/// One chapter of LevelConfig with the ids of its levels in play order.
/// </summary>
public class ChaptersItem
{
    public List<int> levels { get; set; }
}
