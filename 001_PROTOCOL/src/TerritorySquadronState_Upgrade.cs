/*
 * Represents a squadron's upgrade-in-progress state, built from either a work-info record or a
 * command acknowledgement whose values are copied into the same state fields. OnStart registers an
 * idle coroutine and shows a 3D timer UI spanning the start and completion times. The UI's
 * callback returns the controller to its normal state when the work completes. Command types 49
 * and 50 show the localized repair label in place of the upgrade level and icon.
 */
using System.Collections;
using Datas;

public class TerritorySquadronState_Upgrade : TerritorySquadronState
{
    public TerritorySquadronState_Upgrade(TerritorySquadronController objectController, object protocol) : base(objectController)
    {
        // Types are compared exactly, so a subclass of either type matches neither branch and no
        // state info is built here.
        if (protocol.GetType() == typeof(PROTOCOL.COMMON.WORK_INFO))
        {
            PROTOCOL.COMMON.WORK_INFO workInfo = protocol as PROTOCOL.COMMON.WORK_INFO;
            _objectStateInfo = new TerritorySquadronState.ObjectStateInfo();
            _objectStateInfo.KIND = workInfo.KIND;
            _objectStateInfo.COMMANDTYPE = workInfo.COMMANDTYPE;
            _objectStateInfo.COUNT = workInfo.COUNT;
            _objectStateInfo.STARTTIME = workInfo.STARTTIME;
            _objectStateInfo.COMPLETETIME = workInfo.COMPLETETIME;
            // Only this path keeps the original record; the acknowledgement path leaves _WORK_INFO
            // unset.
            _objectStateInfo._WORK_INFO = workInfo;
        }
        else if (protocol.GetType() == typeof(PROTOCOL.FLATBUFFERS.GS_COMMAND_ACK))
        {
            PROTOCOL.FLATBUFFERS.GS_COMMAND_ACK commandAck = protocol as PROTOCOL.FLATBUFFERS.GS_COMMAND_ACK;
            _objectStateInfo = new TerritorySquadronState.ObjectStateInfo();
            _objectStateInfo.KIND = commandAck.Kind;
            // The command type is narrowed to a byte to fit the shared field.
            _objectStateInfo.COMMANDTYPE = (byte)commandAck.CommandType;
            _objectStateInfo.COUNT = commandAck.Cnt;
            _objectStateInfo.STARTTIME = commandAck.StartTime;
            _objectStateInfo.COMPLETETIME = commandAck.CompleteTime;
        }
    }

    public override void OnStart()
    {
        SetCoUpdater(OnUpdate());
        string infoNo = string.Empty;
        string infoFileName = string.Empty;
        ShipUpgradeInfoData shipUpgradeInfoData = ShipUpgradeInfo.Find(_objectStateInfo.KIND);
        if (shipUpgradeInfoData != null)
        {
            // The level label is the kind's last two digits plus one, zero-padded: kind 1203 gives
            // 3 + 1, shown as 04.
            infoNo = (_objectStateInfo.KIND % 100 + 1).ToString("d2");
            infoFileName = shipUpgradeInfoData.Icon;
        }
        if (_objectStateInfo.COMMANDTYPE == 49)
        {
            Create3DUI(_objectStateInfo.STARTTIME, _objectStateInfo.COMPLETETIME, ValtaNix.NTextManager.Instance.GetText("UI_RAMPART_REPAIR_BUTTON"), string.Empty, Process_UpgradeComplete);
        }
        else if (_objectStateInfo.COMMANDTYPE == 50)
        {
            Create3DUI(_objectStateInfo.STARTTIME, _objectStateInfo.COMPLETETIME, ValtaNix.NTextManager.Instance.GetText("UI_RAMPART_REPAIR_BUTTON"), string.Empty, Process_UpgradeComplete);
        }
        else
        {
            Create3DUI(_objectStateInfo.STARTTIME, _objectStateInfo.COMPLETETIME, infoNo, infoFileName, Process_UpgradeComplete);
        }
    }

    public override void OnClear()
    {
        base.OnClear();
    }

    public override IEnumerator OnUpdate()
    {
        // Yields every frame and does no work; the state ends through Process_UpgradeComplete, not
        // by this loop finishing.
        while (true)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Invoked by the 3D UI when the timer completes.
    /// </summary>
    public void Process_UpgradeComplete()
    {
        _objectController.ChangeStateNormal();
    }
}
