/// <summary>
/// The inventory: i() shows a message in it.
/// </summary>
public class InventoryPanel
{
    public static string message;

    public static void i(string text, int type)
    {
        message = text;
    }
}
