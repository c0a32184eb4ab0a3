/*
 * Holds the play screen's state as flags, static layout values, fixed item arrays and ObjectLists,
 * with helpers that work on them. Players holds CharacterInfo entries that FindPlayer searches by
 * id. FillPlayerMenu turns one of those players into buttons in the shared panel menu. Worn and
 * bagged items live in two fixed arrays where null marks a free slot, and UseItem moves an item
 * between them. Paint draws the gamepad and then the chat log each frame.
 */
using System;

/// <summary>
/// GameScreen's state, and its helpers for players on screen, items and the frame's paint.
/// </summary>
public partial class GameScreen
{
    public bool IsMenuVisible, IsZoneMode, IsChatLocked, IsBattleActive, IsRaidActive, IsEventActive, IsGuildOpen, IsRankingOpen;
    public bool IsPartyOpen, IsSkillOpen, IsItemOpen, IsQuestOpen, IsFriendOpen, IsMailListOpen, IsTutorialOpen, IsRewardOpen, IsTimerActive;
    public bool IsScoreOpen, IsAlertOpen, IsBannerOpen, IsHelpOpen, IsSettingsOpen, IsLoading, IsConnecting, IsReconnecting, IsPendingClose;
    public bool IsReady;
    public static bool IsFollowingTarget;

    public static int ViewMode, PopupWidth, PopupHeight, PopupX, PopupY, CountdownTicks;
    public static bool IsPopupActive, IsDialogOpen, IsSoundMuted, IsDragging, IsTradeOpen, IsShopOpen, IsMailOpen, IsPaused, IsCenterLocked;

    /// <summary>
    /// Recomputed on each read, so a resized GameState gives the new centre: a width of 800 gives
    /// 400.
    /// </summary>
    public static int DefaultX
    {
        get { return global::GameState.ScreenWidth / 2; }
    }

    public static int DefaultY
    {
        get { return global::GameState.ScreenHeight / 2; }
    }

    public static int ScreenWidth
    {
        get { return global::GameState.ScreenWidth; }
    }

    public static int[] TaskIds = new int[0];
    public static int[] TaskTypes = new int[0];
    public ChatTarget TargetInfo = new ChatTarget();

    public bool IsOpen, isLockKey;
    public int ScrollIndex;
    public string textsTitle;
    public string[] texts;
    public ButtonInfo center, left, right;
    public PopupDialog popUpYesNo;

    public int[] zones, Points, numPlayer, maxPlayer, rank1, rank2;
    public string[] rankName1, rankName2;

    public ObjectList FlagList = new ObjectList();
    public ObjectList ChatLog = new ObjectList();
    public ObjectList Players = new ObjectList();
    /// <summary>
    /// Twenty bag slots and ten worn slots, where null marks a free slot.
    /// </summary>
    public ItemSlot[] BagItems = new ItemSlot[20];
    public ItemSlot[] EquipItems = new ItemSlot[10];
    public int SelectedEquipIndex, SelectedItemId, indexItemUse;

    public static int GamePadMode, KeyButtonX, KeyButtonY, ActionButtonX, ActionButtonY, ZoneWidth, LayoutOffset, ButtonLeft;
    public bool isPointerDowning;
    /// <summary>
    /// Each image is loaded as the screen is constructed, named after its field, and is a blank
    /// 16x16 texture.
    /// </summary>
    public SpriteImage ActiveImage = global::GameState.LoadImage(nameof(ActiveImage));
    public SpriteImage InactiveImage = global::GameState.LoadImage(nameof(InactiveImage));
    public SpriteImage BaseImage = global::GameState.LoadImage(nameof(BaseImage));
    public SpriteImage AltImage = global::GameState.LoadImage(nameof(AltImage));

    public int[] winnumber, randomNumber, tMove, moveCount, delayMove;
    public int or, moveIndex;
    public string oq;
    public static long LastUpdateTime, PreviousUpdateTime;

    public bool isChatScrolling, isFireWorks;
    public int chatWidth, chatX;
    public static bool IsBubbleEnabled = true;
    public string filteredText;
    public string[] filteredLines;

    public static string[] EntityTexts = new string[5];
    public static int[] EntityX = new int[5], EntityY = new int[5], lw = { -1, -1, -1, -1, -1 }, EntityStyles = new int[5];

    public GameScreen()
    {
        InitGamePadLayout();
    }

    /// <summary>The player on screen with that id, or null.</summary>
    public CharacterInfo FindPlayer(int id)
    {
        // A linear scan that returns the first match. Each element is cast, so anything other than
        // a CharacterInfo in Players throws InvalidCastException.
        for (int i = 0; i < Players.Count(); i++)
        {
            CharacterInfo character = (CharacterInfo)Players.ElementAt(i);
            if (character.charID == id)
                return character;
        }
        return null;
    }

    /// <summary>Fills the panel's menu with the actions on that player.</summary>
    public void FillPlayerMenu(CharacterInfo character)
    {
        ObjectList menu = global::GameState.Panel.vPlayerMenu;
        // Cleared first, so repeated calls replace the menu instead of adding to it.
        menu.Clear();
        // Each button's caption is its action number as text, and its data is the character. With
        // no listener set, Perform passes the current GameScreen's OnButtonClicked an array of the
        // character and the typed value.
        foreach (int action in new[] { 2003, 2004, 2006, 11112, 11113, 110391 })
            menu.Add(new ButtonInfo(string.Empty + action, action, character));
    }

    /// <summary>After a worn item moved: the list shows from the top.</summary>
    public void OnEquipMoved()
    {
        ScrollIndex = 0;
    }

    /// <summary>After a bag item moved: the list shows from the top.</summary>
    public void OnBagMoved()
    {
        ScrollIndex = 0;
    }

    /// <summary>Uses an item from the bag (it is then worn), or takes a worn one off (back to the bag).</summary>
    public void UseItem(ItemSlot item, bool use)
    {
        // When use is true the item moves from the bag to the worn slots; when false, from worn
        // back to the bag.
        ItemSlot[] from = use ? BagItems : EquipItems;
        ItemSlot[] to = use ? EquipItems : BagItems;
        // ItemSlot does not override Equals, so this finds the same object by reference.
        int index = Array.IndexOf(from, item);
        if (index >= 0)
            from[index] = null;
        // The item takes the first null slot: with EquipItems starting [a, null, ...], it goes to
        // index 1.
        index = Array.IndexOf(to, null);
        if (index >= 0)
            to[index] = item;
    }

    public void bo(bool open, bool unlockKeys)
    {
        IsOpen = open;
        // Keys are only ever unlocked here, never locked; passing false leaves isLockKey as it
        // was.
        if (unlockKeys)
            isLockKey = false;
    }

    /// <summary>The screen's paint for one frame.</summary>
    public void Paint(Canvas g)
    {
        // The gamepad is drawn first, so the chat log is painted over it.
        DrawGamePad(g);
        DrawChatLog(g);
    }
}
