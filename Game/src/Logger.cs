using UnityEngine;

/// <summary>
/// The game's log: Info() for notes, Error() for errors.
/// </summary>
public class Logger
{
    public static void Info(string text)
    {
        Debug.Log(text);
    }

    public static void Error(string text)
    {
        Debug.Log(text);
    }
}
