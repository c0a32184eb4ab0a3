using UnityEngine;

/// <summary>
/// The screen's size in pixels.
/// </summary>
public class ScreenPixels
{
    public static float width
    {
        get { return Screen.width; }
    }

    public static float height
    {
        get { return Screen.height; }
    }
}
