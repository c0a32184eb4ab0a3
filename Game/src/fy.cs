/// <summary>
/// The item in use: bc is its id, -1 for none.
/// </summary>
public class fy
{
    public static int bc = -1;

    public static void j()
    {
        bc = -1;
    }
}
