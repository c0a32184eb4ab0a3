using UnityEngine;

/// <summary>
/// The screen's size in pixels.
/// </summary>
public class w
{
    public static float xp
    {
        get { return Screen.width; }
    }

    public static float xq
    {
        get { return Screen.height; }
    }
}
