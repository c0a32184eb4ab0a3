/// <summary>
/// The chat box.
/// </summary>
public class ChatBox
{
    private static ChatBox box;
    public bool isShow;
    public ButtonInfo center;

    /// <summary>
    /// Creates the one shared box on the first call and returns that same box afterwards.
    /// </summary>
    public static ChatBox GetInstance()
    {
        if (box == null)
            box = new ChatBox();
        return box;
    }
}
