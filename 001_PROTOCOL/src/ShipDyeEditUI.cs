/// <summary>
/// The ship dye editor's kinds of paint (ShipColorDlg's two tabs), as a ship's dye type holds them:
/// a plain pattern, or a figure pattern with its own colour.
/// </summary>
public static class ShipDyeEditUI
{
    public enum PatternType
    {
        NORMAL = 0,
        FIGURE = 1,
    }
}
