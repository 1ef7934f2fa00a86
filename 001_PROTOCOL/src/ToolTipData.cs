using UnityEngine;

/// <summary>
/// One entry of a tooltip: title and description (text keys unless marked localized), icon, the
/// widget it is pinned to, its pivot, background style, font size (0 = default) and offset.
/// </summary>
public class ToolTipData
{
    public enum BGType
    {
        Normal,
        Ballon,
        Modern,
    }

    public string Title;
    public string Desc;
    public string Icon;
    public UIWidget Widget;
    public Datas.eHelpPivot Pivot;
    public BGType BG;
    public int FontSize;
    public Vector2 Offset;
    public bool localizedTitle;
    public bool localizedDesc;

    public ToolTipData(string title, string desc, string icon, UIWidget widget, Datas.eHelpPivot pivot, BGType bgType, int fontSize = 0, Vector2 offset = default(Vector2), bool localizedTitle = false, bool localizedDesc = false)
    {
        this.Title = title;
        this.Desc = desc;
        this.Icon = icon;
        this.Widget = widget;
        this.Pivot = pivot;
        this.BG = bgType;
        this.FontSize = fontSize;
        this.Offset = offset;
        this.localizedTitle = localizedTitle;
        this.localizedDesc = localizedDesc;
    }
}
