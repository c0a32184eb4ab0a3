/// <summary>
/// Enum with three values; None is zero, so it is the default value.
/// </summary>
public enum Stage {
    None = 0,
    First = 1,
    Second = 2
}
