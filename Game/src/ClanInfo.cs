/// <summary>
/// A clan and its code.
/// </summary>
public class ClanInfo
{
    public int clanID;
    public int code;
}
