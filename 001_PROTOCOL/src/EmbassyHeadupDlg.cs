/*
 * Drives the headup icon above an embassy building from a [Flags] set of states held in _curState.
 * SetControl reads the free-time window and the building data, then three checks add
 * GUILD_REQUEST, TIME and GUILD_SUPPORT before UpdateState draws the icon. When TIME is set,
 * UpdateState also starts a one-second Update_TimeProgress timer. Each tick refreshes the
 * countdown and adds FREE once the remaining time fits in the free window, which switches the icon
 * to a free-complete button. Clicks and release calls clear bits through NextState, which closes
 * the dialog when none remain.
 */
using UnityEngine;
using System;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;

public class EmbassyHeadupDlg : HeadupDlg
{
	[Flags]
	public enum State
	{
		NONE = 0,
		GUILD_REQUEST 		= 1,
		GUILD_SUPPORT 		= 2,
		TIME				= 4,
		FREE				= 8,
        /// <summary>
        /// ALL has every non-sign bit set, so as a mask it covers all the states above.
        /// </summary>
        ALL = Int32.MaxValue,
	}
	
	private State _curState;
	/// <summary>
	/// Read once per SetControl from PublicMethod.GetFreeTime and not refreshed during the
	/// countdown.
	/// </summary>
	private long _freeWorkTime;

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
		SetActive(Components.Icon, true);
		SetActive(Components.Label_Icon, false);
		SetActive(Components.Progress_Icon, false);
		SetActive(Components.Sprite_IconGlow, false);
	}
	
	public override void SetControl()
	{
		base.SetControl();
		
		if (territoryBuildingController == null)
			return;
		
		_curState = State.NONE;
		_freeWorkTime = PublicMethod.GetFreeTime();
		
		_buildingData = territoryBuildingController.BuildingData;
		
		CheckNeedGuildRequest();
		CheckNeedTime();
		CheckNeedGuildSupport();
		
		if(_curState == State.NONE)
		{
			Close();
			return;
		}

		UpdateState();
    }

    public override void Close()
    {
        base.Close();
    }

	public override void ReleaseState (Enum pEnum)
	{
		base.ReleaseState (pEnum);

		NextState((State)pEnum);
	}

	public override void ReleaseFreeWork ()
	{
		base.ReleaseFreeWork ();
		// Clears the work states but keeps GUILD_SUPPORT, which comes from the guild rather than
		// from this building's work.
		ReleaseState ( State.GUILD_REQUEST | State.TIME | State.FREE );
	}

	public void UpdateState()
	{
		string sprite = string.Empty;
		
		SetSpriteIconBack("Cmn_Btn_Headup_Bg");
		SetActive(Components.Icon, false);
		SetActive(Components.Label_Icon, false);
		SetActive(Components.Sprite_IconFree, false);
		// 스프라이트 원래 위치로 하도록..
		GetGameObject(Components.Icon).transform.localPosition = _iconStartPosition;
		
		// The first set flag picks the icon and its click handler, in the order FREE,
		// GUILD_REQUEST, GUILD_SUPPORT.
		if( ( _curState & State.FREE ) != 0 )
		{
			SetActive( Components.Icon, true );
			sprite = string.Empty;
			this.BindEvent<UIButton>(Components.Button_Icon, OnClick_FreeComplete);
			SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			SetActive(Components.Sprite_IconFree, true);
			
		}else if((_curState & State.GUILD_REQUEST) != 0 )
		{
			SetActive(Components.Icon, true);
			sprite = "Pic_GuildSuport";
			this.BindEvent<UIButton>(Components.Button_Icon, OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ );
		}else if((_curState & State.GUILD_SUPPORT) != 0 )
		{
			SetActive(Components.Icon, true);
			sprite = "Pic_Suport";
			this.BindEvent<UIButton>(Components.Button_Icon, OnClick_Treasure );
		}
		
		// Without TIME the bottom progress is hidden; with it, a one-second timer starts unless
		// one is already running.
		if((_curState & State.TIME) != 0 )
		{
			SetProgress(true, Components.FX_UI_UpgradeIcon);
			SetActive(Components.Label_BottomProgressTitle, false);
			SetActive(Components.Slider_BottomProgressTime, true);
			SetActive(Components.Sprite_BottomProgressIcon, false);
			
			if(!IsInvoking("Update_TimeProgress"))
			{
				InvokeRepeating("Update_TimeProgress", 0, 1f);
			}
		}else
		{
			SetProgress(false, Components.BottomProgress);
		}
		
		// The icon was moved back to _iconStartPosition above, so the 30-unit lift for a sprite
		// applies once per redraw rather than adding up: y 0 becomes 30, not 60, on a second
		// redraw.
		Vector3 temp = Vector3.zero;
		if (string.IsNullOrEmpty(sprite))
		{
			SetActive(Components.Sprite_Icon, false);
		}
		else
		{
			SetActive(Components.Sprite_Icon, true);
			SetSprite(Components.Sprite_Icon, sprite );
			temp.y += 30;
		}
		
		GetGameObject (Components.Icon).transform.localPosition += temp;
	}
	
	private void CheckNeedGuildRequest()
	{
		if ( NeedGuildRequest(_buildingData.workInfo, _freeWorkTime )) 
		{
			_curState |= State.GUILD_REQUEST;
		}
	}
	
	/// <summary>
	/// Work with remainSec of one second or less leaves TIME unset.
	/// </summary>
	private void CheckNeedTime()
	{
		if (_buildingData.workInfo != null )
		{
			totalSec = _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME;
			remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
			
			if (remainSec > 1)
			{
				_curState |= State.TIME;
			}
		}
	}
	
	private void CheckNeedGuildSupport()
	{
		// This depends only on the guild and the user's UID, not on this building's work.
		if( NrTSingleton<GuildManager>.Instance.IsThereSupportWork( NrTSingleton<User>.Instance.UID ) )
		{
			_curState |= State.GUILD_SUPPORT;
		}
	}

	#region EVENT CALLBACK HANDLE
	private void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ( GameObject pGO )
	{
		AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE, 0, 0, 1);
		
		System.Func<object> f = delegate() {
			return PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ( 
				FlatBuffers.NFlatBufferBuilder.FBB, _buildingData.workInfo.IDX );
		};
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ>( ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, f, true);
		
		// The work is marked as supported after the request is sent, then GUILD_REQUEST is
		// dropped.
		_buildingData.workInfo.ISSUPPORT = 1;
		NextState ( State.GUILD_REQUEST ); 
	}
	
	
	/// <summary>
	/// Hides the icon at once and sends the support request through User; no state bit is cleared
	/// here.
	/// </summary>
	void OnClick_Treasure( GameObject pGO )
	{
		PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
		SetActive( Components.Icon, false );
		NrTSingleton<User>.Instance.SendGS_GUILD_WORK_SUPPORT_REQ();
	}

	public override void OnClick_FreeComplete ( GameObject pGO )
	{
		// The work ID is looked up from the building's object index at click time and captured by
		// the delegate that builds the packet.
		long workID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(_buildingData.idx);
		
		System.Func<object> f = delegate() {
			return PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ( FlatBuffers.NFlatBufferBuilder.FBB, workID);
		};
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ>(ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, f, true);
	}
	#endregion
	
	/// <summary>
	/// Closes before any redraw when no bit is left; otherwise redraws with the remaining states.
	/// </summary>
	private void NextState(State removeState)
	{
		_curState &= ~removeState;
		
		if( _curState == State.NONE )
		{
			Close();
			return;
		}

		UpdateState();
	}	
	
	private void Update_TimeProgress()
	{
		// Missing work data or a finished countdown clears the work bits and keeps GUILD_SUPPORT.
		if (_buildingData == null || _buildingData.workInfo == null)
		{
			SetProgress(false, Components.BottomProgress);
			NextState( State.GUILD_REQUEST | State.TIME | State.FREE );
			return;
		}

		remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

		if (_slider == null || remainSec <= 0 )
		{
			SetProgress(false, Components.BottomProgress);
			NextState( State.GUILD_REQUEST | State.TIME | State.FREE );
			return;
		}
		
		_label_slider.text = PublicMethod.TimeToString(remainSec);
		// The bar fills as time runs out; totalSec 600 and remainSec 150 give 0.75.
		_slider.value = 1f - (remainSec / (float)totalSec);
		
		// Compared against the window read at SetControl; FREE is added only once and then redrawn
		// to the free-complete icon.
		if( remainSec <= _freeWorkTime && ( _curState & State.FREE ) == 0 )
		{
			_curState |= State.FREE;
			UpdateState();
		}
	} 	
}
