using System;
using UnityEngine;

/// <summary>
/// The game's shared state: screen size, frame counter, current screen, its panel and menu, and the pointer.
/// </summary>
public static class GameState
{
    public static int ScreenWidth;
    public static int ScreenHeight;
    public static int FrameCount;
    public static bool blj;
    public static bool bll;
    public static ViewBase CurrentScreen;
    public static Panel Panel = new Panel();
    public static Menu Menu = new Menu();
    public static bool IsPointerDown;
    public static bool IsPointerReleased;
    public static bool ef;
    public static bool[] KeyPressed = new bool[30];
    public static int PointerX;
    public static int PointerY;

    public static void CloseDialog()
    {
        MessageDialog.current = null;
    }

    public static bool IsPointerHeldIn(int x, int y, int w, int h)
    {
        return IsPointerDown && PointerX >= x && PointerX < x + w && PointerY >= y && PointerY < y + h;
    }

    public static void ClearKeys()
    {
        Array.Clear(KeyPressed, 0, KeyPressed.Length);
    }

    public static void ClearPointer()
    {
        IsPointerDown = IsPointerReleased = ef = false;
    }

    public static bool IsOnScreen(int x, int y)
    {
        return x >= 0 && x < ScreenWidth && y >= 0 && y < ScreenHeight;
    }

    /// <summary>The game's images are missing: each is a blank placeholder.</summary>
    public static SpriteImage LoadImage(string name)
    {
        return new SpriteImage(new Texture2D(16, 16));
    }
}
