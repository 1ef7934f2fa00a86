/*
 * Shows a headup icon over a depot from a bit set of guild-request, timer and free-completion
 * flags. SetControl reads the free build time and asks GuildManager whether a support request is
 * possible. It sets TIME when more than one second of work remains and closes the dialog on an
 * empty set. UpdateState shows free completion ahead of guild request and starts a once-per-second
 * Update_TimeProgress while TIME is set. That tick fills the slider and adds FREE once the
 * remaining time fits within the free build time. NextState removes bits and closes the dialog
 * when none remain.
 */
using System;
using PROTOCOL.GAME.ID;
using UnityEngine;

public class DepotHeadupDlg : HeadupDlg
{
	/// <summary>
	/// The bits combine freely. NONE means nothing to show. ALL sets every bit except the sign bit.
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
	/// Free build time, read once per SetControl and compared against the remaining seconds on each
	/// tick.
	/// </summary>
	long			_freeWorkTime	= 0;
	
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

		_freeWorkTime	= User.GetFreeBuildTime();

		_buildingData = territoryBuildingController.BuildingData;
		
		// GuildManager decides from the work info and the free build time whether support can be
		// requested.
		if( NrTSingleton<GuildManager>.Instance.IsPossibleWorkSupport( _buildingData.workInfo, _freeWorkTime ) )
		{
			_curState |= State.GUILD_REQUEST;
		}

		if( _buildingData.workInfo != null )
		{
			// totalSec is the whole duration used as the slider denominator.
			totalSec = _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME; 			
			remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
			
			//!< 기다림조건
			if( remainSec > 1)
			{
				_curState |= State.TIME;
			}
		}
		
		// An empty set means nothing to show.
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

	public void UpdateState()
	{
		string				sprite			= string.Empty;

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
		
		// The free branch leaves sprite empty, so only Sprite_IconFree shows.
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
		// Only the base behaviour runs; no flags are cleared here.
		base.ReleaseFreeWork();
	}

	void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ( GameObject pGO )
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		Func<System.Object> del = () => {
			System.Object request = PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(FlatBuffers.NFlatBufferBuilder.FBB, _buildingData.workInfo.IDX);
			return request;
		};
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ>( ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, del, true);

		// Marks the work as supported locally right after sending, then removes only GUILD_REQUEST
		// so a running countdown keeps going.
		_buildingData.workInfo.ISSUPPORT = 1;
		
		NextState( State.GUILD_REQUEST );
	}

	public override void OnClick_FreeComplete( GameObject pGO )
	{
		// The work index is looked up from the building's idx through Territory rather than read
		// from workInfo.
		long workID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(_buildingData.idx);

		Func<System.Object> del = () => {
			System.Object request = PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, workID);
			return request;
		};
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
	/// Per-second tick. Missing work info, a missing slider or zero remaining time clears every
	/// flag, which closes the dialog.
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
		// The float cast avoids integer division. With totalSec 1200 and remainSec 300, the slider
		// shows 0.75.
		_slider.value = 1f - (remainSec / (float)totalSec );

		// There is no command type check, so any running work gains FREE once the remaining time
		// is within the free build time. The FREE check makes the redraw happen once.
		if( remainSec <= _freeWorkTime		)
		{
			if( (_curState & State.FREE) == 0 )
			{
				_curState |= State.FREE;
				UpdateState();
			}
		}
	}
}
