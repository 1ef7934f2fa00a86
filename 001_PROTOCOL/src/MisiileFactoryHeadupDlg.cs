/*
 * Shows a headup icon above the missile factory for pending actions: free completion, a guild
 * support request and a training reward ceremony, plus a countdown bar for build, construction or
 * training work. SetControl resets _curState, reads the building's work info and any pending
 * training reward, and ORs bit flags into _curState. It then either closes or calls UpdateState.
 * UpdateState picks one icon by priority and starts a once-per-second progress updater for the
 * active timer. Clicks send FlatBuffers requests and clear the handled flags through NextState,
 * which redraws and closes once no flag remains.
 */
using UnityEngine;

using FlatBuffers;
using PROTOCOL.FLATBUFFERS;

public class MisiileFactoryHeadupDlg : HeadupDlg
{
	//상태값
	public enum State
	{
		NONE			= 0,

		FREE_COMPLETE	= 1,	
		GUILD_REQUEST 	= 2,	

		TRAINING_CEREMONY	= 4,	

		TIME_EXTEND		= 8,	
		TIME_TRAINING	= 16,	

		MAX 			= 17,
	}

	/// <summary>
	/// Bitmask of the states to show. NONE means nothing to display and leads to Close.
	/// </summary>
	private State _curState;

	/// <summary>
	/// Free build time threshold from User.GetFreeBuildTime, in the same unit as remainSec.
	/// CalcFreeWorkingTime refreshes it before each comparison.
	/// </summary>
	private long _freeWorkTime = 0;

	#region Base Method
	public override void BindUIControls()
	{
		base.BindUIControls();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void Init()
	{
		base.Init();

		// Icon parts start hidden; UpdateState turns on only what the current flags need.
		SetActive(Components.Icon, false);
		SetActive(Components.Label_Icon, false);
		SetActive(Components.Progress_Icon, false);
		SetActive(Components.Sprite_IconGlow, false);
	}

	public override void SetControl()
	{
		base.SetControl();

		// Returning here skips the reset below, so the previous flags and display stay as they
		// are.
		if(territoryBuildingController == null)
			return;

		// 상태값 세팅
		_curState = State.NONE;

		_buildingData = territoryBuildingController.BuildingData;
		if(_buildingData == null)
		{
			Close();
			return;
		}

		// 건축 진행 체크
		if( _buildingData.workInfo != null)			// 작업 중이다
		{
			// BUILD and CONSTRUCTION share the guild support and TIME_EXTEND path, while TRANING
			// only drives TIME_TRAINING.
			if( _buildingData.workInfo.COMMANDTYPE == NGDEFINES.GoodsType.BUILD ||
				_buildingData.workInfo.COMMANDTYPE == NGDEFINES.GoodsType.CONSTRUCTION)
			{
				// 도움 요청 가능상태 체크
				if(_buildingData.workInfo.ISSUPPORT == 0)		// 지원요청 가능상태
				{
					// 길드에 가입해 있는 상태
					if(NrTSingleton<GuildManager>.Instance.GetMemberCount() > 1)
					{
						// CheckGuildReq may still refuse the flag when the remaining time is
						// already within the free build time.
						if(IsFlag(State.GUILD_REQUEST) == false)
						{
							CheckGuildReq();
						}
					}
				}

				// totalSec is the full duration and remainSec the time left; the updaters use both
				// for the slider. Example: start 1000, complete 1600 gives totalSec 600, and 150
				// left gives a slider value of 1 - 150/600 = 0.75.
				totalSec	= _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME;
				remainSec	= PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
				// The extend timer is shown only while more than one second remains.
				if(remainSec > 1)
				{
					if(IsFlag(State.TIME_EXTEND) == false)
					{
						SetFlag(State.TIME_EXTEND);
					}
				}
			}	
			else if( _buildingData.workInfo.COMMANDTYPE == NGDEFINES.GoodsType.TRANING)
			{
				totalSec	= _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME;
				remainSec	= PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

				if(remainSec > 0)
				{
					if(IsFlag(State.TIME_TRAINING) == false)
					{
						SetFlag(State.TIME_TRAINING);
					}
				}
			}
		}

		// 보상 체크
		PROTOCOL.COMMON.WORK_REWARD_STANDBY rewardData;
		// The reward check does not depend on workInfo, so TRAINING_CEREMONY can be set together
		// with a timer flag.
		rewardData = NrTSingleton<Territory>.Instance.GetWorkRewardStandbyByCommandType(NGDEFINES.GoodsType.TRANING);
		if(rewardData != null)
		{
			if(IsFlag(State.TRAINING_CEREMONY) == false)
			{
				SetFlag(State.TRAINING_CEREMONY);
			}	
		}

		if(_curState == State.NONE)
		{
			Close();
			return;	// 출력할 상태가 없으면 출력하지 않는다.
		}

		UpdateState();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void ReleaseState(System.Enum pEnum)										// 상태 해제
	{
		base.ReleaseState(pEnum);
		// The generic enum is cast to State; NextState clears those bits, redraws and closes if
		// nothing is left.
		NextState((State)pEnum);
	}

	public override void ReleaseFreeWork()														// 무료화
	{
		base.ReleaseFreeWork();

		// 모든 상태 제거
		SetProgress(false, Components.BottomProgress);
		// Only the three build-related flags are cleared; TRAINING_CEREMONY and TIME_TRAINING stay
		// set.
		ReleaseState(State.FREE_COMPLETE | State.GUILD_REQUEST | State.TIME_EXTEND);
		CancelInvoke("Update_ExtendProgressbar");
	}
	#endregion

	#region Effect	
	public override void OnClick_FreeComplete(GameObject pGO)
	{	
		// The lambda builds the request from the current work IDX; SendBytes is given both the REQ
		// and the matching ACK packet ids.
		System.Func<object> WriteOneBufLambda = () => 
		{
			var flatBufferBuilder = NFlatBufferBuilder.FBB;
			var outData = GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(
					flatBufferBuilder,
					_buildingData.workInfo.IDX
				);		
			return outData;
		};

		FlatBuffers.NFlatBufferBuilder.SendBytes<GS_COMMAND_FREE_COMPLETE_REQ>( PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_FREE_COMPLETE_ACK, WriteOneBufLambda, true);

		//진행바 숨기기
		SetProgress(false, Components.BottomProgress);		
		// The flags are cleared and the extend timer is cancelled right after the send call.
		NextState(State.FREE_COMPLETE | State.GUILD_REQUEST | State.TIME_EXTEND);
		CancelInvoke("Update_ExtendProgressbar");
	}

	void OnClick_CeremonyMissileFactory(GameObject pGo)
	{
		long idx = 0;
 		PROTOCOL.COMMON.WORK_REWARD_STANDBY rewardData;
 		// The pending training reward is looked up again at click time, and the request is sent
 		// only when its IDX is nonzero.
 		rewardData = NrTSingleton<Territory>.Instance.GetWorkRewardStandbyByCommandType(NGDEFINES.GoodsType.TRANING);
 		if(rewardData != null)
 		{
 			idx = rewardData.IDX;
 		}

		if(idx != 0L)
			NrTSingleton<User>.Instance.SendGS_WORK_REWARD_REQ(idx);
	}

	void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ(GameObject pGo)
	{	
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

		System.Func<object> WriteOneBufLambda = () => 
		{
			var flatBufferBuilder = NFlatBufferBuilder.FBB;
			var outData = GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(
					flatBufferBuilder,
					_buildingData.workInfo.IDX
				);		
			return outData;
		};

		FlatBuffers.NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_REQUEST_REQ>( PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_ACK, WriteOneBufLambda, true);

		// Setting ISSUPPORT to 1 locally means a later SetControl fails the ISSUPPORT == 0 check
		// and does not offer the guild request again.
		_buildingData.workInfo.ISSUPPORT = 1;
		NextState(State.GUILD_REQUEST);
	}
	#endregion

	/// <summary>
	/// Resets icon visibility, scale and layer, then chooses one icon by priority: ceremony, then
	/// free complete, then guild request. The timer bar is chosen separately from the icon.
	/// </summary>
	public void UpdateState()
	{
		string spriteName = string.Empty;

		SetActive(Components.Label_Icon, false);
		SetActive(Components.Sprite_IconFree, false);
		SetActive(Components.Icon, false);

		gameObject.transform.localScale = new Vector3(0.04f, 0.04f, 0.04f);
		gameObject.transform.SetLayersRecursively("C4");	//레이어 순서를 조정해 준다.

		TerritoryBuildingController trainingBuildingController = null;
		if(TerritoryController.Instance != null)
		{
			trainingBuildingController = TerritoryController.Instance.GetBuildingController_ByKind(NGDEFINES.BuildingKind.MISSILE_FACTORY);
		}

		if(IsFlag(State.TRAINING_CEREMONY))
		{
			// When the factory is upgrading, no icon is shown at all, because the else-if skips
			// the other branches. Example: with ceremony and guild request both set during an
			// upgrade, the icon stays hidden.
			if(trainingBuildingController != null && trainingBuildingController.BuildingData.GetStatus() != TerritoryBuilding.Status.UPGRADING)	//훈련보상 완료 아이콘은 업그레이드 보상을 가르키면 안된다.
			{
				SetSpriteIconBack("Cmn_Btn_Headup_Bg");
				SetActive(Components.Icon, true);
				spriteName = "Pic_CompletTraining";
				this.BindEvent(Components.Button_Icon, OnClick_CeremonyMissileFactory);
			}
		}
		else if(IsFlag(State.FREE_COMPLETE))
		{
			// Free complete shows Sprite_IconFree instead of a named sprite, so spriteName stays
			// empty and Sprite_Icon is hidden below.
			spriteName = string.Empty;
			this.BindEvent(Components.Button_Icon, OnClick_FreeComplete);

			SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			SetActive(Components.Icon, true);
			SetActive(Components.Sprite_IconFree, true);
		}
		else if(IsFlag(State.GUILD_REQUEST))
		{
			SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			SetActive(Components.Icon, true);
			spriteName = "Pic_GuildSuport";
			this.BindEvent(Components.Button_Icon, OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ);
		}
		
		// TIME_EXTEND takes precedence over TIME_TRAINING when both are set.
		if(IsFlag(State.TIME_EXTEND))
		{
			SetProgress(true, Components.FX_UI_UpgradeIcon);	 

			SetActive(Components.Label_BottomProgressTitle, false);
			SetActive(Components.Slider_BottomProgressTime, true);
			SetActive(Components.Sprite_BottomProgressIcon, false);		

			// The IsInvoking guard stops UpdateState, which the updater itself calls, from
			// stacking repeating calls. The first tick runs immediately and then every second.
			if(!IsInvoking("Update_ExtendProgressbar"))
			{	
				CalcFreeWorkingTime();

				InvokeRepeating("Update_ExtendProgressbar", 0f, 1);
			}
		}
		else if(IsFlag(State.TIME_TRAINING))
		{
			SetProgress(true, Components.FX_UI_UpgradeIcon2);

			SetActive(Components.Label_BottomProgressTitle, false);
			SetActive(Components.Slider_BottomProgressTime, true);
			SetActive(Components.Sprite_BottomProgressIcon, false);		

			if(!IsInvoking("Update_TrainingProgressbar"))
			{	
				InvokeRepeating("Update_TrainingProgressbar", 0f, 1);
			}
		}

		// spriteName 으로 출력 설정
		if(string.IsNullOrEmpty(spriteName))
		{
			SetActive(Components.Sprite_Icon, false);
		}
		else
		{
			SetActive(Components.Sprite_Icon, true);
			SetSprite(Components.Sprite_Icon, spriteName);
		}
	}

	#region 업그레이드 체크
	/// <summary>
	/// Runs every second while TIME_EXTEND is shown. It clears the build flags and stops itself
	/// when the work data is gone or the time has run out.
	/// </summary>
	void Update_ExtendProgressbar()
	{
		if(_buildingData == null || _buildingData.workInfo == null )
		{
			SetProgress(false, Components.BottomProgress);
			NextState(State.FREE_COMPLETE | State.GUILD_REQUEST | State.TIME_EXTEND);
			CancelInvoke("Update_ExtendProgressbar");

			return;
		}

		remainSec	= PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
		if(_slider == null || remainSec <= 0)
		{
			SetProgress(false, Components.BottomProgress);
			NextState(State.FREE_COMPLETE | State.GUILD_REQUEST | State.TIME_EXTEND);
			CancelInvoke("Update_ExtendProgressbar");

			return;
		}

		_label_slider.text = PublicMethod.TimeToString(remainSec);
		// The float cast avoids integer division, which would keep the slider at 0 or 1.
		_slider.value	   = 1.0f - (remainSec / (float)totalSec);

		// 무료 완료 시간
		CalcFreeWorkingTime();
		// Example: with a free time of 300 and 299 left, FREE_COMPLETE is set and the icon
		// redrawn. The IsFlag guard makes this happen only once.
		if(remainSec <= _freeWorkTime)
		{
			if(IsFlag(State.FREE_COMPLETE) == false)
			{
				SetFlag(State.FREE_COMPLETE);
				UpdateState();
			}
		}
	}

	/// <summary>
	/// Same countdown as the extend updater, but it clears only TIME_TRAINING and has no free
	/// completion step.
	/// </summary>
	void Update_TrainingProgressbar()
	{
		if(_buildingData == null || _buildingData.workInfo == null )
		{
			SetProgress(false, Components.BottomProgress);
			NextState(State.TIME_TRAINING);
			CancelInvoke("Update_TrainingProgressbar");

			return;
		}

		remainSec	= PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
		if(_slider == null || remainSec <= 0)
		{
			SetProgress(false, Components.BottomProgress);
			NextState(State.TIME_TRAINING);
			CancelInvoke("Update_TrainingProgressbar");

			return;
		}

		_label_slider.text = PublicMethod.TimeToString(remainSec);
		_slider.value	   = 1.0f - (remainSec / (float)totalSec);
	}
	#endregion
	void CalcFreeWorkingTime()
	{
		_freeWorkTime = User.GetFreeBuildTime(); 
	}

	/// <summary>
	/// Sets GUILD_REQUEST and returns true unless build or construction work has no more time left
	/// than the free build time.
	/// </summary>
	bool CheckGuildReq()
	{
		bool bRet = true;

		CalcFreeWorkingTime();

		if(_buildingData.workInfo.COMMANDTYPE == NGDEFINES.GoodsType.BUILD ||
			_buildingData.workInfo.COMMANDTYPE == NGDEFINES.GoodsType.CONSTRUCTION)
		{
			// 무료시간에 가까우면 사용 불가
			long dueRemainSec;
			dueRemainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
			if(dueRemainSec <= _freeWorkTime)
			{
				bRet = false;
			}
		}

		if(bRet == true)
		{
			SetFlag(State.GUILD_REQUEST);
		}

		return bRet;
	}

	#region 상태값 제어 
	public void NextState(State removeState)
	{
		// The bits are cleared and the view redrawn before the close check, so any flags still set
		// keep the display up.
		removeFlag(removeState);
		UpdateState();

		if(_curState == State.NONE)
		{
			Close();
			return;	// 출력할 상태가 없으면 출력하지 않는다.
		}
	}

	bool IsFlag(State _state)
	{
		// True when any of the given bits is set, so a combined mask tests for "any", not "all".
		return (_curState & _state) != 0;
	}

	void SetFlag(State _state)
	{
		_curState |= _state;
	}

	public void removeFlag(State _removeState)
	{
		// Clears every given bit; bits that are not set stay unaffected.
		_curState &= ~(_removeState);
	}
	#endregion
}
