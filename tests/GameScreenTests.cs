/*
 * Exercises GameScreen state directly. NewScreen sets GameState's size, clears blj and bll, then
 * builds a fresh screen and makes it current, and Logged captures console output to read logged
 * errors. Many GameScreen members are static (IsFollowingTarget, CountdownTicks, PopupWidth,
 * GamePadMode, TaskIds), so they carry from test to test, and tests reset the ones whose leftover
 * values would change other results. The tests cover input blocking, popup sizing, dialogs,
 * parsing zone data from bytes, button action codes, task lookup, the chat ticker and smaller
 * helpers.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameScreenTests
{
    internal static GameScreen NewScreen(int width = 320, int height = 240)
    {
        // Size is set before the screen is built and made current; the defaults are 320 by 240.
        GameState.ScreenWidth = width;
        GameState.ScreenHeight = height;
        GameState.blj = GameState.bll = false;
        GameScreen screen = new GameScreen();
        GameState.CurrentScreen = screen;
        return screen;
    }

    internal static string Logged(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    [Fact]
    public void ShouldBlockInputIsReadyUnlessAFlagIsSet()
    {
        GameScreen screen = NewScreen();
        GameScreen.IsFollowingTarget = false;
        Assert.False(screen.ShouldBlockInput());
        screen.IsReady = true;
        Assert.True(screen.ShouldBlockInput());
        screen.IsReady = false;
        int flags = 0;
        foreach (FieldInfo flag in typeof(GameScreen).GetFields())
        {
            // Counted fields are the instance bool fields whose names start with Is, other than
            // IsReady and IsOpen, plus the one static IsFollowingTarget. Each must block input on
            // its own.
            if (flag.FieldType != typeof(bool) || !flag.Name.StartsWith("Is") || flag.Name == "IsReady" || flag.Name == "IsOpen" || (flag.IsStatic && flag.Name != "IsFollowingTarget"))
                continue;
            flag.SetValue(screen, true);
            Assert.True(screen.ShouldBlockInput(), flag.Name);
            flag.SetValue(screen, false);
            flags++;
        }
        // Pinning the count at 27 makes adding or removing such a flag fail this test until the
        // number is updated.
        Assert.Equal(27, flags);
    }

    [Fact]
    public void PopupSizeCentreAndClampsComeFromTheScreen()
    {
        // Both statics feed PositionPopup and StartCountdown and may be left set by other tests,
        // so they are cleared first.
        GameScreen.IsFollowingTarget = false;
        GameScreen.CountdownTicks = 0;
        NewScreen(128, 160);
        // On a 128 by 160 screen the requested 175 by 200 popup shrinks to 126 by 160 and sits at
        // x 1, y 0, one pixel in from each side.
        GameScreen.PositionPopup(175, 200);
        Assert.Equal(new[] { 126, 160, 1, 0 }, new[] { GameScreen.PopupWidth, GameScreen.PopupHeight, GameScreen.PopupX, GameScreen.PopupY });

        NewScreen(176, 208);
        // With blj set the requested width is replaced: on 176 by 208 the popup becomes 310 wide,
        // wider than the screen, so x goes negative to -67.
        GameState.blj = true;
        GameScreen.PositionPopup(175, 200);
        Assert.Equal(new[] { 310, 160, -67, 14 }, new[] { GameScreen.PopupWidth, GameScreen.PopupHeight, GameScreen.PopupX, GameScreen.PopupY });

        NewScreen(800, 300);
        // On 800 by 300 the 175 by 400 request keeps its height of 400 and is centred at x 313
        // with y 0.
        GameScreen.PositionPopup(175, 400);
        Assert.Equal(new[] { 175, 400, 313, 0 }, new[] { GameScreen.PopupWidth, GameScreen.PopupHeight, GameScreen.PopupX, GameScreen.PopupY });

        GameState.blj = true;
        GameScreen.PositionPopup(175, 200);
        Assert.Equal(new[] { 310, 245, 50 }, new[] { GameScreen.PopupWidth, GameScreen.PopupX, GameScreen.PopupY });
        ((GameScreen)GameState.CurrentScreen).StartCountdown();
        Assert.Equal(new[] { 3, 175, 313 }, new[] { GameScreen.CountdownTicks, GameScreen.PopupWidth, GameScreen.PopupX });
        Assert.True(GameScreen.IsFollowingTarget);
        GameScreen.IsFollowingTarget = false;
    }

    [Fact]
    public void DialogsCarryTitleWrappedLinesAndTwoButtons()
    {
        GameScreen screen = NewScreen(800, 480);
        string text = "one two three four five six seven eight nine ten eleven twelve thirteen fourteen fifteen";
        // The text is long enough to wrap even at 800 wide. Joining the lines with spaces gives
        // the text back, so wrapping breaks only at spaces and drops nothing, and every line fits
        // within PopupWidth less 30.
        screen.ShowDialog("yes", "no", "arg", "title", text);
        Assert.True(screen.IsOpen && screen.isLockKey);
        Assert.Equal("title", screen.textsTitle);
        Assert.Equal(text, string.Join(" ", screen.texts));
        Assert.True(screen.texts.Length > 1);
        Assert.All(screen.texts, line => Assert.True(Drawing.af.GetWidth(line) <= GameScreen.PopupWidth - 30));
        // The left button carries caption, action 11068 and the argument; the right carries
        // caption and action 11069.
        Assert.Equal(new object[] { "yes", 11068, "arg", "no", 11069 }, new[] { screen.left.caption, screen.left.action, screen.left.data, screen.right.caption, screen.right.action });

        // The numeric argument reaches the left button as the string "7", packed with the code in
        // an ObjectList; the center button is cleared.
        screen.ShowDialogWithCode("ok", "cancel", 7, "code", "other", "short text");
        Assert.Equal("other", screen.textsTitle);
        Assert.Equal(new[] { "short text" }, screen.texts);
        Assert.Equal(new object[] { "ok", 11074, "cancel", 11075 }, new object[] { screen.left.caption, screen.left.action, screen.right.caption, screen.right.action });
        ObjectList code = (ObjectList)screen.left.data;
        Assert.Equal(new object[] { "7", "code" }, new[] { code.ElementAt(0), code.ElementAt(1) });
        Assert.Null(screen.center);
    }

    /// <summary>
    /// Zone message layout: an sbyte count of 2, then five sbytes per zone (zone, points, players,
    /// max players, rank flag). A flag of 1, as on the second zone, is followed by two name and int
    /// pairs written with BinaryWriter's length-prefixed strings. The truncated form stops after
    /// the first zone.
    /// </summary>
    static byte[] Zones(bool truncated)
    {
        MemoryStream bytes = new MemoryStream();
        BinaryWriter w = new BinaryWriter(bytes);
        w.Write((sbyte)2);
        w.Write(new sbyte[] { 1, 10, 3, 20, 0 }.AsBytes());
        if (!truncated)
        {
            w.Write(new sbyte[] { 2, 11, 4, 30, 1 }.AsBytes());
            w.Write("first");
            w.Write(100);
            w.Write("second");
            w.Write(90);
        }
        return bytes.ToArray();
    }

    [Fact]
    public void LoadZonesReadsZonesAndRanksAndLogsATruncatedMessage()
    {
        GameScreen screen = NewScreen();
        GameState.Panel.isShowZone = true;
        WaitingSign.isShow = true;
        // The Panel's zone flag and the waiting sign are set beforehand so the test can see
        // LoadZones clear the sign and hand its zone array to the Panel.
        screen.LoadZones(new ZoneDataReader(0, Zones(false)));
        Assert.Equal(new[] { 1, 2 }, screen.zones);
        Assert.Equal(new[] { 10, 11 }, screen.Points);
        Assert.Equal(new[] { 3, 4 }, screen.numPlayer);
        Assert.Equal(new[] { 20, 30 }, screen.maxPlayer);
        // The first zone's flag is 0, so its rank slots keep their defaults, null and 0.
        Assert.Equal(new[] { null, "first" }, screen.rankName1);
        Assert.Equal(new[] { 0, 100 }, screen.rank1);
        Assert.Equal(new[] { null, "second" }, screen.rankName2);
        Assert.Equal(new[] { 0, 90 }, screen.rank2);
        Assert.Same(screen.zones, GameState.Panel.zones);
        Assert.False(WaitingSign.isShow);

        // When the second zone's bytes are missing, LoadZones logs the EndOfStreamException rather
        // than throwing, and the first zone is still read.
        string log = Logged(() => screen.LoadZones(new ZoneDataReader(0, Zones(true))));
        Assert.Contains("EndOfStreamException", log);
        Assert.Equal(1, screen.zones[0]);
        GameState.Panel.isShowZone = false;
    }

    [Fact]
    public void PopupsForPlayersOnScreen()
    {
        GameScreen screen = NewScreen();
        CharacterInfo other = new CharacterInfo { charID = 5, cName = "other" };
        screen.Players.Add(other);
        // The popup targets a player found by ID in Players; type 3 gives left action 2000 and
        // type 4 gives 2005, both with right action 2009, and both buttons carry the character.
        screen.ShowPlayerPopup(5, 0, "trade?", 3);
        Assert.Equal(new object[] { "trade?", 2000, other, 2009, other }, new[] { screen.popUpYesNo.text, screen.popUpYesNo.left.action, screen.popUpYesNo.left.data, screen.popUpYesNo.right.action, screen.popUpYesNo.right.data });
        screen.ShowPlayerPopup(5, 0, "party?", 4);
        Assert.Equal(2005, screen.popUpYesNo.left.action);
        screen.popUpYesNo = null;
        // ID 6 matches no player, so neither call opens a popup.
        screen.ShowPlayerPopup(6, 0, "nobody", 3);
        screen.ShowCharacterMenu(6);
        Assert.Null(screen.popUpYesNo);
        screen.ShowCharacterMenu(5);
        // The character menu popup shows the name followed by eg.mf, with actions 11114 and 2009.
        Assert.Equal("other" + eg.mf, screen.popUpYesNo.text);
        Assert.Equal(new[] { 11114, 2009 }, new[] { screen.popUpYesNo.left.action, screen.popUpYesNo.right.action });
        // A popup with no buttons still takes its text.
        screen.ShowPopup("text", null, null);
        Assert.Equal("text", screen.popUpYesNo.text);
    }

    [Fact]
    public void ApplyFlagSetsTheImageOfAKnownFlag()
    {
        GameScreen screen = NewScreen();
        CharacterInfo me = CharacterInfo.Me();
        CharacterInfo other = new CharacterInfo { charID = me.charID + 1 };
        screen.Players.Add(other);
        me.flagImage = other.flagImage = 0;
        // With FlagList empty the flag has no image, so flagImage stays 0.
        screen.ApplyFlag(me.charID, 3);
        Assert.Equal(0, me.flagImage);

        screen.FlagList.Add(new FlagInfo { cflag = 3, IDimageFlag = 33 });
        screen.FlagList.Add(new FlagInfo { cflag = 4, IDimageFlag = 44 });
        me.cFlag = 0;
        // ApplyFlag finds the FlagInfo whose cflag matches and copies its IDimageFlag to the
        // character with that ID, whether that is the own character or another in Players.
        screen.ApplyFlag(me.charID, 4);
        Assert.Equal(44, me.flagImage);
        screen.ApplyFlag(other.charID, 3);
        Assert.Equal(33, other.flagImage);
    }

    [Fact]
    public void ButtonsThatMoveItems()
    {
        GameScreen screen = NewScreen();
        ItemSlot worn = new ItemSlot(), carried = new ItemSlot();
        screen.EquipItems[0] = worn;
        screen.BagItems[0] = carried;
        screen.ScrollIndex = 4;
        // Action 11120 moves the equipment item from its slot to the slot given as the string in
        // data[1], here 0 to 3, and resets ScrollIndex; 11121 does the same in the bag, 0 to 5.
        screen.OnButtonClicked(11120, new object[] { worn, "3" });
        Assert.Null(screen.EquipItems[0]);
        Assert.Same(worn, screen.EquipItems[3]);
        Assert.Equal(0, screen.ScrollIndex);
        screen.OnButtonClicked(11121, new object[] { carried, "5" });
        Assert.Null(screen.BagItems[0]);
        Assert.Same(carried, screen.BagItems[5]);

        CharacterInfo.Me().menuSelect = 2;
        // With menuSelect 2, action 12004 puts the item into EquipItems[0], removes it from the
        // bag and zeroes menuSelect.
        screen.OnButtonClicked(12004, carried);
        Assert.Same(carried, screen.EquipItems[0]);
        Assert.DoesNotContain(carried, screen.BagItems);
        Assert.Equal(0, CharacterInfo.Me().menuSelect);

        screen.SelectedEquipIndex = 3;
        screen.center = new ButtonInfo("c", 0);
        // Action 11059 takes the item at SelectedEquipIndex out of equipment into the first free
        // bag slot and clears the center button.
        screen.OnButtonClicked(11059, null);
        Assert.Null(screen.EquipItems[3]);
        Assert.Same(worn, screen.BagItems[0]);
        Assert.Null(screen.center);
    }

    [Fact]
    public void ButtonsForMenusDialogsAndPanels()
    {
        GameScreen screen = NewScreen();
        // Action 11038 opens a three-entry menu whose third entry is "dg3" with action 110383;
        // actions 2 and 110004 each close it.
        screen.OnButtonClicked(11038, null);
        Assert.True(GameState.Menu.showMenu);
        Assert.Equal(3, GameState.Menu.items.Count());
        ButtonInfo third = (ButtonInfo)GameState.Menu.items.ElementAt(2);
        Assert.Equal(new object[] { "dg3", 110383 }, new object[] { third.caption, third.action });
        screen.OnButtonClicked(2, null);
        Assert.False(GameState.Menu.showMenu);
        GameState.Menu.showMenu = true;
        screen.OnButtonClicked(110004, null);
        Assert.False(GameState.Menu.showMenu);

        screen.popUpYesNo = new PopupDialog();
        screen.OnButtonClicked(2009, null);
        Assert.Null(screen.popUpYesNo);
        // Actions 1, 2001 and 2007 each close the current MessageDialog; only 2007 also clears
        // gc.h.isShow.
        foreach (int action in new[] { 1, 2001, 2007 })
        {
            MessageDialog.Show("message", 0, null);
            gc.h.isShow = true;
            screen.OnButtonClicked(action, null);
            Assert.Null(MessageDialog.current);
            Assert.Equal(action != 2007, gc.h.isShow);
        }

        screen.ShowDialog("a", "b", null, "t", "x");
        GameState.KeyPressed[5] = GameState.IsPointerDown = GameState.IsPointerReleased = true;
        // Action 8002 closes the dialog, unlocks keys and clears key 5 and both pointer flags.
        screen.OnButtonClicked(8002, null);
        Assert.False(screen.IsOpen || screen.isLockKey || GameState.KeyPressed[5] || GameState.IsPointerDown || GameState.IsPointerReleased);

        // Each action gets a fresh Panel, so a panel left shown by the previous action cannot make
        // the check pass; each must show the zone list and share the screen's array.
        foreach (int action in new[] { 11000, 110001, 110381 })
        {
            GameState.Panel = new Panel();
            screen.zones = new[] { 1 };
            screen.OnButtonClicked(action, null);
            Assert.True(GameState.Panel.isShow && GameState.Panel.isShowZone);
            Assert.Same(screen.zones, GameState.Panel.zones);
        }
        // Action 11002 hides the panel; 11001 adds one to the own character's action count.
        screen.OnButtonClicked(11002, null);
        Assert.False(GameState.Panel.isShow);
        int actions = CharacterInfo.Me().actionCount;
        screen.OnButtonClicked(11001, null);
        Assert.Equal(actions + 1, CharacterInfo.Me().actionCount);
    }

    [Fact]
    public void CurrentTaskIdAndType()
    {
        CharacterInfo.Me().taskMaint = null;
        // With no taskMaint both lookups give -1.
        Assert.Equal(-1, GameScreen.GetCurrentTaskId());
        Assert.Equal(-1, GameScreen.GetCurrentTaskType());
        GameScreen.TaskIds = new[] { 40, 41, 42 };
        GameScreen.TaskTypes = new[] { 7, 8 };
        CharacterInfo.Me().taskMaint = new TaskInfo { index = 1 };
        // The task index selects from TaskIds and TaskTypes: index 1 gives 41 and 8.
        Assert.Equal(41, GameScreen.GetCurrentTaskId());
        Assert.Equal(8, GameScreen.GetCurrentTaskType());
        CharacterInfo.Me().taskMaint.index = 2;
        Assert.Equal(42, GameScreen.GetCurrentTaskId());
        // Index 2 is past the end of the two-element TaskTypes, and the lookup gives 0 instead of
        // throwing.
        Assert.Equal(0, GameScreen.GetCurrentTaskType());
        CharacterInfo.Me().taskMaint = null;
    }

    [Fact]
    public void ChatTickerScrollsDropsAndClears()
    {
        GameScreen screen = NewScreen(100, 80);
        // Plain text goes to the log without starting fireworks.
        screen.ShowChatMessage("Hello");
        Assert.Equal("Hello", screen.ChatLog.ElementAt(0));
        Assert.False(screen.isFireWorks);
        screen = NewScreen(100, 80);
        // A leading "\0" starts the fireworks and scrolling, and is removed before the text is
        // logged.
        screen.ShowChatMessage("\0first");
        screen.ShowChatMessage("\0second");
        Assert.True(screen.isFireWorks && screen.isChatScrolling);
        Assert.Equal("first", screen.ChatLog.ElementAt(0));
        // Each tick moves the ticker two pixels left from the screen width, 100 to 98. Once the
        // first message is dropped, the next starts at x 100 with a measured width of 36.
        screen.UpdateFireworks();
        Assert.Equal(98, screen.chatX);
        while (screen.ChatLog.Count() == 2)
            screen.UpdateFireworks();
        Assert.Equal(new object[] { "second", 100, 36 }, new object[] { screen.ChatLog.ElementAt(0), screen.chatX, screen.chatWidth });

        for (int i = 0; i < 20; i++)
            screen.UpdateFireworks();
        GUI.drawn.Clear();
        // After 20 more ticks the chat draws three rects, the last being the text at 60, 67, 36 by
        // 12.
        screen.DrawChatLog(new Canvas());
        Assert.Equal(3, GUI.drawn.Count);
        Assert.Equal(new Rect(60, 67, 36, 12), GUI.drawn[GUI.drawn.Count - 1]);
        screen.ClearChat();
        Assert.False(screen.isChatScrolling);
        Assert.Equal(0, screen.ChatLog.Count());
        // The count stays 3 because GUI.drawn is not cleared again, so drawing after ClearChat
        // added nothing.
        screen.DrawChatLog(new Canvas());
        Assert.Equal(3, GUI.drawn.Count);
    }

    [Fact]
    public void SmallerScreenJobs()
    {
        GameScreen screen = NewScreen(320, 240);
        long before = Utility.GetUnixTimeMillis();
        // Each character of the word becomes a winnumber entry, with random numbers from 0 to 10,
        // tMove 1, or 100, moveIndex 0, the next text kept in oq, and LastUpdateTime stamped now.
        screen.InitWordMoves("ab", "next");
        Assert.Equal(new[] { 'a', 'b' }, Array.ConvertAll(screen.winnumber, n => (char)n));
        Assert.All(screen.randomNumber, n => Assert.InRange(n, 0, 10));
        Assert.Equal(new[] { 1, 1 }, screen.tMove);
        Assert.Equal(new object[] { 100, 0, "next" }, new object[] { screen.or, screen.moveIndex, screen.oq });
        Assert.InRange(GameScreen.LastUpdateTime, before, Utility.GetUnixTimeMillis());

        // Lines are split at spaces only; a 90-character word is never broken, even when it stands
        // alone on a line.
        screen.SetFilteredText(new string('x', 90));
        Assert.Equal(new[] { new string('x', 90) }, screen.filteredLines);
        screen.SetFilteredText("word " + new string('y', 90));
        Assert.Equal(new[] { "word", new string('y', 90) }, screen.filteredLines);

        GameScreen.ShowAvatarMessage("hello");
        // The avatar message shows avatar 1139 with its button at 125, 205; performing the button
        // closes the dialog.
        Assert.Equal(new object[] { "hello", 1139, 125, 205 }, new object[] { MessageDialog.current.text, MessageDialog.current.npc.avatar, MessageDialog.current.cmdMsg1.x, MessageDialog.current.cmdMsg1.y });
        MessageDialog.current.cmdMsg1.Perform(null);
        Assert.Null(MessageDialog.current);

        GameScreen.IsCenterLocked = true;
        ChatBox.GetInstance().center = new ButtonInfo("c", 0);
        // Flush unlocks the center and clears the chat box's center button.
        screen.Flush();
        Assert.False(GameScreen.IsCenterLocked);
        Assert.Null(ChatBox.GetInstance().center);

        // PlaySound sets Assets.sound to 10, and ResetScreen sets fy.bc to -1.
        GameScreen.PlaySound();
        Assert.Equal(10, Assets.sound);
        fy.bc = 7;
        GameScreen.ResetScreen();
        Assert.Equal(-1, fy.bc);
    }
}

static class Bytes
{
    public static byte[] AsBytes(this sbyte[] values)
    {
        // The runtime accepts this cast through Array, so the same sbyte array is read as bytes
        // with each bit pattern unchanged and no copy made.
        return (byte[])(Array)values;
    }
}
