/// <summary>
/// Where the main top/bottom menus are in their slide: shown, sliding in, hidden, sliding out.
/// </summary>
public enum eMainDlgState
{
    SHOW,
    SHOWING,
    HIDE,
    HIDING,
}
