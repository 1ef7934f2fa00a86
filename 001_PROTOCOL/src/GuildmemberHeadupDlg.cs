/*
 * Shows a reward icon over a guild-member unit. SetControl resets the _curState bits and raises
 * REWARD. UpdateState turns the bits into the icon, layer, scale and position. NextState clears
 * bits, redraws, and closes the dialog once none remain. Clicking the icon requests the item
 * reward for the unit's guild-member slot.
 */
using System;
using PROTOCOL;
using UnityEngine;

public class GuildmemberHeadupDlg : HeadupDlg
{
	/// <summary>
	/// Used as bits through IsFlag, SetFlag and removeFlag; REWARD and TIME use separate bits, so
	/// REWARD | TIME is 3.
	/// </summary>
	public enum State
	{
		NONE = 0,
		REWARD = 1,
		TIME = 2
	}

	private State _curState;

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
		_curState = State.NONE;
		// _curState was just reset, so REWARD is raised on each call and control goes on to
		// UpdateState.
		if (!IsFlag(State.REWARD))
		{
			SetFlag(State.REWARD);
		}
		if (_curState == State.NONE)
		{
			Close();
		}
		else
		{
			UpdateState();
		}
	}

	public override void Close()
	{
		base.Close();
	}

	public override void ReleaseState(Enum pEnum)
	{
		base.ReleaseState(pEnum);
		NextState((State)(object)pEnum);
	}

	public override void ReleaseFreeWork()
	{
		base.ReleaseFreeWork();
		ReleaseState(State.REWARD | State.TIME);
	}

	private void OnClick_Reward(GameObject pGo)
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		if (!(UnitData == null))
		{
			// A negative slot index means the unit holds no guild-member slot, so no request is
			// sent.
			int guildMemeber_SlotIndex = UnitData.Workinfo.GetGuildMemeber_SlotIndex();
			if (!(guildMemeber_SlotIndex < 0))
			{
				TerritoryUnit_GuildMember.RequestItemReward(guildMemeber_SlotIndex, 1);
			}
		}
	}

	public void NextState(State removeState)
	{
		// The redraw runs before the NONE check, so a dialog that is about to close still passes
		// through UpdateState once.
		removeFlag(removeState);
		UpdateState();
		if (_curState == State.NONE)
		{
			Close();
		}
	}

	public void UpdateState()
	{
		string empty = string.Empty;
		SetActive(Components.Label_Icon, false);
		SetActive(Components.Sprite_IconFree, false);
		SetActive(Components.Icon, false);
		Vector3 position = Vector3.zero;
		// Sets its own scale and the C4 layer on each redraw; the base billboard timer also writes
		// localScale every second while _stageState is Territory.
		base.gameObject.transform.localScale = new Vector3(0.063f, 0.063f, 0.063f);
		base.gameObject.transform.SetLayersRecursively("C4");
		if (IsFlag(State.REWARD))
		{
			this.BindEvent<UIButton>(Components.Button_Icon, OnClick_Reward);
			SetSpriteIconBack("Cmn_Btn_Headup_Bg");
			SetActive(Components.Icon, true);
			empty = "Pic_Quest";
			// The position is rebuilt from zero each time, so the 5-unit drop applies only while
			// REWARD is set.
			position.y -= 5f;
		}
		if (IsFlag(State.TIME))
		{
			SetActive(Components.BottomProgress, true);
			SetActive(Components.Label_BottomProgressTitle, false);
			SetActive(Components.Slider_BottomProgressTime, true);
			SetActive(Components.Sprite_BottomProgressIcon, false);
			if (!IsInvoking("Update_Progressbar"))
			{
				InvokeRepeating("Update_Progressbar", 0f, 1f);
			}
		}
		base.gameObject.transform.localPosition = position;
		if (string.IsNullOrEmpty(empty))
		{
			SetActive(Components.Sprite_Icon, false);
		}
		else
		{
			SetActive(Components.Sprite_Icon, true);
			SetSprite(Components.Sprite_Icon, empty);
		}
	}

	private void Update_Progressbar()
	{
		// The first tick clears both bits, which closes the dialog, and then stops the repeating
		// call.
		SetProgress(false);
		NextState(State.REWARD | State.TIME);
		CancelInvoke("Update_Progressbar");
	}

	private bool IsFlag(State _state)
	{
		return (_curState & _state) != 0;
	}

	private void SetFlag(State _state)
	{
		_curState |= _state;
	}

	private void removeFlag(State _removeState)
	{
		_curState &= ~_removeState;
	}
}
