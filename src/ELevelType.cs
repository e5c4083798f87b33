/// <summary>
/// Level kind with OnLine as zero, making it the default value.
/// </summary>
public enum ELevelType
{
OnLine,
Draft,
}
