/// <summary>
/// The touch gamepad's movement zone, a square at the bottom left of the screen.
/// </summary>
public static class GamePad
{
    public static bool isLargeGamePad;
    public static bool isMediumGamePad;
    public static bool isHold;
    public static int wZone = 100;

    public static void Update()
    {
        isHold = GameState.IsPointerHeldIn(0, GameState.ScreenHeight - wZone, wZone, wZone);
    }

    public static void Draw(Canvas g)
    {
        g.FillRect(0, GameState.ScreenHeight - wZone, wZone, wZone, 0, isHold ? 90 : 40);
    }
}
