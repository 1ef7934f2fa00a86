/*
 * Drives a headup icon over a building from a bit set of guild-request, timer and free-completion
 * flags. SetControl rebuilds the flags from the building's work info and closes the dialog when
 * none are set; otherwise it calls UpdateState. UpdateState shows one action, with free completion
 * taking precedence over guild request, and starts a once-per-second Update_TimeProgress while
 * TIME is set. The timer, the click handlers and ReleaseState all clear flags through NextState,
 * which closes on an empty set and redraws otherwise. Free completion is offered only for CREATE
 * work once the remaining time drops to the free build time read in SetControl.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PROTOCOL.GAME.ID;

#pragma warning disable 0219 // 할당됐지만 사용되지 않은 변수

public class CarriersShipyardHeadupDlg : HeadupDlg
{
	/// <summary>
	/// The bits combine freely. NONE means there is nothing to show. ALL sets every bit except the
	/// sign bit.
	/// </summary>
	[FlagsAttribute]
	public enum State
	{
		NONE			= 0x00000000,
		GUILD_REQUEST	= 0x00000001,
		TIME			= 0x00000002,
		FREE			= 0x00000004,
		ALL				= 0x7fffffff,
	}
	
	State _curState = State.NONE;

	/// <summary>
	/// Free build time from User.GetFreeBuildTime, read once per SetControl. Update_TimeProgress
	/// compares the remaining seconds against it.
	/// </summary>
	long			_freeWorkTime	= 0;

	/// <summary>
	/// Command type of the current work. It is reset to NONE in SetControl, in Close and when one
	/// second or less remains, so the CREATE check in Update_TimeProgress only matches work that is
	/// still running.
	/// </summary>
	DEFINE.GameDefine.eCOMMAND_TYPE	_commandType	= DEFINE.GameDefine.eCOMMAND_TYPE.NONE;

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
		// Only Icon starts visible; the label, progress icon, glow and free sprite stay hidden
		// until UpdateState decides.
		SetActive( Components.Label_Icon, false );
		SetActive( Components.Progress_Icon, false );
		SetActive( Components.Sprite_IconGlow, false );
		SetActive( Components.Sprite_IconFree, false );
	}

	public override void SetControl()
	{
		base.SetControl();

		if( territoryBuildingController == null )
			return;
			
		// Flags and command type are rebuilt from scratch on every call, so nothing from the
		// previous state carries over.
		_curState = State.NONE;
		_commandType	= DEFINE.GameDefine.eCOMMAND_TYPE.NONE;
		
		_buildingData = territoryBuildingController.BuildingData;

		if( _buildingData.workInfo != null )
		{
			_freeWorkTime	= User.GetFreeBuildTime();

			// GuildManager decides from the work info and the free build time whether a support
			// request can be offered.
			if( NrTSingleton<GuildManager>.Instance.IsPossibleWorkSupport( _buildingData.workInfo, _freeWorkTime ) )
			{
				_curState |= State.GUILD_REQUEST;
			}

			// totalSec is the whole duration and serves as the slider denominator. For example,
			// STARTTIME 1000 and COMPLETETIME 1600 give totalSec 600.
			totalSec 		= _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME; 			
			remainSec 		= PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
			_commandType	= (DEFINE.GameDefine.eCOMMAND_TYPE)_buildingData.workInfo.COMMANDTYPE;

			//!< 기다림조건
			if( remainSec > 1)
			{
				SetFlag( State.TIME );
			}
			else
			{
				// With one second or less left, the command type is cleared so no free-completion
				// button can appear. The flag set is also reset if TIME is already set.
				_commandType = DEFINE.GameDefine.eCOMMAND_TYPE.NONE;
				if( IsFlag( State.TIME ) )
					_curState = State.NONE;
			}
		}
		//!< 생산 상태.
		else
		{
			// No flag is set on this path, so the empty-state check below closes the dialog.
			_commandType = DEFINE.GameDefine.eCOMMAND_TYPE.BLDG_WORK_CARRIERSHIP;

			List< PROTOCOL.COMMON.WORK_INFO >	workInfo = new List<PROTOCOL.COMMON.WORK_INFO>();
			workInfo.Clear();
		}
		
		// An empty set means nothing to show; Close also clears the command type.
		if( _curState == State.NONE )
		{
			Close();
			return;
		}
		
		UpdateState();
	}

	/// <summary>
	/// True when any bit of the argument is set, not only when all of them are.
	/// </summary>
	bool IsFlag( State _state ) { return ((_curState & _state) != 0); }
	void SetFlag( State _state ){ _curState |= _state; }

	void OnClick_DockShipRepair( GameObject pGo )
	{
		PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);

		// Opens RepairDlg under "UI Root" and, when it opens, shows its ship list.
		RepairDlg dlg = UIFormManager.Instance.OpenUIForm<RepairDlg>( "RepairDlg", "UI Root", true );

		if( dlg != null )
		{
			dlg.OpenRepairList( BaseGridDlg.ShowState.SHIP );
		}
	}

	//!< 닫기
	public override void Close()
	{
		base.Close();
		
		_commandType	= DEFINE.GameDefine.eCOMMAND_TYPE.NONE;
	}

	/// <summary>
	/// Hides the icon parts first, then enables them for exactly one action. The else-if makes FREE
	/// win over GUILD_REQUEST, and Button_Icon is rebound to that action's click handler.
	/// </summary>
	public void UpdateState()
	{
		string			sprite			= string.Empty;

		SetSpriteIconBack("Cmn_Btn_Headup_Bg");

		//!< 우선 비활성화
		SetActive( Components.Icon, false );
		SetActive( Components.Label_Icon, false );
		SetActive( Components.Sprite_IconFree, false );

		//!< 무료
		if( (_curState & State.FREE) != 0 )
		{
			SetActive( Components.Icon, true );
			
			sprite = string.Empty;
			
			this.BindEvent( Components.Button_Icon, OnClick_FreeComplete );
			
			SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			SetActive( Components.Sprite_IconFree, true );
		}

		//!< 길드 지원 요청
		else if( (_curState & State.GUILD_REQUEST) != 0 )
		{
			SetActive( Components.Icon, true );
			
			sprite = "Pic_GuildSuport";

			this.BindEvent( Components.Button_Icon, OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ );
		}

		if( (_curState & State.TIME) != 0 )
		{
			SetProgress( true, Components.FX_UI_UpgradeIcon );
			SetActive( Components.Label_BottomProgressTitle, false );
			SetActive( Components.Slider_BottomProgressTime, true );
			SetActive( Components.Sprite_BottomProgressIcon, false );

			//!< Invoke 시키지
			if( IsInvoking("Update_TimeProgress")  == false )
				InvokeRepeating( "Update_TimeProgress", 0f, 1f );
		}
		else
		{
			SetProgress( false, Components.BottomProgress);
		}
		
		// The free branch leaves sprite empty, so Sprite_Icon is hidden and only Sprite_IconFree
		// shows.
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

	public override void ReleaseState(Enum pEnum)
	{
		base.ReleaseState(pEnum);
		
		NextState( (State)pEnum );
	}

	public override void ReleaseFreeWork()
	{
		base.ReleaseFreeWork();

		// Passing every flag empties the set, so NextState closes the dialog.
		ReleaseState( State.GUILD_REQUEST | State.TIME | State.FREE );
	}

	void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ( GameObject pGO )
	{
		if ( _buildingData == null || _buildingData.workInfo == null )
			return;

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		Func<System.Object> del = () => {
			System.Object request = PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(FlatBuffers.NFlatBufferBuilder.FBB, _buildingData.workInfo.IDX);
			return request;
		};
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ>( ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, del, true);
		
		// Marks the work as supported on the client right after sending, without waiting for a
		// reply.
		_buildingData.workInfo.ISSUPPORT = 1;
		
		// Only GUILD_REQUEST is removed, so a running countdown keeps going.
		NextState( State.GUILD_REQUEST );
	}

	public override void OnClick_FreeComplete( GameObject pGO )
	{
		Func<System.Object> del = () => {
			System.Object request = PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, _buildingData.workInfo.IDX);
			return request;
		};
		// The builder delegate is handed to SendBytes, and it reads workInfo.IDX when it is
		// invoked. No flags change here.
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ>( ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, del, true);
	}

	void NextState( State removeState )
	{
		// Clears the given bits, then closes the dialog if none remain and redraws it otherwise.
		_curState &= ~removeState;

		if( _curState == State.NONE )
		{
			Close();
			return;
		}
		
		UpdateState();
	}

	/// <summary>
	/// Runs every second once UpdateState starts it. Missing work info, a missing slider or zero
	/// remaining time clears every flag, which closes the dialog.
	/// </summary>
	void Update_TimeProgress()
	{
		if (_buildingData == null || _buildingData.workInfo == null)
		{
			SetProgress( false, Components.BottomProgress );
			NextState( State.GUILD_REQUEST | State.TIME | State.FREE );
			return;
		}
		
		remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
		
		if( _slider== null || remainSec <= 0 )
		{
			SetProgress( false, Components.BottomProgress );
			NextState( State.GUILD_REQUEST | State.TIME | State.FREE );
			return;
		}
		
		_label_slider.text = PublicMethod.TimeToString(remainSec);
		// The float cast avoids integer division. With totalSec 600 and remainSec 150, the slider
		// shows 1 - 150/600 = 0.75.
		_slider.value = 1f - (remainSec / (float)totalSec );

		// Example: with a free build time of 300 and CREATE work at 299 seconds left, FREE is
		// added. The FREE check lets UpdateState run once rather than on every tick.
		if( _commandType == DEFINE.GameDefine.eCOMMAND_TYPE.CREATE && remainSec <= _freeWorkTime	)
		{
			if( (_curState & State.FREE) == 0 )
			{
				_curState |= State.FREE;
				UpdateState();
			}
		}
	}
}
