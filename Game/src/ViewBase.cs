/// <summary>
/// Base class of the game's screens. PressedKey is the virtual key shown pressed this frame,
/// LastPressedKey the one of the last frame.
/// </summary>
public class ViewBase
{
    public static int PressedKey;
    public static int LastPressedKey;
}
