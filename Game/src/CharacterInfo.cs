/// <summary>
/// A character on screen; Me() is the player's own.
/// </summary>
public class CharacterInfo
{
    private static CharacterInfo me;
    public int charID;
    public string cName;
    public int statusMe;
    public int flagImage;
    public int menuSelect;
    public sbyte cFlag;
    public int actionCount;
    public CharacterInfo charFocus;
    public TaskInfo taskMaint;

    public static CharacterInfo Me()
    {
        if (me == null)
            me = new CharacterInfo();
        return me;
    }

    /// <summary>Takes the flag; false when it already had it.</summary>
    public bool SetFlag(sbyte flag)
    {
        if (cFlag == flag)
            return false;
        cFlag = flag;
        return true;
    }

    public void DoAction()
    {
        actionCount++;
    }

    public void ac()
    {
        menuSelect = 0;
    }
}
