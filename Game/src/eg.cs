/// <summary>
/// Captions of the game's buttons and messages. Their text is not in the files: each holds its own name.
/// </summary>
public class eg
{
    public static string id = nameof(id);
    public static string ej = nameof(ej);
    public static string du = nameof(du);
    public static string ee = nameof(ee);
    public static string ef = nameof(ef);
    public static string mf = nameof(mf);
    public static string de = nameof(de);
    public static string[] dg = { "dg0", "dg1", "dg2", "dg3" };
}
