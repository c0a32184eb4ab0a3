/*
 * Measures, wraps and draws text for the static font instances. Every character counts as 6 pixels
 * wide and every line as 12 high. SplitToWidth wraps whole words greedily. DrawString shifts x by
 * the measured width to align the text, then draws a label clipped through the Canvas. The
 * short-named methods pass their arguments unchanged to the named ones.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's fonts and the kinds of text the screen shows. The font art is missing: every font is a blank
/// placeholder with a fixed glyph width.
/// </summary>
public class Drawing
{
    public static Drawing ap = new Drawing(), af = new Drawing(), adt = new Drawing(), adu = new Drawing(), adv = new Drawing();
    public static Drawing av = new Drawing(), aw = new Drawing(), ax = new Drawing(), ay = new Drawing(), az = new Drawing(), ba = new Drawing();
    public static Drawing aa = new Drawing(), ak = new Drawing(), bb = new Drawing();
    public static int acx = 2;
    public static int acy = 0, acz = 1, ada = 2, adb = 3, adc = 4, ade = 5, adf = 6, adg = 7, adh = 8, adi = 9, adj = 10;
    private const int GlyphWidth = 6;
    private const int Height = 12;

    public int GetWidth(string text)
    {
        return text.Length * GlyphWidth;
    }

    /// <summary>
    /// Example with width 30: "aa bb cc" keeps "aa bb" (30 px, which is not over the limit) and
    /// then starts "cc", giving two lines. A word wider than the limit still gets its own line
    /// unbroken. Empty text gives one empty line.
    /// </summary>
    public string[] SplitToWidth(string text, int width)
    {
        List<string> lines = new List<string>();
        string line = string.Empty;
        foreach (string word in text.Split(' '))
        {
            string longer = line.Length == 0 ? word : line + " " + word;
            if (GetWidth(longer) > width && line.Length > 0)
            {
                lines.Add(line);
                longer = word;
            }
            line = longer;
        }
        lines.Add(line);
        return lines.ToArray();
    }

    public string[] q(string text, int width)
    {
        return SplitToWidth(text, width);
    }

    /// <summary>Draws text; align 0 is left, 1 right and 2 centre.</summary>
    public void DrawString(Canvas g, string text, int x, int y, int align)
    {
        // With "abc" at x=100, right alignment draws from 82 and centre alignment from 91.
        if (align == 1)
            x -= GetWidth(text);
        else if (align == 2)
            x -= GetWidth(text) / 2;
        GUI.Label(g.Clip(new Rect(x, y, GetWidth(text), Height)), text);
    }

    public void i(Canvas g, string text, int x, int y, int align)
    {
        DrawString(g, text, x, y, align);
    }

    public void DrawStringWithBorder(Canvas g, string text, int x, int y, int align, Drawing border)
    {
        // The border is drawn first and one pixel down-right, so the main text paints over it.
        border.DrawString(g, text, x + 1, y + 1, align);
        DrawString(g, text, x, y, align);
    }

    public void l(Canvas g, string text, int x, int y, int align, Drawing border)
    {
        DrawStringWithBorder(g, text, x, y, align, border);
    }
}
