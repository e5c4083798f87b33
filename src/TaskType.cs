/// <summary>
/// Task kinds numbered from one, so the default zero names no member.
/// </summary>
public enum TaskType {
    BuyCat = 1,

    BuyGrid = 2,

    UpgradeGrid = 3,

    CommitCat = 4,
}
