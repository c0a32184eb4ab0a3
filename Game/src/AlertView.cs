/// <summary>
/// The on-screen keyboard: it holds the text being typed, and done once the player has finished.
/// </summary>
public class AlertView
{
    public static bool xa;
    public bool done;
    public string text;

    public static AlertView Create(string text, Stage stage, bool a, bool b, bool secure, bool c, string prompt)
    {
        return new AlertView { text = text };
    }
}
