/// <summary>
/// Delegate that takes no arguments and returns nothing; a parameterless notification.
/// </summary>
public delegate void CompletedCallback();
