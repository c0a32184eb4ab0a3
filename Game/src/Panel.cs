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

    public void aj()
    {
        isShowZone = true;
        player = null;
        ak();
    }

    public void ak()
    {
        zones = ((GameScreen)GameState.bmy).zones;
    }

    public void at()
    {
        isShow = true;
    }

    public void t(CharacterInfo character)
    {
        isShowZone = false;
        player = character;
    }

    public void en()
    {
        isShow = false;
    }
}
