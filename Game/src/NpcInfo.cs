/// <summary>
/// A non-player character: its template, the item it offers and its avatar.
/// </summary>
public class NpcInfo
{
    public NpcTemplate template;
    public int idItem;
    public int avatar;

    public NpcInfo(int templateId, int x, int y, int status, int idItem, int avatar)
    {
        template = new NpcTemplate { npcTemplateId = templateId };
        this.idItem = idItem;
        this.avatar = avatar;
    }
}
