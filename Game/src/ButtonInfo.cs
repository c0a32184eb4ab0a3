/// <summary>
/// A button: its caption, the action it performs, that action's object, and its place on screen.
/// </summary>
public class ButtonInfo
{
    public string caption;
    public int action;
    public object data;
    public IIndexedSetter listener;
    public int x;
    public int y;

    public ButtonInfo(string caption, int action) : this(caption, null, action, null)
    {
    }

    public ButtonInfo(string caption, int action, object data) : this(caption, null, action, data)
    {
    }

    public ButtonInfo(string caption, IIndexedSetter listener, int action, object data)
    {
        this.caption = caption;
        this.listener = listener;
        this.action = action;
        this.data = data;
    }

    /// <summary>Performs the action with a typed value, beside the button's own object when it has one.</summary>
    public void Perform(string value)
    {
        object arg = data == null ? (object)value : new object[] { data, value };
        if (listener != null)
            listener.SetValue(action, arg);
        else
            ((GameScreen)GameState.CurrentScreen).OnButtonClicked(action, arg);
    }
}
