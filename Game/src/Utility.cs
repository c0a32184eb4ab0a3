/*
 * Gathers static helpers used across the game: sbyte, byte and char array conversion, inserting
 * one array into another, clock readings, memory cleanup, setters for GameFlags switches, and thin
 * loaders for images and frame animations. DrawEntities renders up to five positioned texts held
 * in GameScreen's parallel arrays. It picks a Drawing member and a call for each slot's style.
 * Apart from the public fields and the lazily created Instance, nothing here keeps state between
 * calls.
 */
using System;
using System.Text;
using UnityEngine;

public class Utility
{
    public static int Quality = 4;
    public static string Title;
    public static bool IsEnabled;
    public static string StoreUrl;
    public static string Tag;
    public const int Stage1 = 1;
    public const int Stage2 = 2;
    public const int Stage3 = 3;
    public const int Stage4 = 4;
    public const int Stage5 = 5;
    public const int Stage6 = 6;
    public const int Stage7 = 7;
    public static Utility Instance;

    public static void OpenStorePage()
    {
        Application.OpenURL(StringTable.a("au$&16~bfz\r068vo\bzz785-5075w6397", 62665));
    }

    public static void ReservedHook1()
    {
    }

    public static void ReservedHook2()
    {
    }

    public static void ReservedHook3()
    {
    }

    public static void ReservedHook4()
    {
    }

    public static void ReservedHook5()
    {
    }

    public static void ReservedHook6()
    {
    }

    public static void ReservedHook7()
    {
    }

    public static void DrawTile(Canvas canvas, int x, int y, int width, int height)
    {
        // The filled width is 10 more than requested, and the last two arguments are always 0 and
        // 90 whatever the caller passes.
        canvas.FillRect(x, y, width + 10, height, 0, 90);
    }

    public static void CopyBytes(sbyte[] source, int sourceIndex, sbyte[] destination, int destinationIndex, int length)
    {
        // Being a plain Array.Copy, this throws on null arrays or out-of-range indices instead of
        // clipping.
        Array.Copy(source, sourceIndex, destination, destinationIndex, length);
    }

    /// <summary>
    /// Inserts length elements of source, starting at sourceIndex, into destination before
    /// insertIndex by replacing the ref array with a longer one. On a null array, or a source range
    /// running past its end, it returns with destination untouched. insertIndex must lie between 0
    /// and destination.Length.
    /// </summary>
    public static void ExpandBuffer(sbyte[] source, int sourceIndex, ref sbyte[] destination, int insertIndex, int length)
    {
        if (source == null || destination == null || sourceIndex + length > source.Length)
            return;
        // Example: destination {1,2,3}, insertIndex 1, source {9,8}, sourceIndex 0 and length 2
        // give a 5-element array. The first loop writes {1}, the second {9,8} and the third {2,3},
        // so the result is {1,9,8,2,3}.
        sbyte[] expanded = new sbyte[destination.Length + length];
        for (int index = 0; index < insertIndex; ++index)
            expanded[index] = destination[index];
        for (int index = insertIndex; index < insertIndex + length; ++index)
            expanded[index] = source[sourceIndex + index - insertIndex];
        for (int index = insertIndex + length; index < expanded.Length; ++index)
            expanded[index] = destination[index - length];
        // Only the caller's variable is redirected; other references to the old array still see it
        // unchanged.
        destination = expanded;
    }

    public static long GetUnixTimeMillis()
    {
        DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // A tick is 100 ns, so dividing the tick difference by 10000 gives whole milliseconds
        // since the Unix epoch, truncated.
        return (DateTime.UtcNow.Ticks - origin.Ticks) / 10000L;
    }

    public static void CollectMemory()
    {
        // UnloadUnusedAssets returns an operation that is not awaited, so GC.Collect runs right
        // after the unload is started.
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    public static sbyte[] ToSByteArray(byte[] bytes)
    {
        sbyte[] result = new sbyte[bytes.Length];
        for (int index = 0; index < bytes.Length; ++index)
            result[index] = (sbyte) bytes[index];
        return result;
    }

    public static sbyte[] StringToSByteArray(string text)
    {
        // ASCIIEncoding turns each character outside 0 to 127 into '?', so every resulting value
        // is non-negative.
        return Utility.ToSByteArray(new ASCIIEncoding().GetBytes(text));
    }

    public static byte[] ToByteArray(sbyte[] bytes)
    {
        byte[] result = new byte[bytes.Length];
        for (int index = 0; index < bytes.Length; ++index)
        {
            // Negative values are shifted up by 256, so -56 becomes 200. Zero also takes this
            // branch: 256 wraps back to 0 in the default unchecked context, matching a plain cast.
            if (bytes[index] <= 0)
                result[index] = (byte) (bytes[index] + 256);
            else
                result[index] = (byte) bytes[index];
        }
        return result;
    }

    public static char[] ToCharArray(sbyte[] bytes)
    {
        char[] result = new char[bytes.Length];
        for (int index = 0; index < bytes.Length; ++index)
            result[index] = (char) bytes[index];
        return result;
    }

    public static int GetCurrentHour()
    {
        // Local time, from 0 to 23.
        return DateTime.Now.Hour;
    }

    public static void Log(object message)
    {
        Debug.Log(message);
    }

    public static void DeviceInfo()
    {
        // Performs the same two steps as CollectMemory.
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    public static Utility GetInstance()
    {
        // The instance is created on the first call and the same one is returned afterwards.
        if (Utility.Instance == null)
            Utility.Instance = new Utility();
        return Utility.Instance;
    }

    /// <summary>
    /// This and the two setters below only ever set their GameFlags field to true; nothing in this
    /// class clears them.
    /// </summary>
    public static void EnableOptionA()
    {
        GameFlags.aoz = true;
    }

    public static void Display()
    {
        GameFlags.apa = true;
    }

    public static void EnableOptionC()
    {
        GameFlags.apb = true;
    }

    public static void ReservedHook8()
    {
    }

    public static void DrawEntities(Canvas canvas)
    {
        // The loop covers exactly five slots, so each GameScreen array read here needs at least
        // five entries. A slot is skipped when its lw entry is -1 or GameState.IsOnScreen rejects
        // its position.
        for (int index = 0; index < 5; ++index)
        {
            if (GameScreen.lw[index] != -1 && GameState.IsOnScreen(GameScreen.EntityX[index], GameScreen.EntityY[index]))
            {
                // The style is compared with the Drawing fields in this order, and the first equal
                // one picks the call; a style matching none of them draws nothing. Every branch
                // passes Drawing.acx. The bordered calls add Drawing.bb, except the adc branch,
                // which passes Drawing.ak.
                if (GameScreen.EntityStyles[index] == Drawing.acy)
                    Drawing.av.i(canvas, GameScreen.EntityTexts[index], GameScreen.EntityX[index], GameScreen.EntityY[index], Drawing.acx);
                else if (GameScreen.EntityStyles[index] == Drawing.acz)
                    Drawing.ax.i(canvas, GameScreen.EntityTexts[index], GameScreen.EntityX[index], GameScreen.EntityY[index], Drawing.acx);
                else if (GameScreen.EntityStyles[index] == Drawing.ada)
                    Drawing.ay.i(canvas, GameScreen.EntityTexts[index], GameScreen.EntityX[index], GameScreen.EntityY[index], Drawing.acx);
                else if (GameScreen.EntityStyles[index] == Drawing.adb)
                    Drawing.ax.DrawStringWithBorder(canvas, GameScreen.EntityTexts[index], GameScreen.EntityX[index], GameScreen.EntityY[index], Drawing.acx, Drawing.bb);
                else if (GameScreen.EntityStyles[index] == Drawing.adh)
                    Drawing.ay.DrawStringWithBorder(canvas, GameScreen.EntityTexts[index], GameScreen.EntityX[index], GameScreen.EntityY[index], Drawing.acx, Drawing.bb);
                else if (GameScreen.EntityStyles[index] == Drawing.adc)
                    Drawing.aw.DrawStringWithBorder(canvas, GameScreen.EntityTexts[index], GameScreen.EntityX[index], GameScreen.EntityY[index], Drawing.acx, Drawing.ak);
                else if (GameScreen.EntityStyles[index] == Drawing.ade)
                    Drawing.az.i(canvas, GameScreen.EntityTexts[index], GameScreen.EntityX[index], GameScreen.EntityY[index], Drawing.acx);
                else if (GameScreen.EntityStyles[index] == Drawing.adf)
                    Drawing.ax.DrawStringWithBorder(canvas, GameScreen.EntityTexts[index], GameScreen.EntityX[index], GameScreen.EntityY[index], Drawing.acx, Drawing.bb);
                else if (GameScreen.EntityStyles[index] == Drawing.adg)
                    Drawing.aw.DrawStringWithBorder(canvas, GameScreen.EntityTexts[index], GameScreen.EntityX[index], GameScreen.EntityY[index], Drawing.acx, Drawing.bb);
                else if (GameScreen.EntityStyles[index] == Drawing.adi)
                    Drawing.av.DrawStringWithBorder(canvas, GameScreen.EntityTexts[index], GameScreen.EntityX[index], GameScreen.EntityY[index], Drawing.acx, Drawing.bb);
                else if (GameScreen.EntityStyles[index] == Drawing.adj)
                    Drawing.ba.DrawStringWithBorder(canvas, GameScreen.EntityTexts[index], GameScreen.EntityX[index], GameScreen.EntityY[index], Drawing.acx, Drawing.bb);
            }
        }
    }

    public static void ReservedHook9()
    {
    }

    public static Animation LoadAnimation(string name)
    {
        Animation animation = null;
        // When the sheet's img is null, no Animation is built and the method returns null, so
        // callers must check the result.
        SpriteSheet sheet = Assets.LoadSheet(name, Assets.ahx);
        if (sheet.img != null)
        {
            // Each frame takes the full image width and an equal share of its height. Height 100
            // with nFrame 3 gives 33 by integer division; height 2 with nFrame 4 gives 0, which is
            // raised to 1.
            int frameHeight = sheet.img.GetHeight() / sheet.nFrame;
            if (frameHeight < 1)
                frameHeight = 1;
            animation = new Animation(sheet.img, sheet.img.GetWidth(), frameHeight);
        }
        return animation;
    }

    public static SpriteImage LoadSprite(string name)
    {
        // Delegates to GameState.LoadImage with no further handling.
        return GameState.LoadImage(name);
    }
}
