/*
 * Tooltip for an equipment appearance. The constructor looks the kind up in
 * CraftEquipmentAppearanceInfo and stores one ToolTipData entry. OnTooltip moves the shared
 * HelpTooltipDlg to the hovered object and passes itself in. The other ITooltip methods supply the
 * text, the widget, a zero offset and the BOT_CENTER pivot.
 */
using Datas;

using System.Collections.Generic;

using UnityEngine;
using ValtaNix;
using Vector2 = UnityEngine.Vector2;

/// <summary>
/// Single-entry tooltip showing an equipment appearance's name and description, pinned to the
/// bottom centre.
/// </summary>
public class EquipToolTip : ITooltip {
    long equipKind;
    List<ToolTipData> data = new List<ToolTipData>();

    CraftEquipmentAppearanceInfoData AppearanceInfo;
    UIWidget widget;
    public EquipToolTip(int equipKind, UIWidget widget) {
        this.equipKind = equipKind;
        AppearanceInfo = CraftEquipmentAppearanceInfo.Find(equipKind);
        this.widget = widget;

        // 메인
        ToolTipData HelpTooltipInfoData = new ToolTipData( string.Empty, NTextManager.Instance.GetText(AppearanceInfo.Name), string.Empty, widget, Datas.eHelpPivot.BOT_CENTER, ToolTipData.BGType.Modern);
        data.Add(HelpTooltipInfoData);
    }

    public void OnTooltip(GameObject go, bool state) {
        HelpTooltipDlg helpTooltipDlg = UIFormManager.Instance.GetUIForm<HelpTooltipDlg>();
        if (state) {
            // Placed at the object that raised the event, which need not be the stored widget.
            helpTooltipDlg.transform.position = go.transform.position;
            helpTooltipDlg.SetTooltip(this);
            helpTooltipDlg.gameObject.SetActive(true);
        }
        else {
            helpTooltipDlg.gameObject.SetActive(false);
        }
    }

    public System.Collections.Generic.List<ToolTipData> GetData() {
        return data;
    }

    public string TooltipString() {
        string descStr = AppearanceInfo.EquipmentDesc;
        // With no description, only the white name is returned. Otherwise the description key is
        // localized and added in grey on a second line, e.g. "[FFFFFF]Name[-]\n[AAAAAA]Desc[-]".
        if (string.IsNullOrEmpty(descStr)) {
            return string.Format("[FFFFFF]{0}[-]",
            NTextManager.Instance.GetText(AppearanceInfo.Name) );
        }
        else {
            return string.Format("[FFFFFF]{0}[-]\n[AAAAAA]{1}[-]",
            NTextManager.Instance.GetText(AppearanceInfo.Name),
            NTextManager.Instance.GetText(descStr));
        }
    }

    public UIWidget GetWidget() {
        return widget;
    }

    public Vector2 GetOffset() {
        return Vector2.zero;
    }

    public Datas.eHelpPivot GetPivot() {
        return Datas.eHelpPivot.BOT_CENTER;
    }

    public int FontSize() {
        return 0;
    }
}
