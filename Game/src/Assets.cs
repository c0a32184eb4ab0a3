/// <summary>
/// The game's art and sound. Both are missing: sheets are one blank placeholder frame, and a sound played is
/// only kept as the last one asked for.
/// </summary>
public class Assets
{
    public static int ahx;
    public static int sound = -1;

    public static SpriteSheet LoadSheet(string name, int kind)
    {
        return new SpriteSheet { img = GameState.LoadImage(name), nFrame = 1 };
    }

    public static void PlaySound(int kind, int id, bool loop)
    {
        sound = id;
    }
}
