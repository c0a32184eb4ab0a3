/// <summary>
/// Delegate that receives a Canvas plus integer x and y values and returns nothing.
/// </summary>
public delegate void CoordinateHandler(Canvas canvas, int x, int y);
