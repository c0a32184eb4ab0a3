/// <summary>
/// The message dialog: ahd is the one open, null when none is.
/// </summary>
public class av : IIndexedSetter
{
    public static av ahd;
    public string text;
    public NpcInfo npc;
    public ButtonInfo cmdMsg1;

    public static void b(string text, int type, NpcInfo npc)
    {
        ahd = new av { text = text, npc = npc };
    }

    public void SetValue(int index, object value)
    {
        if (index == 1001)
            GameState.aw();
    }
}
