/// <summary>
/// Delegate that receives one string message and returns nothing.
/// </summary>
public delegate void StatusCallback(string message);
