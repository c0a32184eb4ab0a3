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

    public int s(string text)
    {
        return text.Length * GlyphWidth;
    }

    public string[] m(string text, int width)
    {
        List<string> lines = new List<string>();
        string line = string.Empty;
        foreach (string word in text.Split(' '))
        {
            string longer = line.Length == 0 ? word : line + " " + word;
            if (s(longer) > width && line.Length > 0)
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
        return m(text, width);
    }

    /// <summary>Draws text; align 0 is left, 1 right and 2 centre.</summary>
    public void h(Canvas g, string text, int x, int y, int align)
    {
        if (align == 1)
            x -= s(text);
        else if (align == 2)
            x -= s(text) / 2;
        GUI.Label(g.Clip(new Rect(x, y, s(text), Height)), text);
    }

    public void i(Canvas g, string text, int x, int y, int align)
    {
        h(g, text, x, y, align);
    }

    public void j(Canvas g, string text, int x, int y, int align, Drawing border)
    {
        border.h(g, text, x + 1, y + 1, align);
        h(g, text, x, y, align);
    }

    public void l(Canvas g, string text, int x, int y, int align, Drawing border)
    {
        j(g, text, x, y, align, border);
    }
}
