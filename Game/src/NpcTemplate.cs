/// <summary>
/// The kind of a non-player character.
/// </summary>
public class NpcTemplate
{
    public int npcTemplateId;
}
