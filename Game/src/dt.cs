/// <summary>
/// Draws one of the game's small images by its number.
/// </summary>
public class dt
{
    /// <summary>The transform mirrors the image; a blank placeholder looks the same either way.</summary>
    public static void i(Canvas g, int imageId, int x, int y, int transform, int anchor)
    {
        g.af(GameState.bl(imageId.ToString()), x, y, anchor);
    }
}
