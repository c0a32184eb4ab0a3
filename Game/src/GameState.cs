using System;
using UnityEngine;

/// <summary>
/// The game's shared state: screen size, frame counter, current screen, its panel and menu, and the pointer.
/// </summary>
public static class GameState
{
    public static int bmm;
    public static int bmn;
    public static int bmg;
    public static bool blj;
    public static bool bll;
    public static ViewBase bmy;
    public static Panel bna = new Panel();
    public static Menu bmz = new Menu();
    public static bool blu;
    public static bool blv;
    public static bool ef;
    public static bool[] blq = new bool[30];
    public static int PointerX;
    public static int PointerY;

    public static void aw()
    {
        av.ahd = null;
    }

    public static bool ap(int x, int y, int w, int h)
    {
        return blu && PointerX >= x && PointerX < x + w && PointerY >= y && PointerY < y + h;
    }

    public static void @as()
    {
        Array.Clear(blq, 0, blq.Length);
    }

    public static void ar()
    {
        blu = blv = ef = false;
    }

    public static bool bt(int x, int y)
    {
        return x >= 0 && x < bmm && y >= 0 && y < bmn;
    }

    /// <summary>The game's images are missing: each is a blank placeholder.</summary>
    public static SpriteImage bl(string name)
    {
        return new SpriteImage(new Texture2D(16, 16));
    }
}
