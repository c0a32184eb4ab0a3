using UnityEngine;

/// <summary>
/// The game's log: a() for notes, c() for errors.
/// </summary>
public class b
{
    public static void a(string text)
    {
        Debug.Log(text);
    }

    public static void c(string text)
    {
        Debug.Log(text);
    }
}
