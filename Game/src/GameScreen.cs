using System;
using UnityEngine;

public partial class GameScreen : ViewBase, IMessenger
{
    public bool ShouldBlockInput()
    {
        if (!IsMenuVisible && !IsFollowingTarget && !IsZoneMode && !IsChatLocked && !IsBattleActive && !IsRaidActive && !IsEventActive && !IsGuildOpen && !IsRankingOpen
                && !IsPartyOpen && !IsSkillOpen && !IsItemOpen && !IsQuestOpen && !IsFriendOpen && !IsMailListOpen && !IsTutorialOpen && !IsRewardOpen && !IsTimerActive
                && !IsScoreOpen && !IsAlertOpen && !IsBannerOpen && !IsHelpOpen && !IsSettingsOpen && !IsLoading && !IsConnecting && !IsReconnecting && !IsPendingClose)
            return IsReady;
        return true;
    }

    public static void PositionPopup(int a, int b)
    {
        if (global::GameState.ScreenWidth == 128 || global::GameState.ScreenHeight <= 208)
        {
            a = 126;
            b = 160;
        }
        ViewMode = 0;
        PopupWidth = a;
        PopupHeight = b;
        PopupX = DefaultX - a / 2;
        PopupY = DefaultY - b / 2;
        if (global::GameState.blj && !IsPopupActive && !IsDialogOpen && !IsSoundMuted && !IsDragging && !IsTradeOpen && !IsShopOpen && !IsMailOpen && !IsPaused && !IsCenterLocked)
        {
            if (global::GameState.ScreenHeight <= 240)
            {
                PopupY -= 10;
            }
            if (global::GameState.blj && !global::GameState.bll && global::GameState.CurrentScreen is GameScreen)
            {
                PopupWidth = 310;
                PopupX = ScreenWidth / 2 - PopupWidth / 2;
                if (IsFollowingTarget && CountdownTicks > 0)
                {
                    PopupWidth = a;
                    PopupX = DefaultX - a / 2;
                }
            }
        }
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
        global::fy.j();
    }

    public void DrawNameTag(Canvas a, string b, bool c)
    {
        int num = ScreenWidth / 2;
        var extraValue = (global::GameState.FrameCount % 8 > 3) ? 0 : 2;
        a.SetColor(global::da.akv);
        a.FillRoundRect(num - global::Drawing.ap.GetWidth(b) / 2 - 12, PopupY + 4, global::Drawing.ap.GetWidth(b) + 22, 24, 6, 6);
        if ((ViewMode == 0 || global::GameState.blj) && c)
        {
            global::SmallImage.Draw(a, 989, num - global::Drawing.ap.GetWidth(b) / 2 - 15 - 7 - extraValue, PopupY + 16, 2, global::fw.g);
            global::SmallImage.Draw(a, 989, num + global::Drawing.ap.GetWidth(b) / 2 + 15 + 5 + extraValue, PopupY + 16, 0, global::fw.g);
        }
        a.SetColor((ViewMode == 0) ? global::da.akx : global::da.akw);
        a.DrawRoundRect(num - global::Drawing.ap.GetWidth(b) / 2 - 12, PopupY + 4, global::Drawing.ap.GetWidth(b) + 22, 24, 6, 6);
        global::Drawing.ap.DrawString(a, b, num, PopupY + 9, 2);
    }

    public static int GetCurrentTaskId()
    {
        TaskInfo taskMaint = global::CharacterInfo.Me().taskMaint;
        int result;
        if (taskMaint == null)
        {
            result = -1;
        }
        else
        {
            result = TaskIds[global::CharacterInfo.Me().taskMaint.index];
        }
        return result;
    }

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

    public void OnUpdate()
    {
        global::ViewBase.LastPressedKey = global::ViewBase.PressedKey;
        global::ViewBase.PressedKey = 0;
        this.UpdateGamePad();
        this.UpdateFireworks();
        global::InputDialog.Dismiss();
    }

    public void Report(string a, string b)
    {
        global::Tools.Log(global::StringTable.a("\0", 58873));
        if (!IsCenterLocked || global::GameState.blj)
        {
            global::ChatBox.GetInstance().isShow = false;
        }
        if (b.Equals(global::eg.id))
        {
            if (TargetInfo.playerID == global::CharacterInfo.Me().charID)
            {
                return;
            }
            global::NetworkClient.GetInstance().ChatToPlayer(a, TargetInfo.playerID);
        }
        else
        {
            if (a.Equals(string.Empty))
            {
                return;
            }
            global::NetworkClient.GetInstance().ChatToAll(a);
        }
    }

    public void Flush()
    {
        if (IsCenterLocked)
        {
            IsCenterLocked = false;
            global::ChatBox.GetInstance().center = null;
        }
    }

    public void ShowDialog(string a, string b, string c, string d, string e)
    {
        IsOpen = true;
        isLockKey = true;
        ScrollIndex = 0;
        PositionPopup(175, 200);
        textsTitle = d;
        texts = global::Drawing.af.SplitToWidth(e, PopupWidth - 30);
        center = null;
        left = new ButtonInfo(a, 11068, c);
        right = new ButtonInfo(b, 11069);
    }

    public void ShowDialogWithCode(string a, string b, short c, string d, string e, string f)
    {
        IsOpen = true;
        isLockKey = true;
        ScrollIndex = 0;
        PositionPopup(175, 200);
        textsTitle = e;
        texts = global::Drawing.af.SplitToWidth(f, PopupWidth - 30);
        center = null;
        ObjectList p = new ObjectList();
        p.Add(string.Concat(string.Empty, c));
        p.Add(d);
        left = new ButtonInfo(a, 11074, p);
        right = new ButtonInfo(b, 11075);
    }

    public void RefreshZoneView()
    {
        global::GameState.Panel.SetZoneList();
        global::GameState.Panel.Show();
    }

    public void LoadZones(ZoneDataReader a)
    {
        if (global::GameState.Panel.isShowZone)
        {
            global::WaitingSign.Hide();
        }
        try
        {
            zones = new int[a.GetReader().ReadSByte()];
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
                zones[i] = a.GetReader().ReadSByte();
                Points[i] = a.GetReader().ReadSByte();
                numPlayer[i] = a.GetReader().ReadSByte();
                maxPlayer[i] = a.GetReader().ReadSByte();
                if (a.GetReader().ReadSByte() == 1)
                {
                    rankName1[i] = a.GetReader().ReadString();
                    rank1[i] = a.GetReader().ReadInt32();
                    rankName2[i] = a.GetReader().ReadString();
                    rank2[i] = a.GetReader().ReadInt32();
                }
                i++;
            }
        }
        catch (Exception ex)
        {
            global::Logger.Error(global::StringTable.a("\0", 60969) + ex.ToString());
        }
        if (global::GameState.Panel.isShowZone)
        {
            global::GameState.Panel.RefillZones();
            global::GameState.Panel.Show();
        }
    }

    public void StartCountdown()
    {
        CountdownTicks = 3;
        IsFollowingTarget = true;
        PositionPopup(175, 200);
    }

    void ShowZoneOptions()
    {
        ObjectList p = new ObjectList();
        p.Add(new ButtonInfo(global::eg.dg[1], 110381));
        p.Add(new ButtonInfo(global::eg.dg[2], 110382));
        p.Add(new ButtonInfo(global::eg.dg[3], 110383));
        global::GameState.Menu.Show(p, 3);
    }

    public void ShowPopup(string a, ButtonInfo b, ButtonInfo c)
    {
        popUpYesNo = new PopupDialog();
        popUpYesNo.Set(a, b, c);
    }

    public void ShowPlayerPopup(int a, int b, string c, sbyte d)
    {
        CharacterInfo ep = this.cr(a);
        if (ep == null)
        {
            return;
        }
        if (d == 3)
        {
            this.ShowPopup(c, new ButtonInfo(global::eg.ej, 2000, ep), new ButtonInfo(global::eg.du, 2009, ep));
        }
        if (d == 4)
        {
            this.ShowPopup(c, new ButtonInfo(global::eg.ej, 2005, ep), new ButtonInfo(global::eg.du, 2009, ep));
        }
    }

    public void ShowCharacterMenu(int a)
    {
        CharacterInfo ep = this.cr(a);
        if (ep != null)
        {
            this.ShowPopup(ep.cName + global::eg.mf, new ButtonInfo(global::eg.ee, 11114, ep), new ButtonInfo(global::eg.ef, 2009, ep));
        }
    }

    public void ApplyFlag(int a, sbyte b)
    {
        if (FlagList.Count() == 0)
        {
            global::NetworkClient.GetInstance().ee(2, b);
            global::Tools.Log(global::StringTable.a("\0", 63058));
            return;
        }
        if (a == global::CharacterInfo.Me().charID)
        {
            global::Tools.Log(global::StringTable.a("\0", 59187));
            if (!global::CharacterInfo.Me().SetFlag(b))
            {
                global::Tools.Log(global::StringTable.a("\0", 63728));
                global::NetworkClient.GetInstance().ee(2, b);
                return;
            }
            global::Tools.Log(global::StringTable.a("\0", 60256));
            for (int i = 0; i < FlagList.Count(); i++)
            {
                FlagInfo var = (FlagInfo)FlagList.ElementAt(i);
                if (var != null && var.cflag == b)
                {
                    global::Tools.Log(global::StringTable.a("\0", 63667));
                    global::CharacterInfo.Me().flagImage = var.IDimageFlag;
                }
            }
            return;
        }
        else
        {
            global::Tools.Log(global::StringTable.a("\0", 63015));
            if (this.cr(a) != null)
            {
                if (this.cr(a).SetFlag(b))
                {
                    global::Tools.Log(global::StringTable.a("\0", 60256));
                    for (int i = 0; i < FlagList.Count(); i++)
                    {
                        FlagInfo var = (FlagInfo)FlagList.ElementAt(i);
                        if (var != null && var.cflag == b)
                        {
                            global::Tools.Log(global::StringTable.a("\0", 63667));
                            this.cr(a).flagImage = var.IDimageFlag;
                        }
                    }
                    return;
                }
                else
                {
                    if (!this.cr(a).SetFlag(b))
                    {
                        global::Tools.Log(global::StringTable.a("\0", 63728));
                        global::NetworkClient.GetInstance().ee(2, b);
                        return;
                    }
                }
            }
        }
    }

    public void OnButtonClicked(int a, object obj)
    {
        global::Logger.Info(global::StringTable.a("\0", 63604) + a);
        switch (a)
        {
            case 2000:
            {
                this.popUpYesNo = null;
                global::GameState.CloseDialog();
                CharacterInfo ep = (CharacterInfo)obj;
                if (ep == null)
                {
                    global::NetworkClient.GetInstance().cq(1, 3, -1);
                    return;
                }
                global::NetworkClient.GetInstance().cq(1, 3, ((CharacterInfo)obj).charID);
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
                CharacterInfo ep2 = (CharacterInfo)obj;
                if (ep2 == null)
                {
                    global::NetworkClient.GetInstance().cq(1, 4, -1);
                    return;
                }
                global::NetworkClient.GetInstance().cq(1, 4, ((CharacterInfo)obj).charID);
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
                if (global::GameState.Panel.vPlayerMenu.Count() <= 0)
                {
                    this.am(global::CharacterInfo.Me().charFocus);
                }
                global::GameState.Panel.SetPlayer(global::CharacterInfo.Me().charFocus);
                global::GameState.Panel.Show();
                global::NetworkClient.GetInstance().q(global::CharacterInfo.Me().charFocus.charID);
                global::NetworkClient.GetInstance().ep(global::CharacterInfo.Me().charFocus.charID);
                return;
            }
            case 11112:
            {
                CharacterInfo ep3 = (CharacterInfo)obj;
                global::NetworkClient.GetInstance().o(1, ep3.charID);
                return;
            }
            case 11113:
            {
                CharacterInfo ep4 = (CharacterInfo)obj;
                if (ep4 != null)
                {
                    global::NetworkClient.GetInstance().h(0, ep4.charID, -1, -1);
                    return;
                }
                return;
            }
            case 11114:
            {
                this.popUpYesNo = null;
                global::GameState.CloseDialog();
                CharacterInfo ep5 = (CharacterInfo)obj;
                if (ep5 == null)
                {
                    return;
                }
                global::NetworkClient.GetInstance().h(1, ep5.charID, -1, -1);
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
            case 11120:
            {
                object[] array = (object[])obj;
                ItemSlot item = (ItemSlot)array[0];
                int num = int.Parse((string)array[1]);
                for (int i = 0; i < EquipItems.Length; i++)
                {
                    if (EquipItems[i] == item)
                    {
                        EquipItems[i] = null;
                    }
                }
                EquipItems[num] = item;
                this.q();
                return;
            }
            case 11121:
            {
                object[] array2 = (object[])obj;
                ItemSlot item2 = (ItemSlot)array2[0];
                int num2 = int.Parse((string)array2[1]);
                for (int j = 0; j < BagItems.Length; j++)
                {
                    if (BagItems[j] == item2)
                    {
                        BagItems[j] = null;
                    }
                }
                BagItems[num2] = item2;
                this.r();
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
                global::GameState.CloseDialog();
                ClanInfo clan = (ClanInfo)obj;
                global::NetworkClient.GetInstance().ac(1, -1, clan.clanID, clan.code);
                this.popUpYesNo = null;
                return;
            }
            case 12003:
            {
                ClanInfo clan2 = (ClanInfo)obj;
                global::GameState.CloseDialog();
                global::NetworkClient.GetInstance().ac(2, -1, clan2.clanID, clan2.code);
                this.popUpYesNo = null;
                return;
            }
            case 12004:
            {
                ItemSlot item3 = (ItemSlot)obj;
                this.bt(item3, true);
                global::CharacterInfo.Me().ac();
                return;
            }
            default:
            {
                switch (a)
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
                        switch (a)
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
                                global::az.r.Clear();
                                global::az.p.Clear();
                                NpcInfo cx = (NpcInfo)obj;
                                if (cx.idItem == 0)
                                {
                                    global::NetworkClient.GetInstance().bj((short)cx.template.npcTemplateId, (sbyte)global::GameState.Menu.menuSelectedItem);
                                    return;
                                }
                                if (global::GameState.Menu.menuSelectedItem == 0)
                                {
                                    global::NetworkClient.GetInstance().bz(cx.idItem);
                                    return;
                                }
                                return;
                            }
                            case 11059:
                            {
                                ItemSlot item4 = EquipItems[this.jy];
                                this.bt(item4, false);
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

    static void InitGamePadLayout()
    {
        if (GamePadMode == 0)
        {
            return;
        }
        int num = global::GameState.ScreenWidth - 45;
        ld = num;
        le = global::GameState.ScreenHeight - 45;
        lh = num;
        li = le - 45;
        if (GamePad.isLargeGamePad)
        {
            ZoneWidth = GamePad.wZone - 20;
            LayoutOffset = 35;
            ButtonLeft = ld - 45;
        }
        else
        {
            if (GamePad.isMediumGamePad)
            {
                ButtonLeft = ld - 45;
            }
        }
    }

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
        if (global::GameState.IsPointerHeldIn(ld, le, 40, 40))
        {
            global::ViewBase.PressedKey = 5;
            if (global::GameState.IsPointerReleased)
            {
                global::GameState.KeyPressed[(!Main.abi) ? 5 : 25] = true;
                global::GameState.IsPointerDown = (global::GameState.ef = (global::GameState.IsPointerReleased = false));
            }
        }
        GamePad.Update();
        if (!global::GameState.IsPointerHeldIn(lh, li, 34, 34))
        {
            return;
        }
        global::ViewBase.PressedKey = 13;
        global::GameState.ef = false;
        this.isPointerDowning = false;
        if (global::GameState.IsPointerDown && global::GameState.IsPointerReleased)
        {
            global::CharacterInfo.Me().DoAction();
            global::GameState.IsPointerDown = (global::GameState.ef = (global::GameState.IsPointerReleased = false));
        }
    }

    private void DrawGamePad(Canvas a)
    {
        if (GamePadMode == 0)
        {
            return;
        }
        if (global::CharacterInfo.Me().statusMe == 14)
        {
            return;
        }
        Canvas canvas = a;
        SpriteImage image = ((global::ViewBase.PressedKey != 5 && global::ViewBase.LastPressedKey != 5) ? ActiveImage : InactiveImage);
        int x = ld + 20;
        int y = le + 20;
        int anchor = global::Canvas.HCenter | global::Canvas.VCenter;
        canvas.DrawImage(image, x, y, anchor);
        GamePad.Draw(a);
        a.DrawImage((global::ViewBase.PressedKey != 13) ? BaseImage : AltImage, lh + 20, li + 20, global::Canvas.HCenter | global::Canvas.VCenter);
    }

    public void InitWordMoves(string a, string b)
    {
        this.winnumber = new int[a.Length];
        this.randomNumber = new int[a.Length];
        this.tMove = new int[a.Length];
        this.moveCount = new int[a.Length];
        this.delayMove = new int[a.Length];
        for (int i = 0; i < a.Length; i++)
        {
            this.winnumber[i] = (short)a[i];
            this.randomNumber[i] = global::Tools.Random(0, 11);
            this.tMove[i] = 1;
            this.delayMove[i] = 0;
        }
        this.or = 100;
        this.moveIndex = 0;
        this.oq = b;
        GameScreen.LastUpdateTime = (GameScreen.PreviousUpdateTime = global::Utility.GetUnixTimeMillis());
    }

    public void ShowChatMessage(string a)
    {
        if (!this.ou)
        {
            this.ot = global::Drawing.adv.GetWidth(a);
            this.os = global::GameState.ScreenWidth;
            this.ou = true;
        }
        if (a.StartsWith(global::StringTable.a("\0", 58092), StringComparison.Ordinal))
        {
            a = a.Substring(1);
            this.isFireWorks = true;
        }
        ChatLog.Add(a);
    }

    public void ClearChat()
    {
        ChatLog.Clear();
        this.os = global::GameState.ScreenWidth;
        this.ou = false;
    }

    public void DrawChatLog(Canvas a)
    {
        if (ChatLog.Count() == 0)
        {
            return;
        }
        if (!GameScreen.IsBubbleEnabled)
        {
            return;
        }
        Canvas canvas = a;
        int x = 0;
        int y = global::GameState.ScreenHeight - 13;
        int w = global::GameState.ScreenWidth;
        int h = 15;
        canvas.SetClip(x, y, w, h);
        a.FillRect(0, global::GameState.ScreenHeight - 13, global::GameState.ScreenWidth, 15, 0, 90);
        string text = (string)ChatLog.ElementAt(0);
        global::Drawing.adu.l(a, text, this.os, global::GameState.ScreenHeight - 13, 0, global::Drawing.aa);
    }

    public void UpdateFireworks()
    {
        if (this.ou)
        {
            this.os -= 2;
            if (this.os < -this.ot)
            {
                this.os = global::GameState.ScreenWidth;
                ChatLog.RemoveAt(0);
                if (ChatLog.Count() == 0)
                {
                    this.isFireWorks = false;
                    this.ou = false;
                    return;
                }
                this.ot = global::Drawing.adt.GetWidth((string)ChatLog.ElementAt(0));
            }
        }
    }

    public void SetFilteredText(string a)
    {
        oy = a;
        bad = global::Drawing.af.q(oy, 500);
    }

    public static void PlaySound()
    {
        global::Assets.PlaySound(global::Assets.ahx, 10, false);
    }

    public static void ShowAvatarMessage(string a)
    {
        global::GameState.CloseDialog();
        int num = 1139;
        NpcInfo cx = new NpcInfo(-1, 0, 0, 0, 0, 0);
        cx.avatar = num;
        global::MessageDialog.Show(a, 100000, cx);
        global::MessageDialog.current.cmdMsg1 = new ButtonInfo(global::eg.du, (IIndexedSetter)global::MessageDialog.current, 1001, null);
        global::MessageDialog.current.cmdMsg1.x = global::GameState.ScreenWidth / 2 - 35;
        global::MessageDialog.current.cmdMsg1.y = global::GameState.ScreenHeight - 35;
    }
}
