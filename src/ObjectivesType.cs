/// <summary>
/// Objective kinds; Draw is -1, so Time is 0 and Bee 5.
/// </summary>
public enum ObjectivesType
{
    Draw = -1,
    Time,
    HitByWaterBall,
    drink,
    Tank,
    BanWater,
    Bee

}
