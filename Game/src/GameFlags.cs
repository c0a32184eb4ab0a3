/// <summary>
/// Options that Utility turns on.
/// </summary>
public class GameFlags
{
    public static bool aoz;
    public static bool apa;
    public static bool apb;
}
