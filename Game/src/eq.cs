/// <summary>
/// The chat box.
/// </summary>
public class eq
{
    private static eq box;
    public bool isShow;
    public ButtonInfo center;

    public static eq d()
    {
        if (box == null)
            box = new eq();
        return box;
    }
}
