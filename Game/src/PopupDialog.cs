/// <summary>
/// A yes/no pop-up: its text and two buttons.
/// </summary>
public class PopupDialog
{
    public string text;
    public ButtonInfo left;
    public ButtonInfo right;

    public void Set(string text, ButtonInfo left, ButtonInfo right)
    {
        this.text = text;
        this.left = left;
        this.right = right;
    }
}
