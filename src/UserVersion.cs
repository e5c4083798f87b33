/// <summary>
/// Marks a user as new or old, with None as the default zero.
/// </summary>
public enum UserVersion {
    None = 0,

    New = 1,

    Old = 2,
}
