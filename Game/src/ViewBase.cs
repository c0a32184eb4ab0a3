/// <summary>
/// Base class of the game's screens. sz is the virtual key shown pressed this frame, ta the one of the last frame.
/// </summary>
public class ViewBase
{
    public static int sz;
    public static int ta;
}
