/*
 * Base state for a squadron controller's CoFSM. It keeps the owning controller and an optional
 * work-info dialog, and turns incoming protocol data into an ObjectStateInfo snapshot. OnClear
 * returns the dialog to its UI pool, and the default OnUpdate yields a single frame and ends.
 */
using Framework.CFSM;
using PROTOCOL;
using System.Collections;
using UnityEngine;

public class TerritorySquadronState : CoState
{
    protected TerritorySquadronController _objectController;

    protected GameObject _TerritorySliderObject;

    protected TerritorySlider _TerritorySlider;

    protected TerritorySquadronState.ObjectStateInfo _objectStateInfo;

    protected N3DWorkInfoDlg _workInfoDlg;

    protected Vector3 _posSliderForCache = new Vector3(-3.5f, 0.5f, 0f);

    public TerritorySquadronState(TerritorySquadronController objectController)
    {
        this._objectController = objectController;
        this._workInfoDlg = null;
    }

    public override void OnStart()
    {
    }

    /// <summary>
    /// Releases the dialog to its UI recycle pool and nulls the reference, so a second clear does
    /// nothing.
    /// </summary>
    public override void OnClear()
    {
        if (this._workInfoDlg != null)
        {
            RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.UI, 2401), this._workInfoDlg.gameObject);
            this._workInfoDlg = null;
        }
    }

    /// <summary>
    /// Matches the exact runtime type, so subclasses of either message do not match. Any other type
    /// leaves the previous snapshot in place. Only the WORK_INFO branch keeps the original message
    /// in _WORK_INFO. Afterwards an open dialog is refreshed with the snapshot's start and complete
    /// times.
    /// </summary>
    public virtual void UpdateData(object protocol)
    {
        if (protocol.GetType() == typeof(PROTOCOL.COMMON.WORK_INFO))
        {
            PROTOCOL.COMMON.WORK_INFO workInfo = protocol as PROTOCOL.COMMON.WORK_INFO;
            this._objectStateInfo = new TerritorySquadronState.ObjectStateInfo();
            this._objectStateInfo.KIND = workInfo.KIND;
            this._objectStateInfo.COMMANDTYPE = workInfo.COMMANDTYPE;
            this._objectStateInfo.COUNT = workInfo.COUNT;
            this._objectStateInfo.STARTTIME = workInfo.STARTTIME;
            this._objectStateInfo.COMPLETETIME = workInfo.COMPLETETIME;
            this._objectStateInfo._WORK_INFO = workInfo;
        }
        else if (protocol.GetType() == typeof(PROTOCOL.FLATBUFFERS.GS_COMMAND_ACK))
        {
            PROTOCOL.FLATBUFFERS.GS_COMMAND_ACK gS_COMMAND_ACK = protocol as PROTOCOL.FLATBUFFERS.GS_COMMAND_ACK;
            this._objectStateInfo = new TerritorySquadronState.ObjectStateInfo();
            this._objectStateInfo.KIND = gS_COMMAND_ACK.Kind;
            this._objectStateInfo.COMMANDTYPE = (byte)gS_COMMAND_ACK.CommandType;
            this._objectStateInfo.COUNT = gS_COMMAND_ACK.Cnt;
            this._objectStateInfo.STARTTIME = gS_COMMAND_ACK.StartTime;
            this._objectStateInfo.COMPLETETIME = gS_COMMAND_ACK.CompleteTime;
        }
        if (this._workInfoDlg)
        {
            this._workInfoDlg.UpdateWorkInfo(this._objectStateInfo.STARTTIME, this._objectStateInfo.COMPLETETIME);
        }
    }

    public override IEnumerator OnUpdate()
    {
        yield return null;
        yield break;
    }

    protected void Create3DUI(long startUTCTime, long completeUTCTime, string titleString, string iconString, N3DWorkInfo.CompletedFunc completedFunc)
    {
    }

    protected class ObjectStateInfo
    {
        public int KIND;

        public int COUNT;

        public byte COMMANDTYPE;

        public long STARTTIME;

        public long COMPLETETIME;

        public PROTOCOL.COMMON.WORK_INFO _WORK_INFO;
    }
}
