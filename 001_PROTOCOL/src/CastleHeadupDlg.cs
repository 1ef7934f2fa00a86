/*
 * Shows a headup icon over a castle from a bit set of free-completion, guild-request and timer
 * states. SetControl rebuilds the state from the building's work info. It offers a guild request
 * only for UPGRADE or CREATE work that has not been supported, in a guild with more than one
 * member and with more time left than the free build time. UpdateState resizes and relayers the
 * object, shows one action (free completion before guild request) and starts Update_Progressbar
 * once per second while TIME is set. Each tick refreshes the free build time and adds
 * FREE_COMPLETE once the remaining time fits inside it. NextState removes bits and closes the
 * dialog when none remain.
 */
using System;
using PROTOCOL.GAME.ID;

using UnityEngine;


public class CastleHeadupDlg : HeadupDlg
{
	/// <summary>
	/// The values are distinct bits, combined with |, &amp; and ~ through the flag helpers at the
	/// end of the class.
	/// </summary>
	public enum State
	{
		NONE		 	= 0x00000000,
		FREE_COMPLETE 	= 0x00000001,
		GUILD_REQUEST	= 0x00000002,
		TIME			= 0x00000004,
	}

	State _curState = State.NONE;

	/// <summary>
	/// Free build time. CalcFreeWorkingTime refreshes it before the timer starts and again on every
	/// tick.
	/// </summary>
	long			_freeWorkTime	= 0;

	public CastleHeadupDlg()
	{}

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

		//!< 우선 새로 들어왔을때 기본으로 활성화 되면 안되는경우만 잡아둔다
		SetActive( Components.Icon, true );
		// Only Icon starts visible; the label, progress icon and glow stay hidden until
		// UpdateState decides.
		SetActive( Components.Label_Icon, false );
		SetActive( Components.Progress_Icon, false );
		SetActive( Components.Sprite_IconGlow, false );
	}

	public override void SetControl()
	{
		base.SetControl();
	
		if( territoryBuildingController == null )
			return;
	
		// The state is rebuilt from scratch on every call.
		_curState = State.NONE;
		
		_buildingData = territoryBuildingController.BuildingData;

		if( _buildingData == null )
		{
			Close();
			return;
		}
		
		if( _buildingData.workInfo != null )
		{
			if( _buildingData.workInfo.COMMANDTYPE == (int)DEFINE.GameDefine.eCOMMAND_TYPE.UPGRADE
				|| _buildingData.workInfo.COMMANDTYPE == (int)DEFINE.GameDefine.eCOMMAND_TYPE.CREATE )
			{
				// ISSUPPORT becomes 1 when the guild button is clicked, so a request already sent
				// is not offered again. The guild member count must also exceed one.
				if (_buildingData.workInfo.ISSUPPORT == 0 && NrTSingleton<GuildManager>.Instance.GetMemberCount() > 1 && !IsFlag( State.GUILD_REQUEST ))
				{
					CheckGuildReq();
				}
			}
				
			// totalSec is the whole duration used by the slider; remainSec is the time left until
			// COMPLETETIME.
			totalSec 		= _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME; 			
			remainSec 		= PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

			//!< 기다림조건
			if( remainSec > 1 && !IsFlag( State.TIME ) )
			{
				// TIME is set only when more than one second remains.
				SetFlag( State.TIME );
			}
		}
		
		if( _curState == State.NONE )
		{
			Close();
			return;
		}

		UpdateState();
	}

	//!< 닫기
	public override void Close()
	{
		base.Close();
	}

	//!< 무료완성.
	public override void ReleaseState(Enum pEnum)
	{
		base.ReleaseState(pEnum);

		NextState( (State)pEnum );
	}

	public override void ReleaseFreeWork()
	{
		base.ReleaseFreeWork();

		// Passing every flag empties the set, so NextState closes the dialog.
		ReleaseState( State.GUILD_REQUEST | State.TIME | State.FREE_COMPLETE );
	}

	public override void OnClick_FreeComplete( GameObject pGO )
	{
		Func<System.Object> del = () => {
			System.Object request = PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, _buildingData.workInfo.IDX);
			return request;
		};
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ>( ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, del, true);
	}

	void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ( GameObject pGo )
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		Func<System.Object> del = () => {
			System.Object request = PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(FlatBuffers.NFlatBufferBuilder.FBB, _buildingData.workInfo.IDX);
			return request;
		};
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ>( ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, del, true);

		// Marks the work as supported locally right after sending, then removes only
		// GUILD_REQUEST.
		_buildingData.workInfo.ISSUPPORT = 1;
		
		NextState( State.GUILD_REQUEST );
	}
	
	/// <summary>
	/// Redraws before closing. With an empty set, UpdateState shows no action and starts no timer,
	/// and then Close runs.
	/// </summary>
	public void NextState( State removeState )
	{
		removeFlag( removeState );

		UpdateState();
		
		if( _curState == State.NONE )
		{
			Close();
			return;
		}
	}

	public void UpdateState()
	{
		string			sprite			= string.Empty;

		//!< 우선 비활성화
		SetActive( Components.Label_Icon, false );
		SetActive( Components.Sprite_IconFree, false );
		SetActive( Components.Icon, false );

		// Every redraw forces a scale of 0.04 on each axis and assigns layer "C4" through
		// SetLayersRecursively.
		gameObject.transform.localScale = new Vector3(0.04f,0.04f,0.04f);
		gameObject.transform.SetLayersRecursively( "C4" );

		//!< 무료
		if( IsFlag( State.FREE_COMPLETE ) )
		{
			sprite = string.Empty;
			this.BindEvent( Components.Button_Icon, OnClick_FreeComplete );
			SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			SetActive( Components.Icon, true );
			SetActive( Components.Sprite_IconFree, true );
		}
		//!< 길드 지원 요청
		else if( IsFlag( State.GUILD_REQUEST ) )
		{
			SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			SetActive( Components.Icon, true );
			sprite = "Pic_GuildSuport";
			this.BindEvent( Components.Button_Icon, OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ );
		}

		if( IsFlag( State.TIME ) )
		{
			SetActive( Components.BottomProgress, true );
			SetActive( Components.Label_BottomProgressTitle, false );
			SetActive( Components.Slider_BottomProgressTime, true );
			SetActive( Components.Sprite_BottomProgressIcon, false );

			// The IsInvoking check stops repeated redraws from stacking timers. The free build
			// time is read once before the first tick.
			if( IsInvoking("Update_Progressbar")  == false )
			{
				CalcFreeWorkingTime();
				InvokeRepeating( "Update_Progressbar", 0f, 1f );
			}
		}
		if( string.IsNullOrEmpty( sprite ) )
		{
			SetActive( Components.Sprite_Icon, false );
		}
		else
		{
			SetActive( Components.Sprite_Icon, true );
			SetSprite( Components.Sprite_Icon, sprite );
		}
	}

	/// <summary>
	/// Per-second tick. Missing data, a missing slider or zero remaining time clears every flag,
	/// which closes the dialog, and then the tick cancels its own repetition.
	/// </summary>
	void Update_Progressbar()
	{
		if (_buildingData == null || _buildingData.workInfo == null)
		{
			SetActive( Components.BottomProgress, false );
			NextState( State.GUILD_REQUEST | State.TIME | State.FREE_COMPLETE );
			CancelInvoke("Update_Progressbar");
			return;
		}
		
		remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
		
		if( _slider== null || remainSec <= 0 )
		{
			SetActive( Components.BottomProgress, false );
			NextState( State.GUILD_REQUEST | State.TIME | State.FREE_COMPLETE );
			CancelInvoke("Update_Progressbar");
			return;
		}
		
		_label_slider.text = PublicMethod.TimeToString(remainSec);
		// Example: with totalSec 600 and remainSec 450, the slider shows 1 - 450/600 = 0.25.
		_slider.value = 1f - (remainSec / (float)totalSec );
		CalcFreeWorkingTime();
		
		// Any command type qualifies here. With a free build time of 300 and 280 seconds left,
		// FREE_COMPLETE is set once and the icon is redrawn.
		if( remainSec <= _freeWorkTime && 	IsFlag( State.FREE_COMPLETE ) == false	)
		{
			SetFlag(State.FREE_COMPLETE );
			UpdateState();
		}
	}

	void CalcFreeWorkingTime()
	{
		_freeWorkTime = User.GetFreeBuildTime();
	}

	/// <summary>
	/// Returns whether GUILD_REQUEST was set. For UPGRADE or CREATE work that would finish within
	/// the free build time it is not set; for example, with 300 free and 200 left it returns false,
	/// and with 400 left it returns true.
	/// </summary>
	bool CheckGuildReq()
	{
		bool isEnable = true;

		long time = User.GetFreeBuildTime();

		if (_buildingData.workInfo.COMMANDTYPE == (short)DEFINE.GameDefine.eCOMMAND_TYPE.UPGRADE ||
			_buildingData.workInfo.COMMANDTYPE == (short)DEFINE.GameDefine.eCOMMAND_TYPE.CREATE)
		{
			long remainTime = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
			if( remainTime <= time )
				isEnable = false;
		}

		if( isEnable )
		{
			SetFlag( State.GUILD_REQUEST );
		}
		
		return isEnable;
	}

	/// <summary>
	/// True when any bit of the argument is set.
	/// </summary>
	bool IsFlag( State _state )		{ return ((_curState & _state) != 0); }
	void SetFlag( State _state )	{ _curState |= _state; }
	void removeFlag( State _removeState ){ _curState &= ~_removeState; }
}
