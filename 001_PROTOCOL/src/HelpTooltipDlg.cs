using UnityEngine;

/// <summary>
/// The hover tooltip that every ITooltip opens (item, equipment and help tooltips). The tooltip
/// places the dialog at the hovered object; SetTooltip fills the text, sizes the background to it
/// and moves the box to the side of its widget that its pivot names, plus its offset.
/// </summary>
public class HelpTooltipDlg : UIForm
{
    public enum Components
    {
        Sprite_Bg,
        Label_Tooltip,
    }

    /// <summary>
    /// Space between the text and the edge of the background.
    /// </summary>
    private const int PADDING = 20;

    private UISprite _bg;
    private UILabel _label;
    private int _defaultFontSize;

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _bg = GetControl<UISprite>(Components.Sprite_Bg);
        _label = GetControl<UILabel>(Components.Label_Tooltip);
        if (_label != null)
            _defaultFontSize = _label.fontSize;
    }

    public override void Init()
    {
        base.Init();
        IsStatic = true;
    }

    public void SetTooltip(ITooltip tooltip)
    {
        if (tooltip == null || _label == null)
            return;

        _label.fontSize = tooltip.FontSize() > 0 ? tooltip.FontSize() : _defaultFontSize;
        _label.text = tooltip.TooltipString();
        _label.AssumeNaturalSize();

        if (_bg != null)
            _bg.SetDimensions(_label.width + PADDING * 2, _label.height + PADDING * 2);

        Vector2 offset = tooltip.GetOffset() + PivotOffset(tooltip.GetWidget(), tooltip.GetPivot());
        transform.localPosition += new Vector3(offset.x, offset.y, 0f);
    }

    /// <summary>
    /// How far the box moves from the widget's place so that it sits beside the widget on the
    /// pivot's side: above for the top pivots, below for the bottom ones, left or right.
    /// </summary>
    private Vector2 PivotOffset(UIWidget widget, Datas.eHelpPivot pivot)
    {
        Vector2 widgetHalf = widget != null ? widget.localSize * 0.5f : Vector2.zero;
        Vector2 boxHalf = _bg != null ? _bg.localSize * 0.5f : Vector2.zero;

        switch (pivot)
        {
            case Datas.eHelpPivot.TopRL:
            case Datas.eHelpPivot.TopLR:
            case Datas.eHelpPivot.TOP_CENTER:
                return new Vector2(0f, widgetHalf.y + boxHalf.y);
            case Datas.eHelpPivot.BottomRL:
            case Datas.eHelpPivot.BottomLR:
            case Datas.eHelpPivot.BOTTOM_CENTER:
                return new Vector2(0f, -(widgetHalf.y + boxHalf.y));
            case Datas.eHelpPivot.LEFT:
                return new Vector2(-(widgetHalf.x + boxHalf.x), 0f);
            case Datas.eHelpPivot.RIGHT:
                return new Vector2(widgetHalf.x + boxHalf.x, 0f);
        }

        return Vector2.zero;
    }
}
