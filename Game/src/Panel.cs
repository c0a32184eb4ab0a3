/// <summary>
/// The side panel: the zone list, or the menu of one player.
/// </summary>
public class Panel
{
    public bool isShow;
    public bool isShowZone;
    public int[] zones;
    public CharacterInfo player;
    public ObjectList vPlayerMenu = new ObjectList();

    public void SetZoneList()
    {
        isShowZone = true;
        player = null;
        RefillZones();
    }

    public void RefillZones()
    {
        zones = ((GameScreen)GameState.CurrentScreen).zones;
    }

    public void Show()
    {
        isShow = true;
    }

    public void SetPlayer(CharacterInfo character)
    {
        isShowZone = false;
        player = character;
    }

    public void en()
    {
        isShow = false;
    }
}
