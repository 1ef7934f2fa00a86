/*
 * Drives the headup icon over a territory building: a progress bar for running work, a guild
 * support request button, and a free-complete button once the remaining time fits in the user's
 * free build time. SetControl reads the building's workInfo and sets bits in _curState.
 * UpdateState redraws the icon from those bits. Update_Progressbar, started by UpdateState through
 * InvokeRepeating, ticks once a second and adds FREE_COMPLETE when it becomes due. NextState
 * clears bits and closes the dialog once none remain; the static Instance refers to the dialog
 * from Init until Close.
 */
using UnityEngine;
using System;

using PROTOCOL;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;

using DEFINE;


public class RoyalSocietyHeadupDlg : HeadupDlg
{
	/// <summary>
	/// Each value is a distinct bit, so several can be held together in _curState and tested or
	/// cleared by masking.
	/// </summary>
	public enum State
	{
		NONE				= 0,
		FREE_COMPLETE		= (1 << 0),
		GUILD_REQUEST		= (1 << 1),
		TIME				= (1 << 2)
	};

	/// <summary>
	/// NONE means there is nothing left to show, and SetControl and NextState then close the
	/// dialog.
	/// </summary>
	private State _curState;

	private long _freeWorkTime;
	private GameDefine.eCOMMAND_TYPE _commandType;
	/// <summary>
	/// Set in Init and cleared in Close.
	/// </summary>
	public static RoyalSocietyHeadupDlg Instance = null;

	#region Event Handler
	public override void BindUIControls()
	{
		base.BindUIControls();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}
	#endregion


	#region Initialize

	public override void Init()
	{
		base.Init();

		SetActive(Components.Icon, true);
		SetActive(Components.Label_Icon, false);
		SetActive(Components.Progress_Icon, false);
		SetActive(Components.Sprite_IconGlow, false);

		Instance = this;
	}

	public override void SetControl()
	{
		base.SetControl();

		// Returning here leaves _curState and the icon exactly as they were.
		if (territoryBuildingController == null)
			return;

		_curState = State.NONE;

		_buildingData = territoryBuildingController.BuildingData;

		if (_buildingData == null)
		{
			Close();
			return;
		}

		if (_buildingData.workInfo != null)
		{
			_commandType = (GameDefine.eCOMMAND_TYPE)_buildingData.workInfo.COMMANDTYPE;

			// Example: STARTTIME 1000 and COMPLETETIME 1600 give totalSec 600, the denominator of
			// the slider fill.
			totalSec = _buildingData.workInfo.COMPLETETIME - _buildingData.workInfo.STARTTIME;
			remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

			// With one second or less left, no timer is shown.
			if (remainSec > 1 && !IsFlag(State.TIME))
			{
				SetFlag(State.TIME);
			}

			{
				_freeWorkTime = User.GetFreeBuildTime();
			}

			{
				if (NrTSingleton<GuildManager>.Instance.IsPossibleWorkSupport(_buildingData.workInfo, _freeWorkTime))
				{
					_curState |= State.GUILD_REQUEST;
				}
			}
		}

		// Closing here means no icon is drawn for a building with nothing to offer.
		if (_curState == State.NONE)
		{
			Close();
			return;
		}

		UpdateState();
	}

	public override void Close()
	{
		base.Close();
		Instance = null;
	}

	public override void ReleaseState(Enum pEnum)
	{
		base.ReleaseState(pEnum);

		NextState((State)pEnum);
	}



	#endregion

	#region Event Handler

	public override void OnClick_FreeComplete(GameObject pGO)
	{
		Func<object> bodyDele = delegate()
		{
			// The delegate reads workInfo.IDX only when SendBytes invokes it.
			return GS_COMMAND_FREE_COMPLETE_REQ.CreateGS_COMMAND_FREE_COMPLETE_REQ(NFlatBufferBuilder.FBB, _buildingData.workInfo.IDX);
		};

		NFlatBufferBuilder.SendBytes<GS_COMMAND_FREE_COMPLETE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, ePACKET_ID.GS_COMMAND_FREE_COMPLETE_REQ, bodyDele);
	}

	private void OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ(GameObject pGo)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE);

		Func<object> bodyDele = delegate()
		{
			return GS_GUILD_WORK_SUPPORT_REQUEST_REQ.CreateGS_GUILD_WORK_SUPPORT_REQUEST_REQ(NFlatBufferBuilder.FBB, _buildingData.workInfo.IDX);
		};

		NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_REQUEST_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ, ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQUEST_REQ,bodyDele);

		// ISSUPPORT is marked right after sending, and GUILD_REQUEST is cleared at once, without
		// waiting for a reply.
		_buildingData.workInfo.ISSUPPORT = 1;
		NextState(State.GUILD_REQUEST);
	}
	#endregion

	/// <summary>
	/// Clears the given bits, redraws, and then closes if nothing is left, so the redraw runs even
	/// when the dialog is about to close.
	/// </summary>
	public void NextState(State removeState)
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
		string iconSprite = string.Empty;
		SetActive(Components.Label_Icon, false);
		SetActive(Components.Sprite_IconFree, false);
		SetActive(Components.Icon, false);
		// The position is reset on every call, so the +40 offset added at the end is applied once
		// and does not build up over repeated redraws.
		GetGameObject(Components.Icon).transform.localPosition = _iconStartPosition;
		base.gameObject.transform.localScale = new Vector3(0.04f, 0.04f, 0.04f);
		base.gameObject.transform.SetLayersRecursively("C4");
		// FREE_COMPLETE outranks GUILD_REQUEST, so only one click handler is bound to Button_Icon.
		if (IsFlag(State.FREE_COMPLETE))
		{
			iconSprite = string.Empty;
			this.BindEvent<UIButton>(Components.Button_Icon, OnClick_FreeComplete);

			SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			SetActive(Components.Icon, true);
			SetActive(Components.Sprite_IconFree, true);
		}
		else if (IsFlag(State.GUILD_REQUEST))
		{
			SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			SetActive(Components.Icon, true);

			iconSprite = "Pic_GuildSuport";
			this.BindEvent<UIButton>(Components.Button_Icon, OnClick_GUILD_WORK_SUPPORT_REQUEST_REQ);
		}

		if (IsFlag(State.TIME))
		{
			if (_commandType == GameDefine.eCOMMAND_TYPE.TERRITORY_RECYCLING)
			{
				SetProgress(true, Components.FX_UI_UpgradeIcon3);
			}
			else
			{
				SetProgress(true, Components.FX_UI_UpgradeIcon);
			}
			SetActive(Components.Label_BottomProgressTitle, false);
			SetActive(Components.Slider_BottomProgressTime, true);
			SetActive(Components.Sprite_BottomProgressIcon, false);

			// The guard stops a second timer from starting when UpdateState is called again, for
			// example from Update_Progressbar itself.
			if (!IsInvoking("Update_Progressbar"))
			{
				CalcFreeWorkingTime();

				// The first tick runs at once, then once every second.
				InvokeRepeating("Update_Progressbar", 0, 1.0f );
			}
		}

		Vector3 addPos = Vector3.zero;

		if (string.IsNullOrEmpty(iconSprite))
		{
			SetActive(Components.Sprite_Icon, false);
		}
		else
		{
			SetActive(Components.Sprite_Icon, true);
			SetSprite(Components.Sprite_Icon, iconSprite);
			addPos.y += 40f;			// 행성 중앙으로 쏠려있어서 수정
		}

		GetGameObject(Components.Icon).transform.localPosition += addPos;
	}

	private void Update_Progressbar()
	{
		if (_buildingData == null || _buildingData.workInfo == null)
		{
			SetProgress( false, Components.BottomProgress );

			if (_commandType == GameDefine.eCOMMAND_TYPE.TERRITORY_RECYCLING)
			{
				// Recycling work never gets FREE_COMPLETE, because the tick only sets it for other
				// command types. Clearing TIME and GUILD_REQUEST therefore empties the state in
				// both branches, and NextState closes the dialog.
				NextState(State.TIME | State.GUILD_REQUEST);
			}
			else
			{
				NextState(State.FREE_COMPLETE | State.GUILD_REQUEST | State.TIME);
			}

			CancelInvoke("Update_Progressbar");
			return;
		}
		remainSec = PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME);

		// A missing slider is treated the same as finished work.
		if (_slider == null || remainSec <= 0)
		{
			SetProgress(false, Components.BottomProgress);

			if (_commandType == GameDefine.eCOMMAND_TYPE.TERRITORY_RECYCLING)
			{
				NextState(State.TIME | State.GUILD_REQUEST);
			}
			else
			{
				NextState(State.FREE_COMPLETE | State.GUILD_REQUEST | State.TIME);
			}

			CancelInvoke("Update_Progressbar");
			return;
		}

		_label_slider.text = PublicMethod.TimeToString(remainSec);

		// Example: totalSec 600 and remainSec 150 give 1 - 0.25 = 0.75.
		_slider.value = 1f - remainSec / (float)totalSec;

		if (_commandType != GameDefine.eCOMMAND_TYPE.TERRITORY_RECYCLING)
		{
			CalcFreeWorkingTime();

			// Example: with 300 free seconds and 280 remaining, the flag is set once, and
			// UpdateState swaps the button to free-complete.
			if (remainSec <= _freeWorkTime &&
				!IsFlag(State.FREE_COMPLETE))
			{
				SetFlag(State.FREE_COMPLETE);

				UpdateState();
			}
		}
	}

	private void CalcFreeWorkingTime()
	{
		_freeWorkTime = User.GetFreeBuildTime();
	}


	/// <summary>
	/// Work support is possible unless the work is a city upgrade or creation whose remaining time
	/// already fits in the free build time. When support is possible, GUILD_REQUEST is also set.
	/// </summary>
	private	bool	CheckGuildReq()
	{
		bool		isPossible = true;

		long freeWorkTime = User.GetFreeBuildTime();

		if (_buildingData.workInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.CITY_UPGRADE ||
			_buildingData.workInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.CITY_CREATE)
		{
			if (PublicMethod.leftUTCDueDay(_buildingData.workInfo.COMPLETETIME) <= freeWorkTime)
			{
				isPossible = false;
			}
		}

		if (isPossible)
		{
			SetFlag(State.GUILD_REQUEST);
		}

		return isPossible;
	}


	private bool IsFlag (State _state)
	{
		// Given several bits, this is true if any one of them is set.
		return ((_curState & _state) != State.NONE) ? true : false;
	}
	private void SetFlag (State _state)
	{
		_curState |= _state;
	}

	private void removeFlag (State _removeState)
	{
		// Bits not in the argument are left untouched.
		_curState &= ~_removeState;
	}
}
