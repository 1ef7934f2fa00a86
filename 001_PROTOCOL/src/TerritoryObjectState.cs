/*
 * Defines the states that the ship controller's coroutine state machine switches between. The base
 * class keeps the owning controller and copies a WORK_INFO or GS_COMMAND_ACK into a private
 * ObjectStateInfo. It also owns one pooled work-progress dialog, which it releases on clear or
 * before making a new one. The Normal and repair states only idle. The Upgrade state builds a
 * progress dialog from its work data on start and registers a callback that returns the controller
 * to Normal.
 */
using UnityEngine;
using System.Collections;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using Datas;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;
using Vector3 = UnityEngine.Vector3;

//타운오브젝트 상태 최상위 클래스
public class TerritoryObjectState : Framework.CFSM.CoState
{
    /// <summary>
    /// Its object hosts the progress dialog, and the completion callbacks call its
    /// ChangeStateNormal.
    /// </summary>
    protected TerritoryObjectController _objectController;
    protected GameObject _TerritorySliderObject;                     //SliderObject
    protected TerritorySlider _TerritorySlider;                     //슬라이더 Mesh
    /// <summary>
    /// Set by UpdateData or a derived constructor. It stays null when the protocol object is
    /// neither a WORK_INFO nor a GS_COMMAND_ACK.
    /// </summary>
    protected ObjectStateInfo _objectStateInfo;
    protected Vector3 _posSliderForCache = new Vector3(-3.5f, 0.5f, 0);
    /// <summary>
    /// Created by Create3DUI. A state holds at most one, because Create3DUI and OnClear return the
    /// previous one to the UI3D pool.
    /// </summary>
    protected N3DWorkInfoDlg _workInfoDlg;

    public TerritoryObjectState(TerritoryObjectController objectController)
    {
        _objectController = objectController;
        _workInfoDlg = null;
    }

    public override void OnStart()
    {

    }

    /// <summary>
    /// Derived states call this from their own OnClear, so every state returns its dialog to the
    /// pool when cleared.
    /// </summary>
    public override void OnClear()
    {
        if (_workInfoDlg != null)
        {
            RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.UI3D, (int)UIFormManager.UI3DFormKIND.N3DWorkInfoDlg), _workInfoDlg.gameObject);
            _workInfoDlg = null;
        }
    }

    /// <summary>
    /// Rebuilds the stored info from either message type. A GS_COMMAND_ACK leaves _WORK_INFO null
    /// and narrows CommandType to a byte. The exact runtime type is compared, so subclasses match
    /// neither branch, and protocol must not be null.
    /// </summary>
    public virtual void UpdateData(object protocol)
    {
        if (protocol.GetType() == typeof(WORK_INFO))
        {
            WORK_INFO workInfo = protocol as WORK_INFO;

            _objectStateInfo = new ObjectStateInfo();
            _objectStateInfo.KIND = workInfo.KIND;
            _objectStateInfo.COMMANDTYPE = workInfo.COMMANDTYPE;
            _objectStateInfo.COUNT = workInfo.COUNT;
            _objectStateInfo.STARTTIME = workInfo.STARTTIME;
            _objectStateInfo.COMPLETETIME = workInfo.COMPLETETIME;
            _objectStateInfo._WORK_INFO = workInfo;
        }
        else if (protocol.GetType() == typeof(GS_COMMAND_ACK))
        {
            GS_COMMAND_ACK workAck = protocol as GS_COMMAND_ACK;

            _objectStateInfo = new ObjectStateInfo();
            _objectStateInfo.KIND = workAck.Kind;
            _objectStateInfo.COMMANDTYPE = (byte)workAck.CommandType;
            _objectStateInfo.COUNT = workAck.Cnt;
            _objectStateInfo.STARTTIME = workAck.StartTime;
            _objectStateInfo.COMPLETETIME = workAck.CompleteTime;
        }

        // Pushes the new start and completion times into an existing dialog; no dialog is created
        // here.
        if (_workInfoDlg)
            _workInfoDlg.UpdateWorkInfo(_objectStateInfo.STARTTIME, _objectStateInfo.COMPLETETIME);
    }

    public override IEnumerator OnUpdate()
    {
        yield return null;
    }

    /// <summary>
    /// Replaces any existing dialog with a new pooled one under the controller's object. The new
    /// dialog is flagged as a time-progress gauge with index 0, the flag the controller's
    /// DeleteShipUpgrade looks for.
    /// </summary>
    protected void Create3DUI(long startUTCTime, long completeUTCTime, string titleString, string iconString, N3DWorkInfo.CompletedFunc completedFunc)
    {
        if (_workInfoDlg != null)
        {
            RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.UI3D, (int)UIFormManager.UI3DFormKIND.N3DWorkInfoDlg), _workInfoDlg.gameObject);
            _workInfoDlg = null;
        }

        N3DWorkInfo work_info = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.ShipWork_TimeProgress, 0);
        work_info.ProgressTitle = titleString;
        work_info.ProgressIcon = iconString;
        work_info.ProgressStartTime_UTC = startUTCTime;
        work_info.ProgressCompleteTime_UTC = completeUTCTime;
        work_info.completedFunc = completedFunc;
        _workInfoDlg = UIFormManager.Instance.InstantiateUIForm3D_from_recycler<N3DWorkInfoDlg>(Recycler.KindId.GetKindValue(Recycler.RecycleType.UI3D, (int)UIFormManager.UI3DFormKIND.N3DWorkInfoDlg), _objectController.gameObject, "UI Root");
        _workInfoDlg.SetWorkInfo(work_info);
    }

    /// <summary>
    /// Holds the fields the states read from either message type.
    /// </summary>
    protected class ObjectStateInfo
    {
        public int KIND;
        public int COUNT;
        public byte COMMANDTYPE;
        public long STARTTIME;
        public long COMPLETETIME;
        public WORK_INFO _WORK_INFO;
    }

}

public class TerritoryObjectState_Normal : TerritoryObjectState
{
    public TerritoryObjectState_Normal(TerritoryObjectController objectController) : base(objectController)
    {
    }

    public override void OnStart()
    {
        // Installs an updater that yields every frame and does nothing else.
        SetCoUpdater(OnUpdate());
    }

    public override void OnClear()
    {
        base.OnClear();
    }

    public override IEnumerator OnUpdate()
    {
        while (true)
            yield return null;
    }
}

public class TerritoryObjectState_Upgrade : TerritoryObjectState
{
    public TerritoryObjectState_Upgrade(TerritoryObjectController objectController, object protocol) : base(objectController)
    {
        // OnStart reads _objectStateInfo, so protocol must be a WORK_INFO or a GS_COMMAND_ACK.
        if (protocol.GetType() == typeof(WORK_INFO))
        {
            WORK_INFO workInfo = protocol as WORK_INFO;

            _objectStateInfo = new ObjectStateInfo();
            _objectStateInfo.KIND = workInfo.KIND;
            _objectStateInfo.COMMANDTYPE = workInfo.COMMANDTYPE;
            _objectStateInfo.COUNT = workInfo.COUNT;
            _objectStateInfo.STARTTIME = workInfo.STARTTIME;
            _objectStateInfo.COMPLETETIME = workInfo.COMPLETETIME;
            _objectStateInfo._WORK_INFO = workInfo;
        }
        else if (protocol.GetType() == typeof(GS_COMMAND_ACK))
        {
            GS_COMMAND_ACK workAck = protocol as GS_COMMAND_ACK;

            _objectStateInfo = new ObjectStateInfo();
            _objectStateInfo.KIND = workAck.Kind;
            _objectStateInfo.COMMANDTYPE = (byte)workAck.CommandType;
            _objectStateInfo.COUNT = workAck.Cnt;
            _objectStateInfo.STARTTIME = workAck.StartTime;
            _objectStateInfo.COMPLETETIME = workAck.CompleteTime;
        }
    }

    public override void OnStart()
    {
        SetCoUpdater(OnUpdate());

        string numString = string.Empty;
        string iconString = string.Empty;
        // Title and icon stay empty when there is no upgrade data for the kind.
        ShipUpgradeInfoData data = ShipUpgradeInfo.Find(_objectStateInfo.KIND);
        if (data != null)
        {
            // The title is the kind's last two decimal digits plus one, padded to two digits. Kind
            // 1203 gives 3 + 1 = 04, and kind 1299 gives 99 + 1 = 100.
            numString = ((_objectStateInfo.KIND % 100) + 1).ToString("d2");
            iconString = data.Icon;
        }

        // Process_UpgradeComplete is handed to the dialog as its completion callback.
        Create3DUI(_objectStateInfo.STARTTIME, _objectStateInfo.COMPLETETIME, numString, iconString, Process_UpgradeComplete);
    }

    public override void OnClear()
    {
        base.OnClear();
    }

    public override IEnumerator OnUpdate()
    {
        while (true)
            yield return null;
    }

    //업그레이드 완료 콜백
    public void Process_UpgradeComplete()
    {
        // Returning to Normal also resets the ship data status and clears its work info.
        _objectController.ChangeStateNormal();
    }
}

/// <summary>
/// Stores its work data but creates no progress dialog on start.
/// </summary>
public class TerritoryObjectState_repair : TerritoryObjectState
{
    public TerritoryObjectState_repair(TerritoryObjectController objectController, object protocol) : base(objectController)
    {
        if (protocol.GetType() == typeof(WORK_INFO))
        {
            WORK_INFO workInfo = protocol as WORK_INFO;

            _objectStateInfo = new ObjectStateInfo();
            _objectStateInfo.KIND = workInfo.KIND;
            _objectStateInfo.COMMANDTYPE = workInfo.COMMANDTYPE;
            _objectStateInfo.COUNT = workInfo.COUNT;
            _objectStateInfo.STARTTIME = workInfo.STARTTIME;
            _objectStateInfo.COMPLETETIME = workInfo.COMPLETETIME;
            _objectStateInfo._WORK_INFO = workInfo;
        }
        else if (protocol.GetType() == typeof(GS_COMMAND_ACK))
        {
            GS_COMMAND_ACK workAck = protocol as GS_COMMAND_ACK;

            _objectStateInfo = new ObjectStateInfo();
            _objectStateInfo.KIND = workAck.Kind;
            _objectStateInfo.COMMANDTYPE = (byte)workAck.CommandType;
            _objectStateInfo.COUNT = workAck.Cnt;
            _objectStateInfo.STARTTIME = workAck.StartTime;
            _objectStateInfo.COMPLETETIME = workAck.CompleteTime;
        }
    }

    public override void OnStart()
    {
        SetCoUpdater(OnUpdate());
    }

    public override void OnClear()
    {
        base.OnClear();
    }

    public override IEnumerator OnUpdate()
    {
        while (true)
            yield return null;
    }

    //수리 완료 콜백
    public void Process_RepairComplete()
    {
        _objectController.ChangeStateNormal();
    }
}
