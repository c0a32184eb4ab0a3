using System;
using UnityEngine;

/// <summary>
/// Draws for the game through the engine: a current colour and clip, rectangles and images.
/// </summary>
public class Canvas
{
    public static int adz = 1;
    public static int aea = 2;
    private int colour;
    private Rect clip = new Rect(0, 0, int.MaxValue, int.MaxValue);

    public void q(int colour)
    {
        this.colour = colour;
    }

    public void afm(int x, int y, int w, int h, int arcW, int arcH)
    {
        k(x, y, w, h, colour, 255);
    }

    public void aj(int x, int y, int w, int h, int arcW, int arcH)
    {
        k(x, y, w, 1, colour, 255);
        k(x, y + h - 1, w, 1, colour, 255);
        k(x, y, 1, h, colour, 255);
        k(x + w - 1, y, 1, h, colour, 255);
    }

    public void af(SpriteImage image, int x, int y, int anchor)
    {
        if ((anchor & adz) != 0)
            x -= image.z() / 2;
        if ((anchor & aea) != 0)
            y -= image.aa() / 2;
        GUI.color = new Color(1, 1, 1, 1);
        GUI.DrawTexture(Clip(new Rect(x, y, image.z(), image.aa())), image.texture);
    }

    public void f(int x, int y, int w, int h)
    {
        clip = new Rect(x, y, w, h);
    }

    public void k(int x, int y, int w, int h, int colour, int alpha)
    {
        GUI.color = new Color((colour >> 16 & 255) / 255f, (colour >> 8 & 255) / 255f, (colour & 255) / 255f, alpha / 255f);
        GUI.DrawTexture(Clip(new Rect(x, y, w, h)), Texture2D.whiteTexture);
    }

    internal Rect Clip(Rect r)
    {
        float left = Math.Max(r.x, clip.x), top = Math.Max(r.y, clip.y);
        float right = Math.Min(r.x + r.width, clip.x + clip.width), bottom = Math.Min(r.y + r.height, clip.y + clip.height);
        return new Rect(left, top, Math.Max(0, right - left), Math.Max(0, bottom - top));
    }
}
