using UnityEngine;

/// <summary>
/// An image: z() is its width, aa() its height.
/// </summary>
public class SpriteImage
{
    public Texture2D texture;

    public SpriteImage(Texture2D texture)
    {
        this.texture = texture;
    }

    public int z()
    {
        return texture.width;
    }

    public int aa()
    {
        return texture.height;
    }
}
