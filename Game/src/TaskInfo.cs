/// <summary>
/// A character's current task.
/// </summary>
public class TaskInfo
{
    public int index;
}
