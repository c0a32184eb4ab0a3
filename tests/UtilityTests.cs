/*
 * Exercises static helpers through a stubbed engine. Drawing calls are recorded in GUI.drawn and
 * checked by their rectangles, byte conversion and buffer splicing are checked element by element,
 * and flags, time and log output are read back after calls. The tests share static state on
 * GameScreen, GUI and GameFlags, so each step sets or clears what it reads before asserting.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class UtilityTests
{
    [Fact]
    public void DrawingThroughTheEngine()
    {
        GameScreen screen = GameScreenTests.NewScreen(320, 240);
        Canvas canvas = new Canvas();
        Utility.DrawTile(canvas, 10, 20, 30, 40);
        Assert.Equal(new Rect(10, 20, 40, 40), GUI.drawn[GUI.drawn.Count - 1]);
        // After the tile draw, GUI.color still holds an alpha of 90 out of 255.
        Assert.Equal(90 / 255f, GUI.color.a);

        GameScreen.PopupY = 30;
        GUI.drawn.Clear();
        screen.DrawNameTag(canvas, "name", true);
        Assert.Equal(8, GUI.drawn.Count);
        Assert.Equal(new Rect(148, 39, 24, 12), GUI.drawn[GUI.drawn.Count - 1]);
        screen.DrawNameTag(canvas, "name", false);
        // GUI.drawn is not cleared between the two tags, so the 8 records from the first call plus
        // 6 from the second give 14.
        Assert.Equal(14, GUI.drawn.Count);

        GameScreen.lw = new[] { 0, 0, 0, -1, -1 };
        GameScreen.EntityTexts = new[] { "a", "bb", "ccc", null, null };
        GameScreen.EntityX = new[] { 10, 400, 100, 0, 0 };
        GameScreen.EntityY = new[] { 10, 10, 50, 0, 0 };
        GameScreen.EntityStyles = new[] { Drawing.acz, Drawing.acz, Drawing.adb, 0, 0 };
        GUI.drawn.Clear();
        Utility.DrawEntities(canvas);
        // Three entries have lw 0, and the draw records three rects.
        Assert.Equal(3, GUI.drawn.Count);
        // The "ccc" entry sits at x 100, and the 18-wide rect is centred on it: 100 - 18 / 2 = 91.
        Assert.Equal(new Rect(91, 50, 18, 12), GUI.drawn[GUI.drawn.Count - 1]);
        // Resetting every lw to -1 keeps these entries out of later draws that share the static
        // arrays.
        GameScreen.lw = new[] { -1, -1, -1, -1, -1 };

        Animation animation = Utility.LoadAnimation("hero");
        Assert.Equal(new[] { 16, 16 }, new[] { animation.frameWidth, animation.frameHeight });
        Assert.Equal(16, Utility.LoadSprite("icon").GetWidth());
    }

    [Fact]
    public void BytesTimeOptionsAndStore()
    {
        byte[] bytes = { 0, 1, 127, 128, 200, 255 };
        sbyte[] signed = Utility.ToSByteArray(bytes);
        // Bytes above 127 become their value minus 256, so 200 becomes -56, and converting back
        // restores the original bytes.
        Assert.Equal(new sbyte[] { 0, 1, 127, -128, -56, -1 }, signed);
        Assert.Equal(bytes, Utility.ToByteArray(signed));

        sbyte[] buffer = { 1, 2, 3, 4 };
        // Inserts 8 and 9 (two bytes from source index 1) at buffer index 2, which grows the
        // buffer from 4 to 6 elements, so it is passed by ref.
        Utility.ExpandBuffer(new sbyte[] { 7, 8, 9 }, 1, ref buffer, 2, 2);
        Assert.Equal(new sbyte[] { 1, 2, 8, 9, 3, 4 }, buffer);
        sbyte[] copy = new sbyte[3];
        Utility.CopyBytes(buffer, 2, copy, 1, 2);
        // Copies two bytes from buffer index 2 into copy from index 1, which leaves copy[0] at
        // zero.
        Assert.Equal(new sbyte[] { 0, 8, 9 }, copy);

        long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        // The one-second margin covers clock movement between computing now and making the call.
        Assert.InRange(Utility.GetUnixTimeMillis(), now - 1000, now + 1000);

        GameFlags.aoz = GameFlags.apa = GameFlags.apb = false;
        Utility.EnableOptionA();
        Assert.Equal(new[] { true, false, false }, new[] { GameFlags.aoz, GameFlags.apa, GameFlags.apb });
        Utility.Display();
        Utility.EnableOptionC();
        Assert.True(GameFlags.apa && GameFlags.apb);

        string log = GameScreenTests.Logged(Utility.OpenStorePage);
        Assert.Contains("OpenURL au$&16~bfz\r068vo\bzz785-5075w6397", log);
    }

    [Fact]
    public void RotateSuffixLeavesWordsAsTheHiddenTableStaysEncoded()
    {
        Assert.Equal("a", SuffixMapper.RotateSuffix("a"));
        Assert.Equal("word", SuffixMapper.RotateSuffix("word"));
    }

    [Fact]
    public void InputDialogHandsTheTypedTextToTheButtonOnceDone()
    {
        GameScreen screen = GameScreenTests.NewScreen();
        ItemSlot item = new ItemSlot();
        screen.EquipItems[0] = item;
        InputDialog.Show("slot?", InputDialog.ModeNumeric, "", new ButtonInfo("ok", 11120, item));
        // Reflection reads the private static alertView field to reach the open dialog.
        FieldInfo field = typeof(InputDialog).GetField("alertView", BindingFlags.Static | BindingFlags.NonPublic);
        AlertView keyboard = (AlertView)field.GetValue(null);
        keyboard.text = "4";
        InputDialog.Dismiss();
        // Before done is set, Dismiss keeps the dialog and leaves the item in slot 0.
        Assert.Same(keyboard, field.GetValue(null));
        Assert.Same(item, screen.EquipItems[0]);

        keyboard.done = true;
        InputDialog.Dismiss();
        Assert.Null(field.GetValue(null));
        Assert.Equal(string.Empty, keyboard.text);
        Assert.Null(screen.EquipItems[0]);
        // Once done, Dismiss clears the field and the text and moves the item from slot 0 to slot
        // 4, the typed number.
        Assert.Same(item, screen.EquipItems[4]);
    }
}
