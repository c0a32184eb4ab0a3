/// <summary>
/// Lists that are emptied before an NPC's menu is asked for.
/// </summary>
public class az
{
    public static ObjectList r = new ObjectList();
    public static ObjectList p = new ObjectList();
}
