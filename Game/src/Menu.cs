/// <summary>
/// The pop-up menu: a list of ButtonInfos and the one selected.
/// </summary>
public class Menu
{
    public bool showMenu;
    public int menuSelectedItem;
    public ObjectList items;

    public void Show(ObjectList buttons, int count)
    {
        items = buttons;
        menuSelectedItem = 0;
        showMenu = true;
    }
}
