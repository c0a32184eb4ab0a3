/// <summary>
/// Colours of the name tag: its fill, and its outline in the two view modes.
/// </summary>
public class da
{
    public static int akv = 0x000000;
    public static int akw = 0x808080;
    public static int akx = 0xFFFFFF;
}
