/*
 * Lets the player pick one of four rally wait lengths, then hands off to the attack organization
 * dialog with that wait in seconds. Open labels the four time buttons with either the fast or the
 * normal minute values. LabelSeconds repeats the same test, so each click handler converts exactly
 * the minutes its label shows. Callers set targetinfo, isLv6Resource and, through
 * SetSelectCityKind, the city kind before the player clicks, because each handler reads all three
 * to find the trade port and build the rally data. Close resets the fields of targetinfo.
 */
using System;
using DEFINE;
using UnityEngine;

public class AssembleTimeDlg : UIForm
{
    public enum Components
    {
        Back_Collider = 0, 
        Button_5M, 
        Button_10M, 
        Button_15M, 
        Button_30M, 
        Button_X, 
        Label_5M, 
        Label_10M, 
        Label_15M, 
        Label_30M, 
        Label_TestRally, 
        Button_TestRally, 
        Button_Up1, 
        Button_Up10, 
        Button_Down1, 
        Button_Down10, 
        Label_TotalRally
    }

    /// <summary>
    /// Describes the rally target. Its IsAI flag is one of the two inputs that switch the dialog to
    /// the fast wait lengths.
    /// </summary>
    public class TargetInfo
    {
        public bool IsAI;

        public short TargetLevel;

        public TargetInfo(bool ai, short level)
        {
            IsAI = ai;
            TargetLevel = level;
        }

        /// <summary>
        /// Close calls this, so a later Open shows the normal lengths unless IsAI is set again or
        /// isLv6Resource is true.
        /// </summary>
        public void Clear()
        {
            IsAI = false;
            TargetLevel = 0;
        }
    }

    /// <summary>
    /// Stays -1 until SetSelectCityKind is called. The handlers pass it unchanged to
    /// GetTradePortPosition and to the rally data.
    /// </summary>
    private int selectCityKind = -1;
    public TargetInfo targetinfo;
    /// <summary>
    /// When true, this selects the fast lengths even if targetinfo is null or is not an AI target.
    /// </summary>
    public bool isLv6Resource = false;

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();
    }

    /// <summary>
    /// Only the four time buttons, the back collider and the X button get handlers. The test-rally
    /// and up/down controls listed in Components are bound as controls, get no events, and are
    /// hidden in Open.
    /// </summary>
    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_5M, new EventDelegate.Callback(OnClick_Button_5M));
        this.BindEvent<UIButton>(Components.Button_10M, new EventDelegate.Callback(OnClick_Button_10M));
        this.BindEvent<UIButton>(Components.Button_15M, new EventDelegate.Callback(OnClick_Button_15M));
        this.BindEvent<UIButton>(Components.Button_30M, new EventDelegate.Callback(OnClick_Button_30M));
        this.BindEvent<UIButton>(Components.Back_Collider, new EventDelegate.Callback(OnClick_EmptySpace));
        this.BindEvent<UIButton>(Components.Button_X, new EventDelegate.Callback(OnClick_Close));
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Open()
    {
        base.Open();

        // && binds tighter than ||, so this reads (targetinfo set and AI) or isLv6Resource. For
        // example, a null targetinfo with isLv6Resource true still takes the fast branch.
        // LabelSeconds must keep the same test, or a button would send a wait that differs from
        // its label.
        if (targetinfo != null && targetinfo.IsAI || isLv6Resource)
        {
            // Each label is the configured minute count followed by the localized minute unit
            // text. The fast branch shows RallyFast1, 5, 10 and 15 where the normal branch shows
            // RallyNormal5, 10, 15 and 30.
            SetText(Components.Label_5M, string.Format("{0}{1}", Datas.ConstInfo.RallyFast1, ValtaNix.NTextManager.Instance.GetText("MEASURE_MINUTE_COUNT")));
            SetText(Components.Label_10M, string.Format("{0}{1}", Datas.ConstInfo.RallyFast5, ValtaNix.NTextManager.Instance.GetText("MEASURE_MINUTE_COUNT")));
            SetText(Components.Label_15M, string.Format("{0}{1}", Datas.ConstInfo.RallyFast10, ValtaNix.NTextManager.Instance.GetText("MEASURE_MINUTE_COUNT")));
            SetText(Components.Label_30M, string.Format("{0}{1}", Datas.ConstInfo.RallyFast15, ValtaNix.NTextManager.Instance.GetText("MEASURE_MINUTE_COUNT")));
        }
        else
        {
            SetText(Components.Label_5M, string.Format("{0}{1}", Datas.ConstInfo.RallyNormal5, ValtaNix.NTextManager.Instance.GetText("MEASURE_MINUTE_COUNT")));
            SetText(Components.Label_10M, string.Format("{0}{1}", Datas.ConstInfo.RallyNormal10, ValtaNix.NTextManager.Instance.GetText("MEASURE_MINUTE_COUNT")));
            SetText(Components.Label_15M, string.Format("{0}{1}", Datas.ConstInfo.RallyNormal15, ValtaNix.NTextManager.Instance.GetText("MEASURE_MINUTE_COUNT")));
            SetText(Components.Label_30M, string.Format("{0}{1}", Datas.ConstInfo.RallyNormal30, ValtaNix.NTextManager.Instance.GetText("MEASURE_MINUTE_COUNT")));
        }
        // These controls are hidden on every open, so only the four time buttons and the close
        // controls can be used.
        SetActive(Components.Button_TestRally, false);
        SetActive(Components.Button_Up1, false);
        SetActive(Components.Button_Up10, false);
        SetActive(Components.Button_Down1, false);
        SetActive(Components.Button_Down10, false);
        SetActive(Components.Label_TotalRally, false);
    }

    public override void Close()
    {
        base.Close();

        // targetinfo is public and may never be assigned, hence the null check. Clear resets the
        // object in place instead of dropping the reference.
        if(targetinfo != null)
        {
            targetinfo.Clear();
        }
    }

    public void SetSelectCityKind(int citykind)
    {
        selectCityKind = citykind;
    }

    private void OnClick_Close()
    {
        PublicSoundMethod.PlayClickCommon();

        Close();
    }

    /// <summary>
    /// All four time handlers follow the same steps and differ only in the wait passed to
    /// SetUI_Rally: the seconds of the minutes their label shows. The trade port position is truncated to short for the rally data.
    /// </summary>
    void OnClick_Button_5M()
    {
        // The wait is computed here, at click time, so the callback below captures a fixed value.
        // It does not read targetinfo later, after Close may have reset it. In the normal branch
        // with RallyNormal5 set to 5, waitSec is 300.
        long waitSec = LabelSeconds(Datas.ConstInfo.RallyFast1, Datas.ConstInfo.RallyNormal5);
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        GameLogic.Field.FieldType ft = User.Instance.Field_Type;
        Vector2 vtTradePort = FieldMapManager.Get(ft).fMap.GetTradePortPosition(selectCityKind);

        // OpenUI receives a callback and the rally data. The callback opens the rally variant of
        // the organization form and receives the chosen departure side together with the data
        // object, which it casts back to the rally type.
        AttackOrganizationDlg.OpenUI(delegate (GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
        {
            AttackOrganizationDlg_Rally dlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Rally>("AttackOrganizationDlg", "UI Root");

            // If no form is returned, SetUI_Rally is skipped and the chosen wait is not applied.
            if (dlg)
            {
                // The as cast yields null if the data handed back is not rally data.
                dlg.SetUI_Rally(data as AttackOrganizationData_Rally, side, waitSec);
            }
        }, new AttackOrganizationData_Rally((short)vtTradePort.x, (short)vtTradePort.y, selectCityKind, targetinfo));

        // This form closes right after the organization dialog is requested, whether or not that
        // dialog later invokes the callback.
        UIFormManager.Instance.CloseUIForm<AssembleTimeDlg>("AssembleTimeDlg");
    }

    void OnClick_Button_10M()
    {
        // These are the same steps as the 5-minute handler. Only the minute pair differs: fast
        // RallyFast5 or normal RallyNormal10.
        long waitSec = LabelSeconds(Datas.ConstInfo.RallyFast5, Datas.ConstInfo.RallyNormal10);
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        GameLogic.Field.FieldType ft = User.Instance.Field_Type;
        Vector2 vtTradePort = FieldMapManager.Get(ft).fMap.GetTradePortPosition(selectCityKind);

        AttackOrganizationDlg.OpenUI(delegate (GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
        {
            AttackOrganizationDlg_Rally dlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Rally>("AttackOrganizationDlg", "UI Root");

            if (dlg)
            {
                dlg.SetUI_Rally(data as AttackOrganizationData_Rally, side, waitSec);
            }
        }, new AttackOrganizationData_Rally((short)vtTradePort.x, (short)vtTradePort.y, selectCityKind, targetinfo));

        UIFormManager.Instance.CloseUIForm<AssembleTimeDlg>("AssembleTimeDlg");
    }

    void OnClick_Button_15M()
    {
        // The minute pair here is fast RallyFast10 or normal RallyNormal15.
        long waitSec = LabelSeconds(Datas.ConstInfo.RallyFast10, Datas.ConstInfo.RallyNormal15);
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        GameLogic.Field.FieldType ft = User.Instance.Field_Type;
        Vector2 vtTradePort = FieldMapManager.Get(ft).fMap.GetTradePortPosition(selectCityKind);

        AttackOrganizationDlg.OpenUI(delegate (GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
        {
            AttackOrganizationDlg_Rally dlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Rally>("AttackOrganizationDlg", "UI Root");

            if (dlg)
            {
                dlg.SetUI_Rally(data as AttackOrganizationData_Rally, side, waitSec);
            }
        }, new AttackOrganizationData_Rally((short)vtTradePort.x, (short)vtTradePort.y, selectCityKind, targetinfo));

        UIFormManager.Instance.CloseUIForm<AssembleTimeDlg>("AssembleTimeDlg");
    }

    void OnClick_Button_30M()
    {
        // The minute pair here is fast RallyFast15 or normal RallyNormal30.
        long waitSec = LabelSeconds(Datas.ConstInfo.RallyFast15, Datas.ConstInfo.RallyNormal30);
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        GameLogic.Field.FieldType ft = User.Instance.Field_Type;
        Vector2 vtTradePort = FieldMapManager.Get(ft).fMap.GetTradePortPosition(selectCityKind);

        AttackOrganizationDlg.OpenUI(delegate (GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
        {
            AttackOrganizationDlg_Rally dlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Rally>("AttackOrganizationDlg", "UI Root");

            if (dlg)
            {
                dlg.SetUI_Rally(data as AttackOrganizationData_Rally, side, waitSec);
            }
        }, new AttackOrganizationData_Rally((short)vtTradePort.x, (short)vtTradePort.y, selectCityKind, targetinfo));

        UIFormManager.Instance.CloseUIForm<AssembleTimeDlg>("AssembleTimeDlg");
    }
    /// <summary>The seconds of the minutes a time button's label shows (Open's choice of the fast or the normal lengths).</summary>
    long LabelSeconds(int fastMinutes, int normalMinutes)
    {
        // The 60L literal makes the multiplication long. For example, the fast branch with
        // fastMinutes 15 gives 900.
        return 60L * (targetinfo != null && targetinfo.IsAI || isLv6Resource ? fastMinutes : normalMinutes);
    }

    private void OnClick_EmptySpace()
    {
        // Closing through the backdrop plays no click sound, unlike OnClick_Close.
        Close();
    }
}
