/// <summary>
/// A window that case 2007 closes.
/// </summary>
public class gc
{
    public static gc h = new gc();
    public bool isShow;

    public void b()
    {
        isShow = false;
    }
}
