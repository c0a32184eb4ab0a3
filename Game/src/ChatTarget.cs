/// <summary>
/// The player that chat text goes to.
/// </summary>
public class ChatTarget
{
    public int playerID;
}
