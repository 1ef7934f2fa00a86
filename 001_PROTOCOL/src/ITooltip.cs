using UnityEngine;

/// <summary>
/// A tooltip that the help tooltip dialog shows: the text, where it is pinned (widget, pivot,
/// offset) and its font size (0 keeps the dialog's). OnTooltip is the hover handler that opens
/// and closes it.
/// </summary>
public interface ITooltip
{
    void OnTooltip(GameObject go, bool state);

    string TooltipString();

    UIWidget GetWidget();

    Vector2 GetOffset();

    Datas.eHelpPivot GetPivot();

    int FontSize();
}
