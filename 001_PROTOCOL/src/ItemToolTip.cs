/*
 * Hover tooltip for an item kind. The constructor looks the kind up in ItemInfo, and OnTooltip,
 * which HelpFormManager.SetSpriteTooltip wires up, puts the shared HelpTooltipDlg at the hovered
 * object and passes itself in. TooltipString gives the white name and, when one exists, a grey
 * description.
 */
using Datas;


using UnityEngine;
using ValtaNix;
using Vector2 = UnityEngine.Vector2;

public class ItemToolTip : ITooltip {
    ItemInfoData itemInfo;
    UIWidget widget;
    Vector2 widgetSize = Vector2.zero;
    Vector2 offset = Vector2.zero;
    
    /// <summary>
    /// The default offset is (0, 0), and GetOffset returns the offset unchanged.
    /// </summary>
    public ItemToolTip(int itemKind, UIWidget widget, Vector2 offset = default(Vector2)) {
        this.widget = widget;
        itemInfo = ItemInfo.Find(itemKind);
        this.offset = offset;
    }

    public void OnTooltip(GameObject go, bool state) {
        HelpTooltipDlg helpTooltipDlg = UIFormManager.Instance.GetUIForm<HelpTooltipDlg>();
        // Does nothing while the tooltip dialog is unavailable.
        if (helpTooltipDlg == null) {
            return;
        }
        if (state) {
            helpTooltipDlg.transform.position = go.transform.position;
            helpTooltipDlg.SetTooltip(this);
            helpTooltipDlg.gameObject.SetActive(true);
        }
        else {
            helpTooltipDlg.gameObject.SetActive(false);
        }
    }

    public Datas.eHelpPivot GetPivot() {
        return Datas.eHelpPivot.BOT_CENTER;

    }

    public string TooltipString() {
        string descStr = PublicUIMethod.GetDescKeyString(itemInfo);
        // GetDescKeyString yields a text key. When it is empty the tooltip shows the name only;
        // otherwise both keys pass through GetText.
        if (string.IsNullOrEmpty(descStr)) {
            return string.Format("[FFFFFF]{0}[-]",
            NTextManager.Instance.GetText(itemInfo.Name) );
        }
        else {
            return string.Format("[FFFFFF]{0}[-]\n[AAAAAA]{1}[-]",
            NTextManager.Instance.GetText(itemInfo.Name),
            NTextManager.Instance.GetText(descStr));
        }
    }

    public UIWidget GetWidget() {
        return widget;
    }

    public int FontSize() {
        return 0;
    }

    public Vector2 GetOffset() {
        return offset;
    }
}
