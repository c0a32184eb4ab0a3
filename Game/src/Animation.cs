/// <summary>
/// An animation cut from one image into frames of a size.
/// </summary>
public class Animation
{
    public SpriteImage img;
    public int frameWidth;
    public int frameHeight;

    public Animation(SpriteImage img, int frameWidth, int frameHeight)
    {
        this.img = img;
        this.frameWidth = frameWidth;
        this.frameHeight = frameHeight;
    }
}
