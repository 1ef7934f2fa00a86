/*
 * Row showing one localized explanation line; a click anywhere on the row opens
 * HellEventMethodPopupDlg with the row's point kind and text key. Rows created with isExplain
 * false ignore clicks.
 */
using UnityEngine;
using System.Text;
using Datas;
using ValtaNix;
using Vector3 = UnityEngine.Vector3;

public class ExtWindowItem_HellEventExplainInfo : ExtensionWindowItemInfo
{
    public string explain;
    public int pointKind;
    public bool isExplain = true;
    
    public ExtWindowItem_HellEventExplainInfo(string _explain, int _pointKind, bool _isExplain)
    {
        explain = _explain;
        pointKind = _pointKind;
        isExplain = _isExplain;
    }
}

public class ExtWindowItem_HellEventExplain : ExtensionWindowItem
{
    public enum Components
    {
        Label_Method,
        Btn_Move,
        Btn_Explain,
    }

    UILabel txt_title;
    UIButton btn_detail;

    static System.Text.StringBuilder localstr = new System.Text.StringBuilder(16);
    ExtWindowItem_HellEventExplainInfo _info;

    public ExtWindowItem_HellEventExplainInfo info
    {
        get { return _info; }
    }

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();

        txt_title = GetControl<UILabel>(Components.Label_Method);
        btn_detail = GetControl<UIButton>(Components.Btn_Move);
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        UIEventListener.Get(gameObject).onClick = OnClickDetail;

        // Moves the row to world x = 0 while keeping its y and z, once, when events are bound.
        transform.position = new Vector3(0, transform.position.y, transform.position.z);
    }

    public override void SetInfo(ExtensionWindowItemInfo pInfo)
    {
        base.SetInfo(pInfo);
        _info = (ExtWindowItem_HellEventExplainInfo)pInfo;

        // explain is a text key; the popup later receives the same key, not the translated text.
        txt_title.text = NTextManager.Instance.GetText(_info.explain);

        // The move button is hidden on every SetInfo, so only the row itself reacts to clicks.
        SetActive(Components.Btn_Move, false);
    }

    void OnClickDetail(GameObject go)
    {
        if (_info == null)
            return;

        // Non-explain rows return before the click sound, so a click on them plays nothing.
        if(!_info.isExplain)
                return;

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        // If GetUIForm returns null, the click only plays the sound.
        HellEventMethodPopupDlg dlg = UIFormManager.Instance.GetUIForm<HellEventMethodPopupDlg>("HellEventMethodPopupDlg", "UI Root");
        if (dlg != null)
        {
            dlg.SetPointKind(_info.pointKind);
            dlg.SetTitleString(_info.explain);
            dlg.Open();
        }
    }
}
