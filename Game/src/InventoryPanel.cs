/// <summary>
/// The inventory: ShowMessage() shows a message in it.
/// </summary>
public class InventoryPanel
{
    public static string message;

    public static void ShowMessage(string text, int type)
    {
        message = text;
    }
}
