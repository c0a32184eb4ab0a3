/*
 * Runs the in-game screen: it decides when input is blocked, lays out popups and dialogs, draws
 * the name tag and an on-screen game pad, scrolls a chat ticker, parses the zone list, and turns
 * button action codes into network requests. PositionPopup writes the static popup rectangle, and
 * ShowDialog, ShowDialogWithCode and DrawNameTag read it, so it must run before text is wrapped or
 * the tag is drawn. Each OnUpdate saves the previous pressed key, clears it, lets UpdateGamePad
 * set it again, then advances the ticker; DrawGamePad reads both key values. Chat text goes into
 * ChatLog through ShowChatMessage, is scrolled and removed by UpdateFireworks, and only its first
 * entry is painted by DrawChatLog. Buttons built here carry action codes that come back through
 * OnButtonClicked.
 */
using System;
using UnityEngine;

public partial class GameScreen : ViewBase, IMessenger
{
    /// <summary>
    /// Returns true as soon as any one of the listed screen flags is set, and falls back to IsReady
    /// only when every flag is clear. For example, with all flags false and IsReady false, input is
    /// not blocked.
    /// </summary>
    public bool ShouldBlockInput()
    {
        if (!IsMenuVisible && !IsFollowingTarget && !IsZoneMode && !IsChatLocked && !IsBattleActive && !IsRaidActive && !IsEventActive && !IsGuildOpen && !IsRankingOpen
                && !IsPartyOpen && !IsSkillOpen && !IsItemOpen && !IsQuestOpen && !IsFriendOpen && !IsMailListOpen && !IsTutorialOpen && !IsRewardOpen && !IsTimerActive
                && !IsScoreOpen && !IsAlertOpen && !IsBannerOpen && !IsHelpOpen && !IsSettingsOpen && !IsLoading && !IsConnecting && !IsReconnecting && !IsPendingClose)
            return IsReady;
        return true;
    }

    /// <summary>
    /// Centres a popup of the requested size on DefaultX/DefaultY, then nudges and clamps it.
    /// Integer division sets the offsets: for 175×200 on a normal screen, PopupX = DefaultX - 87
    /// and PopupY = DefaultY - 100.
    /// </summary>
    public static void PositionPopup(int width, int height)
    {
        // A screen exactly 128 wide, or at most 208 tall, ignores the requested size and always
        // gets a 126×160 popup.
        if (global::GameState.ScreenWidth == 128 || global::GameState.ScreenHeight <= 208)
        {
            width = 126;
            height = 160;
        }
        // ViewMode is reset here, and DrawNameTag uses it to decide whether to draw the arrows and
        // which border colour to use.
        ViewMode = 0;
        PopupWidth = width;
        PopupHeight = height;
        PopupX = DefaultX - width / 2;
        PopupY = DefaultY - height / 2;
        // These adjustments apply only when GameState.blj is set and none of the listed state
        // flags is set.
        if (global::GameState.blj && !IsPopupActive && !IsDialogOpen && !IsSoundMuted && !IsDragging && !IsTradeOpen && !IsShopOpen && !IsMailOpen && !IsPaused && !IsCenterLocked)
        {
            if (global::GameState.ScreenHeight <= 240)
            {
                // On screens up to 240 pixels tall, the popup moves up by 10 pixels.
                PopupY -= 10;
            }
            // On this screen, when bll is clear, the popup takes a fixed width of 310 and is
            // centred on the screen width rather than on DefaultX.
            if (global::GameState.blj && !global::GameState.bll && global::GameState.CurrentScreen is GameScreen)
            {
                PopupWidth = 310;
                PopupX = ScreenWidth / 2 - PopupWidth / 2;
                // While a countdown is running in follow mode (see StartCountdown), the requested
                // width and the default centring are restored, which undoes the 310 override.
                if (IsFollowingTarget && CountdownTicks > 0)
                {
                    PopupWidth = width;
                    PopupX = DefaultX - width / 2;
                }
            }
        }
        // The clamps run in order: the top edge is first kept at -10 or below, then tightened by
        // screen height. For example, Y = -25 on a 480-high screen becomes -10 and then 0; on a
        // screen exactly 208 high, any Y below 10 becomes 10.
        if (PopupY < -10)
        {
            PopupY = -10;
        }
        if (global::GameState.ScreenHeight > 208 && PopupY < 0) PopupY = 0;
        if (global::GameState.ScreenHeight == 208)
        {
            if (PopupY < 10)
                PopupY = 10;
        }
    }

    public static void ResetScreen()
    {
        // Only delegates to fy.j and changes no state of this class.
        global::fy.j();
    }

    /// <summary>
    /// Draws a rounded box that spans from 12 pixels left of the text to 10 pixels right of it,
    /// with the text centred on the screen. For example, on a 320-wide screen with a 60-pixel name,
    /// the box sits at x 118 and is 82 wide, with PopupY + 4 as its top.
    /// </summary>
    public void DrawNameTag(Canvas g, string name, bool showArrows)
    {
        int centerX = ScreenWidth / 2;
        // FrameCount % 8 gives 2 for frames 0–3 and 0 for frames 4–7. The arrows therefore step 2
        // pixels outward for four frames and back for four, which makes them pulse.
        var extraValue = (global::GameState.FrameCount % 8 > 3) ? 0 : 2;
        g.SetColor(global::da.akv);
        g.FillRoundRect(centerX - global::Drawing.ap.GetWidth(name) / 2 - 12, PopupY + 4, global::Drawing.ap.GetWidth(name) + 22, 24, 6, 6);
        // The arrows need showArrows and also either ViewMode 0 or GameState.blj. They sit 15
        // pixels plus the pulse offset beyond each side of the text.
        if ((ViewMode == 0 || global::GameState.blj) && showArrows)
        {
            global::SmallImage.Draw(g, 989, centerX - global::Drawing.ap.GetWidth(name) / 2 - 15 - 7 - extraValue, PopupY + 16, 2, global::fw.g);
            global::SmallImage.Draw(g, 989, centerX + global::Drawing.ap.GetWidth(name) / 2 + 15 + 5 + extraValue, PopupY + 16, 0, global::fw.g);
        }
        // The border is drawn after the fill so it overlays the filled edge, and its colour
        // depends on ViewMode.
        g.SetColor((ViewMode == 0) ? global::da.akx : global::da.akw);
        g.DrawRoundRect(centerX - global::Drawing.ap.GetWidth(name) / 2 - 12, PopupY + 4, global::Drawing.ap.GetWidth(name) + 22, 24, 6, 6);
        global::Drawing.ap.DrawString(g, name, centerX, PopupY + 9, 2);
    }

    /// <summary>
    /// Returns -1 when the player has no taskMaint. Otherwise taskMaint.index is used directly as a
    /// TaskIds index, so it must be within range or an IndexOutOfRangeException is thrown.
    /// </summary>
    public static int GetCurrentTaskId()
    {
        TaskInfo taskMaint = global::CharacterInfo.Me().taskMaint;
        if (taskMaint == null)
        {
            return -1;
        }
        else
        {
            return TaskIds[global::CharacterInfo.Me().taskMaint.index];
        }
    }

    /// <summary>
    /// Returns -1 without a task, and 0 when the index is past the end of TaskTypes. For example,
    /// with a length of 5, index 5 gives 0 and index 4 gives TaskTypes[4].
    /// </summary>
    public static sbyte GetCurrentTaskType()
    {
        TaskInfo taskMaint = global::CharacterInfo.Me().taskMaint;
        if (taskMaint == null)
        {
            return -1;
        }
        if (global::CharacterInfo.Me().taskMaint.index > TaskTypes.Length - 1)
        {
            return 0;
        }
        return (sbyte)TaskTypes[global::CharacterInfo.Me().taskMaint.index];
    }

    /// <summary>
    /// The key is saved to LastPressedKey before PressedKey is cleared, so DrawGamePad can still
    /// show a button pressed in the previous frame. UpdateGamePad may then set PressedKey to 5 or
    /// 13 again, and InputDialog.Dismiss is called on every update.
    /// </summary>
    public void OnUpdate()
    {
        global::ViewBase.LastPressedKey = global::ViewBase.PressedKey;
        global::ViewBase.PressedKey = 0;
        this.UpdateGamePad();
        this.UpdateFireworks();
        global::InputDialog.Dismiss();
    }

    /// <summary>
    /// Sends a chat line. A target equal to eg.id sends a private message to TargetInfo.playerID;
    /// any other target broadcasts the line to all.
    /// </summary>
    public void Report(string text, string target)
    {
        global::Tools.Log(global::StringTable.a("\0", 58873));
        // The chat box is hidden unless the centre is locked, but it is always hidden while
        // GameState.blj is set.
        if (!IsCenterLocked || global::GameState.blj)
        {
            global::ChatBox.GetInstance().isShow = false;
        }
        if (target.Equals(global::eg.id))
        {
            // A private message addressed to the player's own character is dropped without
            // sending.
            if (TargetInfo.playerID == global::CharacterInfo.Me().charID)
            {
                return;
            }
            global::NetworkClient.GetInstance().ChatToPlayer(text, TargetInfo.playerID);
        }
        else
        {
            // Only the broadcast path rejects an empty string; the private path sends text as
            // given.
            if (text.Equals(string.Empty))
            {
                return;
            }
            global::NetworkClient.GetInstance().ChatToAll(text);
        }
    }

    /// <summary>
    /// Clears the centre lock and the chat box's centre together; when the lock is not set, nothing
    /// changes.
    /// </summary>
    public void Flush()
    {
        if (IsCenterLocked)
        {
            IsCenterLocked = false;
            global::ChatBox.GetInstance().center = null;
        }
    }

    /// <summary>
    /// Opens a two-button dialog with key input locked and scrolling reset. PositionPopup must run
    /// before SplitToWidth because the wrap width comes from PopupWidth - 30: 145 pixels normally,
    /// or 96 on small screens where the width is forced to 126.
    /// </summary>
    public void ShowDialog(string leftCaption, string rightCaption, string data, string title, string text)
    {
        IsOpen = true;
        isLockKey = true;
        ScrollIndex = 0;
        PositionPopup(175, 200);
        textsTitle = title;
        texts = global::Drawing.af.SplitToWidth(text, PopupWidth - 30);
        center = null;
        // The left button carries data as its payload, and center is cleared so only the left and
        // right buttons remain.
        left = new ButtonInfo(leftCaption, 11068, data);
        right = new ButtonInfo(rightCaption, 11069);
    }

    /// <summary>
    /// Same layout as ShowDialog, but the left button's payload is a two-entry list: the code as a
    /// string, followed by data.
    /// </summary>
    public void ShowDialogWithCode(string leftCaption, string rightCaption, short code, string data, string title, string text)
    {
        IsOpen = true;
        isLockKey = true;
        ScrollIndex = 0;
        PositionPopup(175, 200);
        textsTitle = title;
        texts = global::Drawing.af.SplitToWidth(text, PopupWidth - 30);
        center = null;
        ObjectList values = new ObjectList();
        // Concatenating with an empty string turns the short into its decimal text, so 42 becomes
        // "42".
        values.Add(string.Concat(string.Empty, code));
        values.Add(data);
        left = new ButtonInfo(leftCaption, 11074, values);
        right = new ButtonInfo(rightCaption, 11075);
    }

    /// <summary>
    /// Rebuilds and shows the zone list; action codes 110001 and 110381 do the same.
    /// </summary>
    public void RefreshZoneView()
    {
        global::GameState.Panel.SetZoneList();
        global::GameState.Panel.Show();
    }

    /// <summary>
    /// Reads the zone table: an sbyte count, then for each zone four sbytes (id, points, current
    /// players, max players) and a flag sbyte. A flag of 1 is followed by name, int, name, int for
    /// the two ranked entries.
    /// </summary>
    public void LoadZones(ZoneDataReader message)
    {
        // The waiting sign is hidden only if the zone panel is already showing; the same check
        // below refreshes that panel.
        if (global::GameState.Panel.isShowZone)
        {
            global::WaitingSign.Hide();
        }
        try
        {
            // Every array is reallocated to the new count on each call, so earlier zone data is
            // discarded. A count of 2, for example, gives arrays of length 2.
            zones = new int[message.GetReader().ReadSByte()];
            Points = new int[zones.Length];
            numPlayer = new int[zones.Length];
            maxPlayer = new int[zones.Length];
            rank1 = new int[zones.Length];
            rankName1 = new string[zones.Length];
            rank2 = new int[zones.Length];
            rankName2 = new string[zones.Length];
            int i = 0;
            while (i < zones.Length)
            {
                zones[i] = message.GetReader().ReadSByte();
                Points[i] = message.GetReader().ReadSByte();
                numPlayer[i] = message.GetReader().ReadSByte();
                maxPlayer[i] = message.GetReader().ReadSByte();
                // Zones whose flag is not 1 keep a null rank name and a rank of 0.
                if (message.GetReader().ReadSByte() == 1)
                {
                    rankName1[i] = message.GetReader().ReadString();
                    rank1[i] = message.GetReader().ReadInt32();
                    rankName2[i] = message.GetReader().ReadString();
                    rank2[i] = message.GetReader().ReadInt32();
                }
                i++;
            }
        }
        catch (Exception ex)
        {
            // A read failure is only logged, so the arrays can be left partly filled; the panel is
            // still refreshed from whatever was read.
            global::Logger.Error(global::StringTable.a("\0", 60969) + ex.ToString());
        }
        if (global::GameState.Panel.isShowZone)
        {
            global::GameState.Panel.RefillZones();
            global::GameState.Panel.Show();
        }
    }

    /// <summary>
    /// IsFollowingTarget and CountdownTicks are set before PositionPopup, so the countdown branch
    /// there keeps the requested 175 width instead of the 310 override.
    /// </summary>
    public void StartCountdown()
    {
        CountdownTicks = 3;
        IsFollowingTarget = true;
        PositionPopup(175, 200);
    }

    /// <summary>
    /// Offers three choices labelled eg.dg[1] to eg.dg[3]. Their codes return through
    /// OnButtonClicked: 110381 reopens the zone list, 110382 calls cb and 110383 calls cc.
    /// </summary>
    void ShowZoneOptions()
    {
        ObjectList options = new ObjectList();
        options.Add(new ButtonInfo(global::eg.dg[1], 110381));
        options.Add(new ButtonInfo(global::eg.dg[2], 110382));
        options.Add(new ButtonInfo(global::eg.dg[3], 110383));
        global::GameState.Menu.Show(options, 3);
    }

    /// <summary>
    /// Any existing yes/no popup is replaced. Action 2009 and the accept actions set popUpYesNo
    /// back to null.
    /// </summary>
    public void ShowPopup(string text, ButtonInfo left, ButtonInfo right)
    {
        popUpYesNo = new PopupDialog();
        popUpYesNo.Set(text, left, right);
    }

    /// <summary>
    /// Does nothing when the character is not found. Type 3 binds the accept button to action 2000
    /// and type 4 to action 2005; any other type shows no popup. The second button always uses
    /// 2009, which only closes the popup.
    /// </summary>
    public void ShowPlayerPopup(int charId, int b, string text, sbyte type)
    {
        CharacterInfo character = this.FindPlayer(charId);
        if (character == null)
        {
            return;
        }
        if (type == 3)
        {
            this.ShowPopup(text, new ButtonInfo(global::eg.ej, 2000, character), new ButtonInfo(global::eg.du, 2009, character));
        }
        if (type == 4)
        {
            this.ShowPopup(text, new ButtonInfo(global::eg.ej, 2005, character), new ButtonInfo(global::eg.du, 2009, character));
        }
    }

    /// <summary>
    /// The accept button sends action 11114 and the decline button sends 2009; an unknown charId
    /// shows nothing.
    /// </summary>
    public void ShowCharacterMenu(int charId)
    {
        CharacterInfo character = this.FindPlayer(charId);
        if (character != null)
        {
            this.ShowPopup(character.cName + global::eg.mf, new ButtonInfo(global::eg.ee, 11114, character), new ButtonInfo(global::eg.ef, 2009, character));
        }
    }

    /// <summary>
    /// With an empty FlagList, the flag is sent through ee(2, flag) and no character is changed.
    /// Otherwise the player's own character or another found player gets the flag, and its image is
    /// taken from FlagList.
    /// </summary>
    public void ApplyFlag(int charId, sbyte flag)
    {
        if (FlagList.Count() == 0)
        {
            global::NetworkClient.GetInstance().ee(2, flag);
            global::Tools.Log(global::StringTable.a("\0", 63058));
            return;
        }
        if (charId == global::CharacterInfo.Me().charID)
        {
            global::Tools.Log(global::StringTable.a("\0", 59187));
            // If SetFlag refuses the flag for the player's own character, the request is sent
            // through ee(2, flag) and the image is not changed.
            if (!global::CharacterInfo.Me().SetFlag(flag))
            {
                global::Tools.Log(global::StringTable.a("\0", 63728));
                global::NetworkClient.GetInstance().ee(2, flag);
                return;
            }
            global::Tools.Log(global::StringTable.a("\0", 60256));
            // The loop scans every entry and does not stop at the first match, so the last
            // matching cflag sets the image. With no match, flagImage keeps its old value.
            for (int i = 0; i < FlagList.Count(); i++)
            {
                FlagInfo flagInfo = (FlagInfo)FlagList.ElementAt(i);
                if (flagInfo != null && flagInfo.cflag == flag)
                {
                    global::Tools.Log(global::StringTable.a("\0", 63667));
                    global::CharacterInfo.Me().flagImage = flagInfo.IDimageFlag;
                }
            }
            return;
        }
        else
        {
            global::Tools.Log(global::StringTable.a("\0", 63015));
            // A charId not found by FindPlayer leaves everything unchanged and sends nothing.
            if (this.FindPlayer(charId) != null)
            {
                if (this.FindPlayer(charId).SetFlag(flag))
                {
                    global::Tools.Log(global::StringTable.a("\0", 60256));
                    for (int i = 0; i < FlagList.Count(); i++)
                    {
                        FlagInfo flagInfo = (FlagInfo)FlagList.ElementAt(i);
                        if (flagInfo != null && flagInfo.cflag == flag)
                        {
                            global::Tools.Log(global::StringTable.a("\0", 63667));
                            this.FindPlayer(charId).flagImage = flagInfo.IDimageFlag;
                        }
                    }
                    return;
                }
                else
                {
                    if (!this.FindPlayer(charId).SetFlag(flag))
                    {
                        global::Tools.Log(global::StringTable.a("\0", 63728));
                        global::NetworkClient.GetInstance().ee(2, flag);
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles the action codes built into ButtonInfo objects, and obj is that button's payload.
    /// Codes missed by the outer switch go through two more switches in its default branch; codes
    /// matched nowhere are only logged.
    /// </summary>
    public void OnButtonClicked(int action, object obj)
    {
        global::Logger.Info(global::StringTable.a("\0", 63604) + action);
        switch (action)
        {
            case 2000:
            {
                // The yes/no popup is cleared first. When the payload is null, -1 is sent as the
                // character id.
                this.popUpYesNo = null;
                global::GameState.CloseDialog();
                CharacterInfo character = (CharacterInfo)obj;
                if (character == null)
                {
                    global::NetworkClient.GetInstance().cq(1, 3, -1);
                    return;
                }
                global::NetworkClient.GetInstance().cq(1, 3, character.charID);
                global::NetworkClient.GetInstance().au();
                return;
            }
            case 2001:
            {
                global::GameState.CloseDialog();
                return;
            }
            case 2003:
            {
                global::GameState.CloseDialog();
                global::WaitingSign.Show();
                // Codes 2003, 2004, 2006 and 110391 read charFocus.charID without a null check, so
                // they require a focused character.
                global::NetworkClient.GetInstance().cq(0, 3, global::CharacterInfo.Me().charFocus.charID);
                return;
            }
            case 2004:
            {
                global::GameState.CloseDialog();
                global::NetworkClient.GetInstance().cq(0, 4, global::CharacterInfo.Me().charFocus.charID);
                return;
            }
            case 2005:
            {
                global::GameState.CloseDialog();
                this.popUpYesNo = null;
                CharacterInfo character = (CharacterInfo)obj;
                if (character == null)
                {
                    global::NetworkClient.GetInstance().cq(1, 4, -1);
                    return;
                }
                global::NetworkClient.GetInstance().cq(1, 4, character.charID);
                return;
            }
            case 2006:
            {
                global::GameState.CloseDialog();
                global::NetworkClient.GetInstance().cq(2, 4, global::CharacterInfo.Me().charFocus.charID);
                return;
            }
            case 2007:
            {
                global::GameState.CloseDialog();
                global::gc.h.b();
                return;
            }
            case 2009:
            {
                this.popUpYesNo = null;
                return;
            }
            case 11111:
            {
                if (global::CharacterInfo.Me().charFocus == null)
                {
                    return;
                }
                global::WaitingSign.Show();
                // The player menu is filled only when it is empty, so an existing menu is reused
                // before the panel is shown and both requests are sent.
                if (global::GameState.Panel.vPlayerMenu.Count() <= 0)
                {
                    this.FillPlayerMenu(global::CharacterInfo.Me().charFocus);
                }
                global::GameState.Panel.SetPlayer(global::CharacterInfo.Me().charFocus);
                global::GameState.Panel.Show();
                global::NetworkClient.GetInstance().q(global::CharacterInfo.Me().charFocus.charID);
                global::NetworkClient.GetInstance().ep(global::CharacterInfo.Me().charFocus.charID);
                return;
            }
            case 11112:
            {
                CharacterInfo character = (CharacterInfo)obj;
                // The payload is read without a null check, so this code requires a non-null
                // CharacterInfo.
                global::NetworkClient.GetInstance().o(1, character.charID);
                return;
            }
            case 11113:
            {
                CharacterInfo character = (CharacterInfo)obj;
                if (character != null)
                {
                    global::NetworkClient.GetInstance().h(0, character.charID, -1, -1);
                    return;
                }
                return;
            }
            case 11114:
            {
                this.popUpYesNo = null;
                global::GameState.CloseDialog();
                CharacterInfo character = (CharacterInfo)obj;
                if (character == null)
                {
                    return;
                }
                global::NetworkClient.GetInstance().h(1, character.charID, -1, -1);
                return;
            }
            case 11115:
            {
                if (global::CharacterInfo.Me().charFocus == null)
                {
                    return;
                }
                global::WaitingSign.Show();
                global::NetworkClient.GetInstance().eq(global::CharacterInfo.Me().charFocus.charID, (short)global::CharacterInfo.Me().charFocus.menuSelect);
                return;
            }
            // The payload is an object array holding an ItemSlot and a slot index as text. Every
            // slot equal to the item is cleared first, so the item ends up in exactly one slot.
            // For example, if the item is in slot 2 and the index is "5", slot 2 becomes null and
            // slot 5 holds it; text that is not numeric makes int.Parse throw.
            case 11120:
            {
                object[] args = (object[])obj;
                ItemSlot item = (ItemSlot)args[0];
                int index = int.Parse((string)args[1]);
                for (int i = 0; i < EquipItems.Length; i++)
                {
                    if (EquipItems[i] == item)
                    {
                        EquipItems[i] = null;
                    }
                }
                EquipItems[index] = item;
                this.OnEquipMoved();
                return;
            }
            // The same move as 11120, applied to the bag array and followed by OnBagMoved.
            case 11121:
            {
                object[] args = (object[])obj;
                ItemSlot item = (ItemSlot)args[0];
                int index = int.Parse((string)args[1]);
                for (int j = 0; j < BagItems.Length; j++)
                {
                    if (BagItems[j] == item)
                    {
                        BagItems[j] = null;
                    }
                }
                BagItems[index] = item;
                this.OnBagMoved();
                return;
            }
            case 12000:
            {
                global::NetworkClient.GetInstance().ad(1, -1, null);
                return;
            }
            case 12001:
            {
                global::GameState.CloseDialog();
                return;
            }
            case 12002:
            {
                // Codes 12002 and 12003 differ only in the first argument sent with the clan id
                // and code (1 or 2), and both clear the popup.
                global::GameState.CloseDialog();
                ClanInfo clan = (ClanInfo)obj;
                global::NetworkClient.GetInstance().ac(1, -1, clan.clanID, clan.code);
                this.popUpYesNo = null;
                return;
            }
            case 12003:
            {
                ClanInfo clan = (ClanInfo)obj;
                global::GameState.CloseDialog();
                global::NetworkClient.GetInstance().ac(2, -1, clan.clanID, clan.code);
                this.popUpYesNo = null;
                return;
            }
            case 12004:
            {
                ItemSlot item = (ItemSlot)obj;
                // The item is used with true here, while 11059 passes false.
                this.UseItem(item, true);
                global::CharacterInfo.Me().ac();
                return;
            }
            default:
            {
                // Reached only for codes the outer switch does not match.
                switch (action)
                {
                    case 11000:
                    {
                        this.RefreshZoneView();
                        return;
                    }
                    case 11001:
                    {
                        global::CharacterInfo.Me().DoAction();
                        return;
                    }
                    case 11002:
                    {
                        global::GameState.Panel.en();
                        return;
                    }
                    default:
                    {
                        switch (action)
                        {
                            case 1:
                            {
                                global::GameState.CloseDialog();
                                return;
                            }
                            case 2:
                            {
                                global::GameState.Menu.showMenu = false;
                                return;
                            }
                            case 11057:
                            {
                                // Both az lists are cleared before the NPC is handled.
                                global::az.r.Clear();
                                global::az.p.Clear();
                                NpcInfo npc = (NpcInfo)obj;
                                // An NPC with no item id sends its template id along with the
                                // selected menu row. With an item id, only menu row 0 sends a
                                // request; every other row does nothing.
                                if (npc.idItem == 0)
                                {
                                    global::NetworkClient.GetInstance().bj((short)npc.template.npcTemplateId, (sbyte)global::GameState.Menu.menuSelectedItem);
                                    return;
                                }
                                if (global::GameState.Menu.menuSelectedItem == 0)
                                {
                                    global::NetworkClient.GetInstance().bz(npc.idItem);
                                    return;
                                }
                                return;
                            }
                            case 11059:
                            {
                                // Uses the equipment slot at SelectedEquipIndex, then clears the
                                // centre button.
                                ItemSlot item = EquipItems[this.SelectedEquipIndex];
                                this.UseItem(item, false);
                                this.center = null;
                                return;
                            }
                            case 110381:
                            case 110001:
                            {
                                global::GameState.Panel.SetZoneList();
                                global::GameState.Panel.Show();
                                return;
                            }
                            case 110004:
                            {
                                global::GameState.Menu.showMenu = false;
                                return;
                            }
                            case 110382:
                            {
                                global::NetworkClient.GetInstance().cb();
                                return;
                            }
                            case 110383:
                            {
                                global::NetworkClient.GetInstance().cc();
                                return;
                            }
                            case 8002:
                            {
                                // After bo, held keys and pointer state are cleared, so the press
                                // that triggered this code is not handled again.
                                this.bo(false, true);
                                global::GameState.ClearKeys();
                                global::GameState.ClearPointer();
                                return;
                            }
                            case 11038:
                            {
                                this.ShowZoneOptions();
                                return;
                            }
                            case 11067:
                            {
                                // The request is sent, and the waiting sign shown, only when
                                // SelectedItemId differs from fy.bc. Otherwise a message is shown
                                // in the inventory panel.
                                if (global::fy.bc != SelectedItemId)
                                {
                                    global::NetworkClient.GetInstance().@as(SelectedItemId, this.indexItemUse);
                                    global::WaitingSign.Show();
                                    return;
                                }
                                InventoryPanel.ShowMessage(global::eg.de, 0);
                                return;
                            }
                            case 110391:
                            {
                                global::NetworkClient.GetInstance().ac(0, global::CharacterInfo.Me().charFocus.charID, -1, -1);
                                return;
                            }
                            case 888351:
                            {
                                global::NetworkClient.GetInstance().eg(5);
                                global::GameState.CloseDialog();
                                return;
                            }
                        }
                        break;
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    /// In mode 0 there is no pad and nothing is set. Otherwise both buttons sit 45 pixels in from
    /// the right edge, with the action button 45 pixels above the key button. On a 320×240 screen,
    /// for example, the key button is at (275, 195) and the action button at (275, 150).
    /// </summary>
    static void InitGamePadLayout()
    {
        if (GamePadMode == 0)
        {
            return;
        }
        int buttonX = global::GameState.ScreenWidth - 45;
        KeyButtonX = buttonX;
        KeyButtonY = global::GameState.ScreenHeight - 45;
        ActionButtonX = buttonX;
        ActionButtonY = KeyButtonY - 45;
        // A large pad also sets the zone width and the layout offset. A medium pad sets only
        // ButtonLeft, and other pads leave all three unchanged.
        if (GamePad.isLargeGamePad)
        {
            ZoneWidth = GamePad.wZone - 20;
            LayoutOffset = 35;
            ButtonLeft = KeyButtonX - 45;
        }
        else
        {
            if (GamePad.isMediumGamePad)
            {
                ButtonLeft = KeyButtonX - 45;
            }
        }
    }

    /// <summary>
    /// Skipped when the pad is off or statusMe is 14. The key button uses a 40×40 hit box and the
    /// action button a 34×34 box, and GamePad.Update runs between the two checks.
    /// </summary>
    private void UpdateGamePad()
    {
        if (GamePadMode == 0)
        {
            return;
        }
        if (global::CharacterInfo.Me().statusMe == 14)
        {
            return;
        }
        if (global::GameState.IsPointerHeldIn(KeyButtonX, KeyButtonY, 40, 40))
        {
            global::ViewBase.PressedKey = 5;
            if (global::GameState.IsPointerReleased)
            {
                // The key index depends on Main.abi (25 when set, 5 when not). The pointer flags
                // are then cleared, so one release fires only one key press.
                global::GameState.KeyPressed[(!Main.abi) ? 5 : 25] = true;
                global::GameState.IsPointerDown = (global::GameState.ef = (global::GameState.IsPointerReleased = false));
            }
        }
        GamePad.Update();
        if (!global::GameState.IsPointerHeldIn(ActionButtonX, ActionButtonY, 34, 34))
        {
            return;
        }
        global::ViewBase.PressedKey = 13;
        global::GameState.ef = false;
        this.isPointerDowning = false;
        // The action fires only when the pointer is both down and released, and the flags are
        // reset afterwards so it does not fire again on the next frame.
        if (global::GameState.IsPointerDown && global::GameState.IsPointerReleased)
        {
            global::CharacterInfo.Me().DoAction();
            global::GameState.IsPointerDown = (global::GameState.ef = (global::GameState.IsPointerReleased = false));
        }
    }

    /// <summary>
    /// Each image is centred 20 pixels in from its button's origin, at the middle of the 40-pixel
    /// hit box. The key button shows its pressed image when key 5 was pressed in this frame or the
    /// last one.
    /// </summary>
    private void DrawGamePad(Canvas g)
    {
        if (GamePadMode == 0)
        {
            return;
        }
        if (global::CharacterInfo.Me().statusMe == 14)
        {
            return;
        }
        g.DrawImage((global::ViewBase.PressedKey != 5 && global::ViewBase.LastPressedKey != 5) ? ActiveImage : InactiveImage, KeyButtonX + 20, KeyButtonY + 20, global::Canvas.HCenter | global::Canvas.VCenter);
        GamePad.Draw(g);
        g.DrawImage((global::ViewBase.PressedKey != 13) ? BaseImage : AltImage, ActionButtonX + 20, ActionButtonY + 20, global::Canvas.HCenter | global::Canvas.VCenter);
    }

    /// <summary>
    /// Allocates one slot per character of the word: its character code, a random value, a move
    /// step of 1 and no delay. Both timestamps are set to the same current time, so elapsed time
    /// starts at zero.
    /// </summary>
    public void InitWordMoves(string word, string b)
    {
        this.winnumber = new int[word.Length];
        this.randomNumber = new int[word.Length];
        this.tMove = new int[word.Length];
        this.moveCount = new int[word.Length];
        this.delayMove = new int[word.Length];
        for (int i = 0; i < word.Length; i++)
        {
            this.winnumber[i] = (short)word[i];
            this.randomNumber[i] = global::Tools.Random(0, 11);
            this.tMove[i] = 1;
            this.delayMove[i] = 0;
        }
        this.or = 100;
        this.moveIndex = 0;
        this.oq = b;
        GameScreen.LastUpdateTime = (GameScreen.PreviousUpdateTime = global::Utility.GetUnixTimeMillis());
    }

    /// <summary>
    /// Measuring and placing the text at the right edge happens only when nothing is scrolling yet;
    /// later messages just queue up behind it.
    /// </summary>
    public void ShowChatMessage(string text)
    {
        if (!this.isChatScrolling)
        {
            this.chatWidth = global::Drawing.adv.GetWidth(text);
            this.chatX = global::GameState.ScreenWidth;
            this.isChatScrolling = true;
        }
        // Text that starts with the marker loses its first character and turns on isFireWorks;
        // UpdateFireworks turns it off when the log empties.
        if (text.StartsWith(global::StringTable.a("\0", 58092), StringComparison.Ordinal))
        {
            text = text.Substring(1);
            this.isFireWorks = true;
        }
        ChatLog.Add(text);
    }

    /// <summary>
    /// Also resets the scroll position, so the next ShowChatMessage starts from the right edge
    /// again.
    /// </summary>
    public void ClearChat()
    {
        ChatLog.Clear();
        this.chatX = global::GameState.ScreenWidth;
        this.isChatScrolling = false;
    }

    /// <summary>
    /// Draws nothing when the log is empty or bubbles are disabled. Otherwise it clips to a
    /// 15-pixel strip starting 13 pixels above the bottom and paints only the first entry at chatX.
    /// </summary>
    public void DrawChatLog(Canvas g)
    {
        if (ChatLog.Count() == 0)
        {
            return;
        }
        if (!GameScreen.IsBubbleEnabled)
        {
            return;
        }
        g.SetClip(0, global::GameState.ScreenHeight - 13, global::GameState.ScreenWidth, 15);
        g.FillRect(0, global::GameState.ScreenHeight - 13, global::GameState.ScreenWidth, 15, 0, 90);
        string text = (string)ChatLog.ElementAt(0);
        global::Drawing.adu.l(g, text, this.chatX, global::GameState.ScreenHeight - 13, 0, global::Drawing.aa);
    }

    /// <summary>
    /// Moves the ticker 2 pixels per update until the text has fully left on the left. For example,
    /// 100-pixel text on a 320-wide screen starts at 320 and leaves after 211 updates, once chatX
    /// drops below -100.
    /// </summary>
    public void UpdateFireworks()
    {
        if (this.isChatScrolling)
        {
            this.chatX -= 2;
            if (this.chatX < -this.chatWidth)
            {
                this.chatX = global::GameState.ScreenWidth;
                // The finished entry is removed and the next one is measured and restarted from
                // the right edge; an empty log stops scrolling and clears isFireWorks.
                ChatLog.RemoveAt(0);
                if (ChatLog.Count() == 0)
                {
                    this.isFireWorks = false;
                    this.isChatScrolling = false;
                    return;
                }
                this.chatWidth = global::Drawing.adt.GetWidth((string)ChatLog.ElementAt(0));
            }
        }
    }

    /// <summary>
    /// The stored text and its split lines are replaced together, so the lines always match
    /// filteredText.
    /// </summary>
    public void SetFilteredText(string text)
    {
        filteredText = text;
        filteredLines = global::Drawing.af.q(filteredText, 500);
    }

    public static void PlaySound()
    {
        global::Assets.PlaySound(global::Assets.ahx, 10, false);
    }

    /// <summary>
    /// Any open dialog is closed first. A placeholder NPC with id -1 gives the message an avatar,
    /// and its single button is placed 35 pixels above the bottom and 35 pixels left of centre.
    /// </summary>
    public static void ShowAvatarMessage(string text)
    {
        global::GameState.CloseDialog();
        NpcInfo npc = new NpcInfo(-1, 0, 0, 0, 0, 0);
        npc.avatar = 1139;
        global::MessageDialog.Show(text, 100000, npc);
        global::MessageDialog.current.cmdMsg1 = new ButtonInfo(global::eg.du, global::MessageDialog.current, 1001, null);
        global::MessageDialog.current.cmdMsg1.x = global::GameState.ScreenWidth / 2 - 35;
        global::MessageDialog.current.cmdMsg1.y = global::GameState.ScreenHeight - 35;
    }
}
