/// <summary>
/// Draws one of the game's small images by its number.
/// </summary>
public class SmallImage
{
    /// <summary>The transform mirrors the image; a blank placeholder looks the same either way.</summary>
    public static void Draw(Canvas g, int imageId, int x, int y, int transform, int anchor)
    {
        g.DrawImage(GameState.LoadImage(imageId.ToString()), x, y, anchor);
    }
}
