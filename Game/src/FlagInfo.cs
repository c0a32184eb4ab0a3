/// <summary>
/// A flag and the image that shows it.
/// </summary>
public class FlagInfo
{
    public sbyte cflag;
    public int IDimageFlag;
}
