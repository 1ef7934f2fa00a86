/// <summary>
/// Direction in which a UIBlockGrid lays its blocks out: Down and Up stack rows, Right and Left
/// stack columns.
/// </summary>
public enum eDirection
{
    Down,
    Up,
    Right,
    Left,
}
