/// <summary>
/// A character's current task.
/// </summary>
public class dz
{
    public int index;
}
