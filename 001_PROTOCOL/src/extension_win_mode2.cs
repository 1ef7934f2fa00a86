/*
 * Shows one explanation row in an extension window. The Info class carries a text key, a list of
 * point kinds and a flag, and the item class turns that key into its title label. BindControls
 * must run before SetInfo, because SetInfo writes to the label fetched there. When the flag is
 * set, a click anywhere on the row opens a method popup and hands it the same key and point kinds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PROTOCOL.COMMON;
using UnityEngine;
using Datas;
using ValtaNix;
using Vector3 = UnityEngine.Vector3;


public class ExtWindowItem_DailyEventExplainInfo : ExtensionWindowItemInfo
{
    public string explain = null;
    public List<int> pointKind = new List<int>();
    /// <summary>
    /// When false, clicks on the row do nothing.
    /// </summary>
    public bool isExplain = true;

    public ExtWindowItem_DailyEventExplainInfo(string _explain, List<int> _pointKind, bool _isExplain)
    {
        explain = _explain;
        pointKind = _pointKind;
        isExplain = _isExplain;

        return;
    }
}

public class ExtWindowItem_DailyEventExplain : ExtensionWindowItem
{
    private static System.Text.StringBuilder localstr = new System.Text.StringBuilder(16);


    public enum Components
    {
        Label_Method,
        Btn_Move,
        Btn_Explain
    }


    #region UI Components

    private UILabel txt_title = null;
    private UIButton btn_detail = null;

    #endregion

    private ExtWindowItem_DailyEventExplainInfo _info = null;

    public ExtWindowItem_DailyEventExplain()
    {
        return;
    }


    #region Public properties

    public ExtWindowItem_DailyEventExplainInfo info
    {
        get { return _info; }
    }

    #endregion


    #region Extension methods

    public override void BindControls()
    {
        base.BindControls();
        this.BindControl<Components>();

        txt_title = GetControl<UILabel>(Components.Label_Method);
        btn_detail = GetControl<UIButton>(Components.Btn_Move);
        return;
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        // The listener sits on the item's own GameObject, so the whole row takes the click, not a
        // child button.
        UIEventListener.Get(gameObject).onClick = OnClickDetail;

        // Moves the row to world x zero and keeps its y and z.
        Vector3 vtemp = transform.position;
        vtemp.x = 0f;

        transform.position = vtemp;
        return;
    }

    public override void SetInfo(ExtensionWindowItemInfo pInfo)
    {
        base.SetInfo(pInfo);
        _info = (ExtWindowItem_DailyEventExplainInfo)pInfo;

        // explain is a text key, and the label gets its localized string.
        txt_title.text = NTextManager.Instance.GetText(_info.explain);

        // The move button stays hidden, so clicks reach only the row-level listener.
        SetActive(Components.Btn_Move, false);
        return;
    }

    #endregion

    #region Event handlers

    private void OnClickDetail(GameObject go)
    {
        // Ignores clicks before SetInfo has run, and on rows built with isExplain off.
        if (_info == null) return;
        if (!_info.isExplain) return;

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        DailyEventMethodPopupDlg dlg = UIFormManager.Instance.GetUIForm<DailyEventMethodPopupDlg>("HellEventMethodPopupDlg", "UI Root");
        if (dlg != null)
        {
            dlg.SetPointKind(_info.pointKind);
            // The popup gets the raw key, not the localized string used for the row label.
            dlg.SetTitleString(_info.explain);
            dlg.Open();
        }

        return;
    }

    #endregion
}
