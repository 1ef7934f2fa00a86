/*
 * Drives the full-screen 360° preview of an aircraft, army unit or ship shown by HangarManager.
 * The opener calls one of the SetInfo overloads, which starts the matching HangarManager view and
 * routes drags on the back collider to its receiver. The opener also supplies an IHangar360Caller
 * that handles the left, right and return buttons. Only aircraft fill the title and detail panel,
 * and ChangeInfo swaps the aircraft while the view stays open. Closing runs HangarManager.EndView
 * and clears the drag events through _closeFunc.
 */
using UnityEngine;
using System.Collections.Generic;
using Datas;
using ScrollGrid;
using Vector2 = UnityEngine.Vector2;
using ValtaNix;

public class Hangar360PreviewDlg : UIForm
{
    #region Editor delegation
    /// <summary>
    /// Keys looked up by GetControl and GetTransform once BindControl&lt;Components&gt;() has bound
    /// them.
    /// </summary>
    public enum Components
    {
        Back_Collider,

        Label_Title,
        DetailInfo,
        Label_Name,
        Label_Grade,
        Label_DetailInfo,

        Debuff_Having,
        Label_DebuffName,
        Label_DebuffInfo,

        Debuff_NoHaving,
        Label_DebuffNohavingInfo,

        MoreInfo_Popup_Grid_Info,

        Button_Return,

        ControlMessage,
        Label_ControlMessage,

        Button_DefaultSetting,

        Button_DetailInfo,

        Button_Left,
        Button_Right,
        Button_Toggle_Play,
    }
    #endregion

    #region Member variable declaration
    private InfinityGrid MoreInfo_Popup_Grid_Info = null;

    /// <summary>
    /// Input surface on Back_Collider; its first drag hides the control message, and SetInfo adds
    /// HangarManager's drag receiver to it.
    /// </summary>
    private NGUIDragEventReceiver viewInput = null;

    private GameObject detailInfo = null;
    /// <summary>
    /// Stays true until the first drag; after that the control message is not shown again, even
    /// when the detail panel closes.
    /// </summary>
    private bool showControlMessage;

    /// <summary>
    /// Set by SetInfo and may be null; every button handler checks it before forwarding, and the
    /// bool results are ignored here.
    /// </summary>
    private IHangar360Caller caller;
    private AircraftInfoData squadronInfo;
    private ArmyInfoData armyInfo;
    private ShipInfoData shipInfo;
    #endregion

    #region Class
    /// <summary>
    /// Implemented by the opener to step to the previous or next unit and to react after the
    /// preview closes.
    /// </summary>
    public interface IHangar360Caller
    {
        bool OnClickLeft();
        bool OnClickRight();
        bool OnReturn();
    }
    #endregion

    #region Method
    public override void Init()
    {
        base.Init();

        showControlMessage = true;
        GetTransform(Components.ControlMessage).gameObject.SetActive(true);

        detailInfo = GetTransform(Components.DetailInfo).gameObject;
        MoreInfo_Popup_Grid_Info = GetControl<InfinityGrid>(Components.MoreInfo_Popup_Grid_Info);

        if (MoreInfo_Popup_Grid_Info != null)
        {
            GameObject item = MoreInfo_Popup_Grid_Info._serializeInfo.item;
            // The grid's item template gets a GridItem_Hangar360PreviewDlg component and is
            // hidden; the grid starts with an empty list.
            item.AddComponent<GridItem_Hangar360PreviewDlg>();
            item.SetActive(false);

            List<object> grid_list = new List<object>();

            MoreInfo_Popup_Grid_Info.Init(grid_list, item);
        }

        viewInput = GetControl<NGUIDragEventReceiver>(Components.Back_Collider);
        // Clearing first drops handlers left from an earlier use of the form, so DragStart is
        // attached only once.
        viewInput.ClearEvents();
        viewInput.DragStart += delegate (Vector2 p)
        {
            showControlMessage = false;
            GetTransform(Components.ControlMessage).gameObject.SetActive(false);
        };

        UIToggle toggle = GetControl<UIToggle>(Components.Button_Toggle_Play);
        // The auto-spin toggle starts off; OnButton_Toggle_Play flips HangarManager's auto-spin on
        // each change.
        toggle.value = false;

        // The assignment replaces any earlier close delegate, then ClearEvents is appended so
        // closing both ends the hangar view and detaches the drag receivers.
        _closeFunc = HangarManager.EndView;
        _closeFunc += viewInput.ClearEvents;
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, OnButton_Return);
        BindEvent<UIButton>(Components.Button_DefaultSetting, OnButton_DefaultSetting);
        BindEvent<UIButton>(Components.Button_DetailInfo, OnButton_DetailInfo);
        BindEvent<UIButton>(Components.Button_Left, OnButton_Left);
        BindEvent<UIButton>(Components.Button_Right, OnButton_Right);
        BindEvent<UIToggle>(Components.Button_Toggle_Play, OnButton_Toggle_Play);
    }

#region Button event
    private void OnButton_Return()
    {
        // The caller is notified only after this form has been hidden and closed.
        Hide();
        Close();

        if (caller != null) caller.OnReturn();
    }

    private void OnButton_DefaultSetting()
    {
        HangarManager.InitCameraTransform();
    }

    private void OnButton_DetailInfo()
    {
        // Flips the detail panel; the control message is shown only while the panel is hidden and
        // no drag has happened yet.
        bool showDetail = (detailInfo.activeSelf == false);

        detailInfo.SetActive(showDetail);

        if (showControlMessage) GetTransform(Components.ControlMessage).gameObject.SetActive(showDetail == false);
    }

    private void OnButton_Left()
    {
        if (caller != null) caller.OnClickLeft();
    }

    private void OnButton_Right()
    {
        if (caller != null) caller.OnClickRight();
    }

    private void OnButton_Toggle_Play()
    {
        HangarManager.ToggleAutoSpin();
    }
#endregion

    internal void SetInfo(IHangar360Caller caller, AircraftInfoData squadronInfo)
    {
        this.caller = caller;
        this.squadronInfo = squadronInfo;
        HangarManager.StartAircraftView(squadronInfo.Kind);
        // Drags on the back collider now also reach the HangarManager view started above.
        viewInput.AddReceiver(HangarManager.GetDragEventReceiver());

        SetStatus(squadronInfo);
    }

    internal void SetInfo(IHangar360Caller caller, ArmyInfoData armyInfo)
    {
        this.caller = caller;
        this.armyInfo = armyInfo;
        HangarManager.StartArmyView(armyInfo.Kind);
        viewInput.AddReceiver(HangarManager.GetDragEventReceiver());

        // Army units have no status to show: SetStatus returns at once on null, so the title and
        // detail labels keep their previous text.
        SetStatus(null);
    }

    internal void SetInfo(IHangar360Caller caller, ShipInfoData shipInfo)
    {
        this.caller = caller;
        this.shipInfo = shipInfo;
        HangarManager.StartShipView(shipInfo.Kind);
        viewInput.AddReceiver(HangarManager.GetDragEventReceiver());

        SetStatus(null);
    }

    internal void ChangeInfo(AircraftInfoData squadronInfo)
    {
        this.squadronInfo = squadronInfo;
        // Only the model changes; no new drag receiver is added because SetInfo already added one.
        HangarManager.ChangeAircraft(squadronInfo.Kind);

        SetStatus(squadronInfo);
    }

    internal void SetArrowButtonState<T>(List<T> list, int index)
    {
        // Example: for a 3-item list, index 0 disables Left and enables Right, and index 2 enables
        // Left and disables Right, as judged by IsInRange.
        bool leftEnable = list.IsInRange(index - 1);
        bool rightEnable = list.IsInRange(index + 1);

        GetControl<UIButton>(Components.Button_Left).isEnabled = leftEnable;
        GetControl<UIButton>(Components.Button_Right).isEnabled = rightEnable;
    }

    private void SetStatus(AircraftInfoData squadronInfo)
    {
        if (null == squadronInfo) return;

        // The name is resolved through NTextManager; the format string only wraps it.
        SetText(Components.Label_Title, string.Format("{0}", NTextManager.Instance.GetText(squadronInfo.Name)));

        if (MoreInfo_Popup_Grid_Info != null)
        {
            // The detail panel is made active while its labels are written, then restored to its
            // earlier visibility, so this update neither opens nor closes it.
            bool isShow = detailInfo.activeSelf;

            detailInfo.SetActive(true);

            SetText(Components.Label_Name, string.Format("{0}", NTextManager.Instance.GetText(squadronInfo.Name)));
            SetText(Components.Label_Grade, string.Format("{0}", PublicUIMethod.GetSquadronGradeStringKey(squadronInfo.Grade)));
            SetText(Components.Label_DetailInfo, string.Format("{0}", NTextManager.Instance.GetText(squadronInfo.Instruction)));

            // The debuff area always shows the no-debuff variant with the
            // CROWD_CONTROL_INSTRUCTION_BUILD text.
            SetActive(Components.Debuff_Having, false);
            SetActive(Components.Debuff_NoHaving, true);
            SetText(Components.Label_DebuffNohavingInfo, NTextManager.Instance.GetText("CROWD_CONTROL_INSTRUCTION_BUILD"));

            detailInfo.SetActive(isShow);
        }
    }
    #endregion
}
