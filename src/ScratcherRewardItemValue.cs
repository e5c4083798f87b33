/// <summary>
/// Pairs a GiftType with an integer chance for one scratcher reward entry.
/// </summary>
public struct ScratcherRewardItemValue {
    public GiftType itemType;

    public int chance;
}
