/// <summary>
/// An item in the bag or worn.
/// </summary>
public class ItemSlot
{
}
