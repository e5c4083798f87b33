/// <summary>
/// Two-state mode where None is zero and so the default value.
/// </summary>
public enum AutoType
{
    None,
    Auto
}
