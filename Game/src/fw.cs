/// <summary>
/// Anchors: g is the centre of an image.
/// </summary>
public class fw
{
    public static int g = Canvas.HCenter | Canvas.VCenter;
}
