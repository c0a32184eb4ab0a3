using UnityEngine;

/// <summary>
/// An image: GetWidth() is its width, GetHeight() its height.
/// </summary>
public class SpriteImage
{
    public Texture2D texture;

    public SpriteImage(Texture2D texture)
    {
        this.texture = texture;
    }

    public int GetWidth()
    {
        return texture.width;
    }

    public int GetHeight()
    {
        return texture.height;
    }
}
