/// <summary>
/// Enumerates gift kinds: coin amounts, spin rewards, skins, hints, boxes and ad removal. None is
/// zero and the default.
/// </summary>
public enum GiftType {
    None,
    Coin_150_250,
    Coin_250_400,
    Coin_200_300,
    Coin_300_500,
    Coin_400_600,
    Coin_800_1200,
    Coin_240,
    SpinReward,
    SpinReward_Box,
    Skin,
    Hint,
    ScratchCard,
    DoubleCoins,
    Box1,
    Box3,
    RareBox,
    NoAd,
}
