/// <summary>
/// The message dialog: current is the one open, null when none is.
/// </summary>
public class MessageDialog : IIndexedSetter
{
    public static MessageDialog current;
    public string text;
    public NpcInfo npc;
    public ButtonInfo cmdMsg1;

    public static void Show(string text, int type, NpcInfo npc)
    {
        current = new MessageDialog { text = text, npc = npc };
    }

    public void SetValue(int index, object value)
    {
        if (index == 1001)
            GameState.CloseDialog();
    }
}
