/// <summary>
/// An image of nFrame frames stacked one above the other.
/// </summary>
public class SpriteSheet
{
    public SpriteImage img;
    public int nFrame;
}
