/// <summary>
/// A button: its caption, the action it performs, that action's object, and its place on screen.
/// </summary>
public class ButtonInfo
{
    public string caption;
    public int action;
    public object p;
    public IIndexedSetter listener;
    public int x;
    public int y;

    public ButtonInfo(string caption, int action) : this(caption, null, action, null)
    {
    }

    public ButtonInfo(string caption, int action, object p) : this(caption, null, action, p)
    {
    }

    public ButtonInfo(string caption, IIndexedSetter listener, int action, object p)
    {
        this.caption = caption;
        this.listener = listener;
        this.action = action;
        this.p = p;
    }

    /// <summary>Performs the action with a typed value, beside the button's own object when it has one.</summary>
    public void a(string value)
    {
        object arg = p == null ? (object)value : new object[] { p, value };
        if (listener != null)
            listener.SetValue(action, arg);
        else
            ((GameScreen)GameState.bmy).OnButtonClicked(action, arg);
    }
}
