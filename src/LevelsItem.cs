/// <summary>
/// One level of LevelConfig; LitJson maps the JSON key to the property name.
/// </summary>
public class LevelsItem
{
}
