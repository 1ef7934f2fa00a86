using Framework.CFSM;
using System.Collections;

/// <summary>
/// Base for harbour carrier states. It keeps the last work times and owns the countdown dialog
/// that OnClear returns to the recycler.
/// </summary>
public class TerritoryCarrierState : CoState
{
    protected TerritoryCarrierController _carrierController;

    protected TerritoryCarrierState.CarrierStateInfo _stateInfo;

    protected N3DWorkInfoDlg _workInfoDlg;

    public TerritoryCarrierState(TerritoryCarrierController carrierController)
    {
        this._carrierController = carrierController;
        this._workInfoDlg = null;
    }

    public override void OnStart()
    {
    }

    public override void OnClear()
    {
        if (this._workInfoDlg != null)
        {
            RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.NEW, (int)Recycler.KIND_OBJ.WORKINFO_DLG_3D), this._workInfoDlg.gameObject);
            this._workInfoDlg = null;
        }
    }

    /// <summary>
    /// New work times from the server (a speed-up, for one): they are kept and the countdown
    /// shown follows them.
    /// </summary>
    public virtual void UpdateData(PROTOCOL.COMMON.WORK_INFO workInfo)
    {
        this.SetWorkInfo(workInfo);
        if (this._workInfoDlg != null)
        {
            this._workInfoDlg.UpdateWorkInfo(this._stateInfo.STARTTIME, this._stateInfo.COMPLETETIME);
        }
    }

    public override IEnumerator OnUpdate()
    {
        yield return null;
    }

    protected void SetWorkInfo(PROTOCOL.COMMON.WORK_INFO workInfo)
    {
        this._stateInfo = new TerritoryCarrierState.CarrierStateInfo();
        this._stateInfo.KIND = workInfo.KIND;
        this._stateInfo.COMMANDTYPE = workInfo.COMMANDTYPE;
        this._stateInfo.STARTTIME = workInfo.STARTTIME;
        this._stateInfo.COMPLETETIME = workInfo.COMPLETETIME;
        this._stateInfo._WORK_INFO = workInfo;
    }

    /// <summary>
    /// Shows the countdown over the carrier, from the recycler as the buildings take theirs. Work
    /// already due shows none.
    /// </summary>
    protected void Create3DUI(string titleString, N3DWorkInfo.CompletedFunc completedFunc)
    {
        if (0 >= PublicMethod.leftUTCDueDay(this._stateInfo.COMPLETETIME))
            return;

        N3DWorkInfo workInfo = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.TimeProgress, 0);
        workInfo.ProgressTitle = titleString;
        workInfo.ProgressStartTime_UTC = this._stateInfo.STARTTIME;
        workInfo.ProgressCompleteTime_UTC = this._stateInfo.COMPLETETIME;
        workInfo.completedFunc = completedFunc;

        this._workInfoDlg = UIFormManager.Instance.InstantiateUIForm3D_from_recycler<N3DWorkInfoDlg>(Recycler.KindId.GetKindValue(Recycler.RecycleType.NEW, (int)Recycler.KIND_OBJ.WORKINFO_DLG_3D), this._carrierController.gameObject, "UI Root");
        if (this._workInfoDlg != null)
        {
            this._workInfoDlg.SetWorkInfo(workInfo);
            this._workInfoDlg.SetPanelDepth(6);
        }
    }

    /// <summary>The countdown ended: the carrier goes back to normal.</summary>
    protected void Process_Complete()
    {
        this._carrierController.ChangeStateNormal();
    }

    protected class CarrierStateInfo
    {
        public int KIND;

        public byte COMMANDTYPE;

        public long STARTTIME;

        public long COMPLETETIME;

        public PROTOCOL.COMMON.WORK_INFO _WORK_INFO;
    }
}
