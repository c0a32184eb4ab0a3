/// <summary>
/// The waiting sign: shown while a request is out, hidden when its answer comes.
/// </summary>
public class WaitingSign
{
    public static bool isShow;

    public static void Show()
    {
        isShow = true;
    }

    public static void Hide()
    {
        isShow = false;
    }
}
