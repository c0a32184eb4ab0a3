/// <summary>
/// The waiting sign: shown while a request is out, hidden when its answer comes.
/// </summary>
public class fa
{
    public static bool isShow;

    public static void b()
    {
        isShow = true;
    }

    public static void f()
    {
        isShow = false;
    }
}
