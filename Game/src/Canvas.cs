/*
 * Draws rectangles, outlines and images with a colour and a clip rectangle kept on the instance.
 * Every draw sends its target rect through Clip, which cuts it to the clip before GUI.DrawTexture,
 * and Drawing's text goes through Clip as well. The clip starts unbounded, so nothing is cut until
 * SetClip is called. Colours are 0xRRGGBB ints.
 */
using System;
using UnityEngine;

/// <summary>
/// Draws for the game through the engine: a current colour and clip, rectangles and images.
/// </summary>
public class Canvas
{
    public static int HCenter = 1;
    public static int VCenter = 2;
    private int colour;
    private Rect clip = new Rect(0, 0, int.MaxValue, int.MaxValue);

    public void SetColor(int colour)
    {
        this.colour = colour;
    }

    public void FillRoundRect(int x, int y, int w, int h, int arcW, int arcH)
    {
        FillRect(x, y, w, h, colour, 255);
    }

    public void DrawRoundRect(int x, int y, int w, int h, int arcW, int arcH)
    {
        FillRect(x, y, w, 1, colour, 255);
        FillRect(x, y + h - 1, w, 1, colour, 255);
        FillRect(x, y, 1, h, colour, 255);
        FillRect(x + w - 1, y, 1, h, colour, 255);
    }

    /// <summary>
    /// The anchor bits move the top-left corner back by half the image's size: a 16x16 image at
    /// x=100 with HCenter is drawn from x=92.
    /// </summary>
    public void DrawImage(SpriteImage image, int x, int y, int anchor)
    {
        if ((anchor & HCenter) != 0)
            x -= image.GetWidth() / 2;
        if ((anchor & VCenter) != 0)
            y -= image.GetHeight() / 2;
        // Resets the shared GUI.color, which FillRect may have left tinted.
        GUI.color = new Color(1, 1, 1, 1);
        GUI.DrawTexture(Clip(new Rect(x, y, image.GetWidth(), image.GetHeight())), image.texture);
    }

    public void SetClip(int x, int y, int w, int h)
    {
        clip = new Rect(x, y, w, h);
    }

    public void FillRect(int x, int y, int w, int h, int colour, int alpha)
    {
        // Example: 0x808080 gives about 0.502 for each channel, and alpha 255 gives 1.
        GUI.color = new Color((colour >> 16 & 255) / 255f, (colour >> 8 & 255) / 255f, (colour & 255) / 255f, alpha / 255f);
        GUI.DrawTexture(Clip(new Rect(x, y, w, h)), Texture2D.whiteTexture);
    }

    internal Rect Clip(Rect r)
    {
        // Example: (10,10,50,50) in the clip (0,0,40,40) gives (10,10,30,30). With no overlap, the
        // width and height clamp to zero.
        float left = Math.Max(r.x, clip.x), top = Math.Max(r.y, clip.y);
        float right = Math.Min(r.x + r.width, clip.x + clip.width), bottom = Math.Min(r.y + r.height, clip.y + clip.height);
        return new Rect(left, top, Math.Max(0, right - left), Math.Max(0, bottom - top));
    }
}
