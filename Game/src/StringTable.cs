/// <summary>
/// The game's hidden strings: a() takes the encoded text and its key. By the owner's rule nothing is decoded:
/// the text comes back as it is.
/// </summary>
public class StringTable
{
    public static string a(string text, int key)
    {
        return text;
    }
}
