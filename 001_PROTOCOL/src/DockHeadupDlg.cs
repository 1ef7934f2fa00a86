/*
 * Drives the headup icon shown above a dock building, holding what it shows as a bit set in
 * _curState. SetControl rebuilds that set from the building's work info, the guild size and the
 * user's ship-repair status, closes the dialog if the set is empty, and otherwise calls
 * UpdateState to redraw. While TIME is set, Update_Progressbar runs once a second to refresh the
 * countdown. It adds FREE_COMPLETE once the remaining time fits in the free-build window, and
 * clears the work flags when the work ends. Clicks and release calls clear flags through
 * NextState, which closes the dialog once no flag is left.
 */
using UnityEngine;
using System;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using DEFINE;

public class DockHeadupDlg : HeadupDlg
{
	/// <summary>
	/// Each value is a single bit, so several states can be held at once and combined with | in
	/// release calls; UpdateState picks one icon from them while TIME runs alongside.
	/// </summary>
	public enum State
	{
		NONE = 0,
		FREE_COMPLETE = 1,
		GUILD_REQUEST = 2,
		SHIP_REPAIR = 4,
		TIME = 8,
	}

    /// <summary>
    /// Bit set of the states currently shown; NONE means there is nothing to display and the dialog
    /// closes.
    /// </summary>
    private State _curState;
    /// <summary>
    /// Free-build window, refreshed from User.GetFreeBuildTime before and during the countdown and
    /// compared against the remaining seconds.
    /// </summary>
    private long _freeWorkTime;
    /// <summary>
    /// Command type of the current work, NONE when the building has no work; it picks which upgrade
    /// effect the progress bar uses.
    /// </summary>
    DEFINE.GameDefine.eCOMMAND_TYPE commandType;

    #region FLAGS
    private bool IsFlag( State _state )
	{
		return (_curState & _state) != 0;
	}
	
	private void SetFlag( State _state )
	{
		_curState |= _state;		
	}
	
	/// <summary>
	/// Clears every bit in the mask, so one call can drop several states; FREE_COMPLETE |
	/// GUILD_REQUEST | TIME leaves only SHIP_REPAIR if it was set.
	/// </summary>
	private void removeFlag( State _removeState )
	{
		_curState &= ~_removeState;
	}
    #endregion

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

		// The set is rebuilt from scratch each time, so the IsFlag checks below only stop a flag
		// from being set twice within this call.
		_curState = State.NONE;
        
        _buildingData = territoryBuildingController.BuildingData;
        if( _buildingData == null )
        {
            Close();
            return;
        }
        commandType = DEFINE.GameDefine.eCOMMAND_TYPE.NONE;
        if ( _buildingData.workInfo != null )
        {
            commandType = (DEFINE.GameDefine.eCOMMAND_TYPE)_buildingData.workInfo.COMMANDTYPE;
            
            
            // Guild help is offered only for make or ship-repair work that has not asked for
            // support yet, in a guild with another member, and only if CheckGuildReq finds more
            // time left than the free-build window.
            if (_buildingData.workInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.COMMAND_TYPE_MAKE || _buildingData.workInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.COMMAND_TYPE_SHIP_REPAIR)
            {
                if (_buildingData.workInfo.ISSUPPORT == 0 && NrTSingleton<GuildManager>.Instance.GetMemberCount() > 1 && !IsFlag(State.GUILD_REQUEST))
                {
                    CheckGuildReq();
                }
            }

            // totalSec spans the whole job and remainSec what is left; a job stored from 1000 to
            // 1600 gives totalSec 600.
            totalSec = _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME;
            remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

            // Work with one second or less left gets no countdown.
            if (remainSec > 1 && !IsFlag(State.TIME))
            {
				SetFlag(State.TIME);
            }
        }

		// Ship repair comes from the user's state rather than the dock's work, so it can keep the
		// dialog open with no work running.
		if( NrTSingleton<User>.Instance.IsNeedShipRepair() || NrTSingleton<User>.Instance.IsShipRepairing() )
		{
			if( !IsFlag( State.SHIP_REPAIR ))
			{
				SetFlag( State.SHIP_REPAIR );
				UpdateState();
			}
		}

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

	/// <summary>
	/// The base passes an Enum that is cast back to State, so callers must pass State bits,
	/// possibly several combined.
	/// </summary>
	public override void ReleaseState (Enum pEnum)
	{
		base.ReleaseState (pEnum);

		NextState((State)pEnum);
	}

	public override void ReleaseFreeWork ()
	{
		base.ReleaseFreeWork ();
		// Clears all work-related states at once but keeps SHIP_REPAIR, which does not come from
		// the work.
		ReleaseState (State.FREE_COMPLETE | State.GUILD_REQUEST | State.TIME);
	}

	#region EVENT CALLBACK
	public override void OnClick_FreeComplete ( GameObject pGO )
	{
		// The packet for the current job's work index is built inside a delegate handed to
		// SendBytes.
		System.Func<object> 
			f = delegate () {
			return PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ( 
                FlatBuffers.NFlatBufferBuilder.FBB, 
                _buildingData.workInfo.IDX );
		};
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_COMMAND_FREE_COMPLETE_REQ>(ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, f, true);
    }

    void OnClick_DockShipRepair( GameObject pGo )
    {
        PublicSoundMethod.Play_CommonN3DIcon(AudioManager.ePlayType.FORCE);
    }

    void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ( GameObject pGo )
    {
       
        AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE, 0, 0, 1);
       
        System.Func<object> f = delegate() {
            return PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ( 
                FlatBuffers.NFlatBufferBuilder.FBB, _buildingData.workInfo.IDX );
        };
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQUEST_REQ>( ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, f, true);

        // Marking the work as supported stops the next SetControl from raising GUILD_REQUEST
        // again, since that check needs ISSUPPORT == 0.
        _buildingData.workInfo.ISSUPPORT = 1;
        NextState( State.GUILD_REQUEST );
    }

	#endregion

    /// <summary>
    /// Removes the given bits and redraws; if no bit is left, the dialog closes after the redraw.
    /// </summary>
    public void NextState( State removeState )
    {
        removeFlag(removeState);
        UpdateState();

        if (_curState == State.NONE)
        {
            Close();
            return;
        }
    }

    public void UpdateState()
    {
        string sprite = string.Empty;
        
        SetActive(Components.Label_Icon, false);
        SetActive(Components.Sprite_IconFree, false);
        SetActive(Components.Icon, false);
        gameObject.transform.localScale = new Vector3(0.04f, 0.04f, 0.04f);
        gameObject.transform.SetLayersRecursively("C4");

        // Only one icon handler is bound at a time: FREE_COMPLETE wins over GUILD_REQUEST, which
        // wins over SHIP_REPAIR.
        if (IsFlag(State.FREE_COMPLETE))
        {
            sprite = string.Empty;
            this.BindEvent<UIButton>(Components.Button_Icon, OnClick_FreeComplete);
            SetSpriteIconBack("Cmn_Btn_Headup_Bg");
            SetActive(Components.Icon, true);
            SetActive(Components.Sprite_IconFree, true);
        }
        else if (IsFlag(State.GUILD_REQUEST))
        {
            SetSpriteIconBack("Cmn_Btn_Headup_Bg");
            SetActive(Components.Icon, true);
            sprite = "Pic_GuildSuport";
            this.BindEvent<UIButton>(Components.Button_Icon, OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ);
        }
		else if( IsFlag( State.SHIP_REPAIR ))
		{
			SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			SetActive(Components.Icon, true);
			sprite = "Pic_Hospital";
			this.BindEvent<UIButton>(Components.Button_Icon, OnClick_DockShipRepair);
		}
		

        // TIME is independent of the icon and drives the bottom progress bar; make work uses one
        // upgrade effect and every other command type the second.
        if (IsFlag(State.TIME))
        {
            if (commandType == DEFINE.GameDefine.eCOMMAND_TYPE.COMMAND_TYPE_MAKE)
            {
                SetProgress(true, Components.FX_UI_UpgradeIcon);
            }else
                SetProgress(true, Components.FX_UI_UpgradeIcon2);

            SetActive(Components.Label_BottomProgressTitle, false);
            SetActive(Components.Slider_BottomProgressTime, true);
            SetActive(Components.Sprite_BottomProgressIcon, false);

            // The guard keeps repeated redraws from starting a second one-second timer; the free
            // window is read just before the first tick.
            if (!IsInvoking("Update_Progressbar"))
            {
                CalcFreeWorkingTime();
                InvokeRepeating("Update_Progressbar", 0, 1f);
            }
        }

        if (string.IsNullOrEmpty(sprite))
        {
            SetActive(Components.Sprite_Icon, false);
        }
        else
        {
            SetActive(Components.Sprite_Icon, true);
            SetSprite(Components.Sprite_Icon, sprite);
        }

    }

    void Update_Progressbar()
    {
        // Losing the work data ends the countdown the same way finishing does: work flags cleared,
        // timer cancelled, and the dialog closed if nothing else is set.
        if (_buildingData == null || _buildingData.workInfo == null)
        {
            SetProgress(false, Components.BottomProgress);
            NextState(State.FREE_COMPLETE | State.GUILD_REQUEST | State.TIME);
            this.CancelInvoke("Update_Progressbar");
            return;
        }

        remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);
        if (_slider == null || remainSec <= 0 )
        {

            SetProgress(false, Components.BottomProgress);

            NextState( State.FREE_COMPLETE | State.GUILD_REQUEST | State.TIME );
            this.CancelInvoke("Update_Progressbar");
            return;
        }

        _label_slider.text = PublicMethod.TimeToString(remainSec);
        // The bar fills as time runs out; totalSec 600 and remainSec 150 give 1 - 0.25 = 0.75.
        _slider.value = 1f - (remainSec / (float)totalSec);

        CalcFreeWorkingTime();
       
        // With 299 seconds left against a 300-second window, FREE_COMPLETE is set once and the
        // icon switches to the free-complete button.
        if (remainSec <= _freeWorkTime && !IsFlag(State.FREE_COMPLETE))
        {
			SetFlag(State.FREE_COMPLETE);
			UpdateState();
        }
    }

    private void CalcFreeWorkingTime()
    {
        _freeWorkTime = User.GetFreeBuildTime();
    }

    /// <summary>
    /// For make or ship-repair work whose remaining time is within the free-build window, returns
    /// false and sets no flag; otherwise sets GUILD_REQUEST and returns true. The window is read
    /// into a local, so the field is not updated here.
    /// </summary>
    private bool CheckGuildReq()
    {
        bool res = true;

        long _freeWorkTime = User.GetFreeBuildTime();
        if (_buildingData.workInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.COMMAND_TYPE_MAKE || _buildingData.workInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.COMMAND_TYPE_SHIP_REPAIR)
        {
            if (PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME) <= _freeWorkTime)
            {
                res = false;
            }
        }

        if (res)
        {
            SetFlag(State.GUILD_REQUEST);
        }

        return res;
    }
}
