/*
 * Balloon tooltip listing one or more help entries for a widget. It is built from
 * HelpTooltipInfoData rows or from ready ToolTipData, and HelpFormManager.SetHelpToolTip hooks it
 * to onTooltip. OnTooltip puts the shared HelpTooltipDlg at the widget and passes itself in, and
 * TooltipString joins all entries into one coloured text block.
 */
using Datas;

using System.Collections.Generic;
using System.Text;

using UnityEngine;
using ValtaNix;
using Vector2 = UnityEngine.Vector2;

public class GuideToolTip : ITooltip {
    List<ToolTipData> datas = new List<ToolTipData>();
    UIWidget widget;
    public GuideToolTip(List<HelpTooltipInfoData> tipList, UIWidget widget) {
        this.widget = widget;
        foreach( var data in tipList) {
            ToolTipData tipData = new ToolTipData( data.Title, data.Desc, data.Icon, widget, data.Pivot, ToolTipData.BGType.Ballon);
            datas.Add( tipData);
        }
    }

    public GuideToolTip( List<ToolTipData> tipList, UIWidget widget) {
        this.widget = widget;
        // Keeps the caller's list object itself, so later changes to that list show in the
        // tooltip.
        this.datas = tipList;
    }

    public void OnTooltip(GameObject go, bool state) {
        HelpTooltipDlg helpTooltipDlg = UIFormManager.Instance.GetUIForm<HelpTooltipDlg>();
        if(helpTooltipDlg == null)
        {
            return;
        }
        if (state) {
            // Uses the stored widget's position, so hovering either the help icon or the widget
            // shows the tip at the same spot.
            helpTooltipDlg.transform.position = widget.transform.position;
            helpTooltipDlg.SetTooltip(this);
            helpTooltipDlg.gameObject.SetActive(true);
        }
        else {
            helpTooltipDlg.gameObject.SetActive(false);
        }
    }

    public System.Collections.Generic.List<ToolTipData> GetData() {
        return datas;
    }

    public string TooltipString() {
        StringBuilder builder = new StringBuilder();
        for( int i = 0; i < datas.Count; i++) {
            ToolTipData data = datas[i];
            // Every entry after the first is preceded by two line breaks, leaving a blank line
            // between entries.
            if (i != 0) {
                builder.AppendLine();
                builder.AppendLine();
            }
            if (!string.IsNullOrEmpty(data.Title)) {
                // A localized flag marks text that is already translated; otherwise the field is a
                // key passed to GetText. Desc follows the same rule below.
                if (data.localizedTitle) {
                    builder.Append(string.Format("[FFFFFF]{0}[-]", data.Title));
                }
                else {
                    builder.Append(string.Format("[FFFFFF]{0}[-]", NTextManager.Instance.GetText(data.Title)));
                }
            }
            if (!string.IsNullOrEmpty(data.Desc)) {
                builder.AppendLine();
                if (data.localizedDesc) {
                    builder.Append(string.Format("[AAAAAA]{0}[-]", data.Desc));
                }
                else {
                    builder.Append(string.Format("[AAAAAA]{0}[-]", NTextManager.Instance.GetText(data.Desc)));
                }
            }
        }
        return builder.ToString();
    }

    public UIWidget GetWidget() {
        return widget;
    }

    public Vector2 GetOffset() {
        return Vector2.zero;
    }

    public Datas.eHelpPivot GetPivot() {
        // Expects at least one entry; the first entry's pivot applies to the whole tooltip.
        return datas[0].Pivot;
    }

    public int FontSize() {
        return 0;
    }
}
