/*
 * Base state for a territory building's state machine, which the Build, Normal and Remove
 * subclasses extend. Init binds the owning controller and turns one protocol object into a
 * BuildingStateInfo snapshot. Create3DUI shows a timed progress dialog from that snapshot.
 * UpdateData refreshes the snapshot and either completes the work or moves the dialog's times.
 * OnClear and CompleteFunc return the dialog to the recycler. The sleep effect is also managed
 * here and is shown only for resource buildings in the Normal state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PROTOCOL.COMMON;
using DEFINE;
using Framework.CFSM;

public class TerritoryBuildingState : CoState
{
	/// <summary>
	/// Common snapshot of work timing, copied from whichever protocol object was last passed to
	/// InitData. It keeps a reference to that source object.
	/// </summary>
	public class BuildingStateInfo
	{
		public int KIND;
		public int COUNT;
		public byte COMMANDTYPE;
		public long STARTTIME;
		public long COMPLETETIME;

		public WORK_INFO _WORK_INFO;
		public WORK_REWARD_STANDBY _WORK_REWARD_STANDBY;
		public PROTOCOL.FLATBUFFERS.GS_COMMAND_ACK	_GS_COMMAND_ACK;
	}

	protected TerritoryBuildingController _buildingController;
	protected GameObject _TerritorySliderObject;
	protected TerritorySlider _TerritorySlider;
	protected BuildingStateInfo _buildingStateInfo;

	protected Vector3 _posSliderForCache = new Vector3( -3.5f, 0.5f, 0 );

	protected int workKind;
	

	protected GameObject cureEffect;

	/// <summary>
	/// Returns 0 when no controller or building data is bound, so callers can still ask for the
	/// kind.
	/// </summary>
	public int BuildKind
	{
		get
		{
			if ( _buildingController != null && _buildingController.BuildingData != null )
			{
				return _buildingController.BuildingData.kind;
			}
			else
			{
				return 0;
			}
		}
	}
	
	public virtual void OnReStart()
	{

	}

	protected N3DWorkInfoDlg _workInfoDlg = null;

	public void HideGuildSupportButton()
	{
		if( null == _workInfoDlg )
			return;

		_workInfoDlg.HideGuildSupportButton();
	}

	

	
	/// <summary>
	/// The controller must be assigned before InitData, because later steps read
	/// _buildingController.
	/// </summary>
	public void Init( TerritoryBuildingController buildingController, object info )
	{
		_buildingController = buildingController;		
		
		InitData( info );
	}

	public override void OnStart()
	{
	}

	/// <summary>
	/// Releases the dialog under the same recycler kind id that Create3DUI acquired it with, then
	/// hides the sleep effect.
	/// </summary>
	public override void OnClear()
	{
		if( _workInfoDlg != null )
		{
			RecycleManager.Instance.ReleaseInstance( Recycler.KindId.GetKindValue(Recycler.RecycleType.NEW , (int)Recycler.KIND_OBJ.WORKINFO_DLG_3D), _workInfoDlg.gameObject );
			_workInfoDlg = null;
		}

		VisibleSleepBuildingEffect(false);
	}

	public override IEnumerator OnUpdate()
	{
		yield return null;
	}

	

	/// <summary>
	/// The early exit checks the stored _buildingStateInfo.COMPLETETIME, not the completeUTCTime
	/// argument. When no time is left, no dialog is made.
	/// </summary>
	protected void Create3DUI( long startUTCTime, long completeUTCTime, string titleString, N3DWorkInfo.CompletedFunc completedFunc = null, bool isUpgarade = false)
	{
		if( 0 >= PublicMethod.leftUTCDueDay( _buildingStateInfo.COMPLETETIME ) )
			return;

		//2016-12-28 이미 띄워진 다이얼로그가 있으면 새로 생성하지 않고 기존 다이얼로그로 표시를 대신한다.
		if(_buildingController != null && _buildingController.ShowHeadupDlg(false))
		{
			// When the controller already shows a head-up dialog, the method only toggles the
			// upgrade icon and creates no new dialog.
			_buildingController.ActiveUpdradeIcon(isUpgarade);
			return;
		}
		
		N3DWorkInfo work_info = new N3DWorkInfo( N3DWorkInfoDlg.WorkInfoFlag.TimeProgress, 0 );
		work_info.ProgressTitle = titleString;
		work_info.ProgressStartTime_UTC = startUTCTime;
		work_info.ProgressCompleteTime_UTC = completeUTCTime;
		work_info.completedFunc = completedFunc;
		work_info.BuildingStateInfo = _buildingStateInfo;

		// The dialog is taken from the recycler and parented to the building, so it must be
		// released again through OnClear or CompleteFunc.
		_workInfoDlg = UIFormManager.Instance.InstantiateUIForm3D_from_recycler<N3DWorkInfoDlg>( Recycler.KindId.GetKindValue(Recycler.RecycleType.NEW , (int)Recycler.KIND_OBJ.WORKINFO_DLG_3D), _buildingController.gameObject, "UI Root" );
		_workInfoDlg.SetWorkInfo( work_info );
		_workInfoDlg.SetPanelDepth( 6 );
	}


	/// <summary>
	/// Checks for three exact runtime types. A matching type replaces _buildingStateInfo with a new
	/// object, and any other type leaves the old snapshot in place. The protocol must not be null,
	/// because GetType is called on it.
	/// </summary>
	public void InitData( object protocol )
	{
		DEFINE.GameDefine.eCOMMAND_TYPE eCommand = DEFINE.GameDefine.eCOMMAND_TYPE.MAX;
		
		if ( protocol.GetType() == typeof(WORK_INFO) )
		{
			WORK_INFO work_info = protocol as WORK_INFO;

			_buildingStateInfo							= new BuildingStateInfo();
			_buildingStateInfo.KIND						= work_info.KIND;
			_buildingStateInfo.COMMANDTYPE				= work_info.COMMANDTYPE;
			_buildingStateInfo.COUNT					= work_info.COUNT;
			_buildingStateInfo.STARTTIME				= work_info.STARTTIME;
			_buildingStateInfo.COMPLETETIME				= work_info.COMPLETETIME;
			_buildingStateInfo._WORK_INFO					= work_info;
			eCommand = (DEFINE.GameDefine.eCOMMAND_TYPE)work_info.COMMANDTYPE;
		}

		if ( protocol.GetType() == typeof(WORK_REWARD_STANDBY) )
		{
			WORK_REWARD_STANDBY work_reward_standby = protocol as WORK_REWARD_STANDBY;
			_buildingStateInfo							= new BuildingStateInfo();
			_buildingStateInfo.KIND						= work_reward_standby.KIND;
			_buildingStateInfo.COMMANDTYPE				= work_reward_standby.COMMANDTYPE;
			_buildingStateInfo.COUNT					= work_reward_standby.COUNT;
			// A reward-standby message carries no timing, so both times are set to zero.
			_buildingStateInfo.STARTTIME				= 0;
			_buildingStateInfo.COMPLETETIME				= 0;
			_buildingStateInfo._WORK_REWARD_STANDBY = work_reward_standby;
			eCommand = (DEFINE.GameDefine.eCOMMAND_TYPE)work_reward_standby.COMMANDTYPE;
		}

		//201602 새프로토콜 처리
		if ( protocol.GetType() == typeof(PROTOCOL.FLATBUFFERS.GS_COMMAND_ACK) )
		{
			PROTOCOL.FLATBUFFERS.GS_COMMAND_ACK commandAck = protocol as PROTOCOL.FLATBUFFERS.GS_COMMAND_ACK;
			_buildingStateInfo							= new BuildingStateInfo();
			_buildingStateInfo.KIND						= commandAck.Kind;
			_buildingStateInfo.COMMANDTYPE				= (byte)commandAck.CommandType;
			_buildingStateInfo.COUNT					= commandAck.Cnt;
			_buildingStateInfo.STARTTIME				= commandAck.StartTime;
			_buildingStateInfo.COMPLETETIME				= commandAck.CompleteTime;
			_buildingStateInfo._GS_COMMAND_ACK			= commandAck;
		}
	}

	/// <summary>
	/// Completes at once when there is no snapshot, when no time is left, or when the duration is
	/// zero or negative. For example, STARTTIME 500 and COMPLETETIME 500 give 0 and call
	/// CompleteFunc. Otherwise an existing dialog only gets the new times.
	/// </summary>
	public virtual void UpdateData( object protocol )
	{
		InitData( protocol );

		// 무조건 완료해야하는 상태라면
		if (_buildingStateInfo == null || 0 >= PublicMethod.leftUTCDueDay( _buildingStateInfo.COMPLETETIME )
			|| 0 >= _buildingStateInfo.COMPLETETIME - _buildingStateInfo.STARTTIME)
		{
			CompleteFunc();
		}
		else
		{
			if (_workInfoDlg)
				_workInfoDlg.UpdateWorkInfo(_buildingStateInfo.STARTTIME, _buildingStateInfo.COMPLETETIME);
		}
	}

	/// <summary>
	/// Subclasses call this first, so the dialog is released before they change the building.
	/// </summary>
	public virtual void CompleteFunc()
	{
		if( _workInfoDlg != null )
		{
			RecycleManager.Instance.ReleaseInstance( Recycler.KindId.GetKindValue(Recycler.RecycleType.NEW , (int)Recycler.KIND_OBJ.WORKINFO_DLG_3D), _workInfoDlg.gameObject );
			_workInfoDlg = null;
		}
	}

	/// <summary>
	/// Has no effect when no dialog is currently shown.
	/// </summary>
	public void SetCompleteWorkTime(long completetime)
	{
		if (_workInfoDlg)
			_workInfoDlg.UpdateWorkCompleteTime(completetime);
	}

	/// <summary>
	/// 건물 슬립?이펙트
	/// </summary>
	/// <param name="value"></param>
	public void VisibleSleepBuildingEffect( bool value )
	{
		// Acquires the effect only once and attaches it under the child named "DM_FX". If that
		// child is missing, nothing is shown.
		if ( value )
		{
			if ( buildSleepEffect == null )
			{
				Transform effect = _buildingController.transform.FindChildRecursive( "DM_FX" );
				if ( effect != null )
				{
					buildSleepEffect = FXManager.Instance.AcquireInstance( Recycler.KIND_OBJ.BUILDING_SLEEP_EFFECT, effect.gameObject );
				}
			}
		}
		else
		{
			if ( buildSleepEffect != null )
			{
				// The reference is cleared after release, so a later call to show the effect
				// acquires a fresh instance.
				FXManager.Instance.ReleaseInstance( Recycler.KIND_OBJ.BUILDING_SLEEP_EFFECT, buildSleepEffect );
				buildSleepEffect = null;
			}
		}
	}

	/// <summary>
	/// 건물 슬립?이펙트
	/// </summary>
	private GameObject buildSleepEffect;

	/// <summary>
	/// 건물 슬립?이펙트
	/// </summary>
	public void UpdateVisibleSleepBuildingEffect()
	{
		// The effect shows only for the resource kinds, in the normal state, while the
		// building is unlocked, and after the configured quest is completed or rewarded.
		bool visibleSleep = false;

		bool isInIt = false;
		if ( TerritoryBuildingController.IsResourceBuilding( BuildKind ) )
		{
			isInIt = true;
		}

		if ( isInIt )
		{
			// Only the Normal state can turn the effect on. Other states keep it hidden.
			TerritoryBuildingState_Normal state = this as TerritoryBuildingState_Normal;
			if ( state != null)
			{
				// 잠김상태가 아니어야함
				if ( _buildingController.IsBuildingLock() == false )
				{
					visibleSleep = true;		
				}
			}

			//2016-05-05 매지컬 숍같은 건물은 이펙트가 안나와야함...
			{
				// This quest check runs after the lock check and can turn off an effect that the
				// lock check enabled.
				if(!NrTSingleton<QuestManager>.Instance.NormalQuestList.HasCompletedOrRewarded(Datas.ConstInfo.BuildingSleepOpenQuest))
					visibleSleep = false;
			}
		}

		VisibleSleepBuildingEffect( visibleSleep );
	}
}
