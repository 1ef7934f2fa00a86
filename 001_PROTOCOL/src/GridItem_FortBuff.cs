/*
 * Shows one guild fort buff per grid entry: its name, point cost, icon and level, plus a use
 * button and timers driven by three timestamps. SetGridData zeroes any expire or cooldown time
 * that has already passed. Refresh then picks one of three states: active (_expiretime nonzero,
 * effect shown), cooling down (_cooltime nonzero, slider shown, icon grey) or ready. Update moves
 * the slider along, and once the active or cooldown time runs out it zeroes that time and calls
 * Refresh again. Click_Use checks rank, level and honor points before sending
 * GS_GUILD_BUFF_SET_REQ with the buff's cell coordinates.
 */
using UnityEngine;
using System;
using ValtaNix;
using PROTOCOL.FLATBUFFERS;

/// <summary>
/// Refresh and Update write back _level, _starttime, _expiretime and _cooltime. As a result, this
/// info object carries the timer state across redraws.
/// </summary>
public class GridItem_FortBuffInfo : InfinityGridItemInfo
{
	public int	_buffkind;
	public short _cell_x;
	public short _cell_y;

	/// <summary>
	/// Each timestamp is passed to PublicMethod.leftUTCDueDay. In this class a value of 0 means
	/// "not active" for _expiretime and "no cooldown" for _cooltime.
	/// </summary>
	public long _starttime;
	public long _expiretime;
	public int	_order;
	public int	_level;
	public long _cooltime;

	public GridItem_FortBuffInfo(int buffkind, short cellx, short celly, long starttime, long expiretime, int order, int level, long cooltime)
	{
		_buffkind = buffkind;
		_cell_x = cellx;
		_cell_y = celly;

		_starttime = starttime;
		_expiretime = expiretime;
		_order = order;
		_level = level;
		_cooltime = cooltime;
	}
}

public class GridItem_FortBuff : InfinityGridItem
{
	public enum Components
	{
		Label_FortBuffName,
		Sprite_Icon,

		Label_FortBuffPoint,
		Slider_FortBuffTime,
		Label_FortBuffTime,
		Label_UpgradeLevel,
		Label_BuffTime,
		Button_Use,
		Button_DetailInfo,
	}

	GridItem_FortBuffInfo _info = null;
	UILabel _lastTime = null;
	UISlider _sliderTime = null;
	UILabel _lblBuffLastTime = null;
	GameObject _effect = null;
	UISprite _sprIcon = null;

	/// <summary>
	/// Set by Refresh and checked first in Click_Use.
	/// </summary>
	bool _bUseable = false;

	public GridItem_FortBuff() : base()
	{
	}

	public override void BindControls()
	{
		base.BindControls();
		this.BindControl<Components>();

		_lastTime = GetControl<UILabel>(Components.Label_FortBuffTime);
		_sliderTime = GetControl<UISlider>(Components.Slider_FortBuffTime);
		_lblBuffLastTime = GetControl<UILabel>(Components.Label_BuffTime);
		_sprIcon = GetControl<UISprite>(Components.Sprite_Icon);
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		this.BindEvent<UIButton>(Components.Button_Use, Click_Use);
		this.BindEvent<UIButton>(Components.Button_DetailInfo, Click_Detail);
	}

	public override void SetGridData(params object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_FortBuffInfo;
		if (_info == null)
			return;

		// Any result of zero or below is cleared to 0, which Refresh and Update treat as inactive.
		long duetime = PublicMethod.leftUTCDueDay(_info._expiretime);
		long duecool = PublicMethod.leftUTCDueDay(_info._cooltime);

		if ( duetime <= 0 )
		{
			_info._expiretime = 0;
		}

		if ( duecool <= 0)
		{
			_info._cooltime = 0;
		}

		Refresh();
	}

	public override void Refresh()
	{
		base.Refresh();

		if (_info == null)
			return;

		Datas.GuildActiveskillInfoData guildActiveskillInfoData = Datas.GuildActiveskillInfo.Find(_info._buffkind);
		if (guildActiveskillInfoData == null)
		{
			return;
		}		

		SetText(Components.Label_FortBuffName, NTextManager.Instance.GetText(guildActiveskillInfoData.Name));

		SetText(Components.Label_FortBuffPoint, string.Format(NTextManager.Instance.GetText("UI_GUILD_FORT_BUFF_REQUIRE_POINT_FORMAT"), PublicUIMethod.GetUnitizedString(guildActiveskillInfoData.UsePoint)));

		Datas.GuildSkillUiInfoData guildSkillInfoData = Datas.GuildSkillUiInfo.Find(guildActiveskillInfoData.Kind);
		if (guildSkillInfoData != null)
		{
			SetSprite(Components.Sprite_Icon, guildSkillInfoData.Icon, false);
		}

		// The level comes from the guild's own skill record when one exists, overriding the value
		// in the info. It is stored back so that Click_Use and later Refresh calls see it.
		GUILD_SKILL_INFO skill = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(_info._buffkind);
		if (skill != null)
		{
			_info._level = skill._info.SkillLevel;
		}

		SetText(Components.Label_UpgradeLevel, PublicUIMethod.GetLevelString(_info._level));

		// Any effect is released first, so OnEffect in the active branch starts from none. The
		// other two states end with no effect.
		ReleaseEffect();
		// States: with both times at 0 the buff is ready (use button shown). A cooldown alone
		// shows the slider and cooldown label with a grey icon. A nonzero expire time shows the
		// remaining-time label and the effect.
		if(_info._expiretime == 0 )
		{
			if (_info._cooltime == 0)
			{
				if (null != _sprIcon)
				{
					_sprIcon.gray = false;
				}

				SetActive(Components.Button_Use, true);
				SetActive(Components.Slider_FortBuffTime, false);
				SetActive(Components.Label_FortBuffTime, false);
				SetActive(Components.Label_BuffTime, false);
			}
			else
			{
				if( null != _sprIcon && _sprIcon.gray == false)
				{
					_sprIcon.gray = true;
				}

				SetActive(Components.Button_Use, false);
				SetActive(Components.Slider_FortBuffTime, true);
				SetActive(Components.Label_FortBuffTime, true);
				SetActive(Components.Label_BuffTime, false);
			}
		}
		else
		{
			if (null != _sprIcon)
			{
				_sprIcon.gray = false;
			}

			SetActive(Components.Button_Use, true);
			SetActive(Components.Slider_FortBuffTime, false);
			SetActive(Components.Label_FortBuffTime, false);
			SetActive(Components.Label_BuffTime, true);
			OnEffect();
		}


		// Level 0 greys the icon in every state, overriding the gray = false set above.
		if ((null != _sprIcon) && (_info._level == 0))
		{
			_sprIcon.gray = true;
		}

		// The button is usable only with rank at least 4, level above 0 and _expiretime at 0. For
		// example, rank 3 greys it whatever the level or timers.
		if ((NrTSingleton<User>.Instance.GuildMemberRank < 4) || (_info._level == 0) || (_info._expiretime != 0))
		{
			GetControl<UISprite>(Components.Button_Use).gray = true;
			_bUseable = false;
		}
		else
		{
			GetControl<UISprite>(Components.Button_Use).gray = false;
			_bUseable = true;
		}
	}

	private void Click_Use()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (!_bUseable)
		{
			return;
		}

		if (_info == null)
		{
			return;
		}

		if (_info._level == 0)
		{
			return;
		}

		Datas.GuildActiveskillInfoData guildActiveskillInfoData = Datas.GuildActiveskillInfo.Find(_info._buffkind);
		if (guildActiveskillInfoData != null)
		{
			// This check compares GetGuildHonorPoint with UsePoint and shows a message box. A
			// second check further down compares the guild's GetGuildHonor and reports error 6057.
			if (NrTSingleton<GuildManager>.Instance.GetGuildHonorPoint() < guildActiveskillInfoData.UsePoint)
			{
				MessageBoxDlg msgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
				msgBox.Set(NTextManager.Instance.GetText("UI_FIELD_MENU_GUILD_BUFF"), NTextManager.Instance.GetText("ERROR_GUILD_BUFF_NOT_ENOUGH_POINT"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),null,null,null,MessageBoxDlg.DlgTypeFlag.None, null);
				return;
			}
		}
		else
		{
			return;
		}

		if (NrTSingleton<User>.Instance.GuildMemberRank < 4)
		{
			return;
		}

		if (NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildHonor() < guildActiveskillInfoData.UsePoint)
		{
			ErrorNetworkHandler.OnError(6057);
			return;
		}

		// The request carries GUILDID, the buff kind and the cell coordinates. The packet is built
		// lazily by SendBytes through this lambda.
		Func<object> makePacket = () => PROTOCOL.FLATBUFFERS.GS_GUILD_BUFF_SET_REQ.CreateGS_GUILD_BUFF_SET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, _info._buffkind, _info._cell_x, _info._cell_y);
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_BUFF_SET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BUFF_SET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BUFF_SET_ACK, makePacket, true);
	}

	private void Click_Detail()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (_info == null)
			return;

		GuildSkillDetailInfoDlg detailInfoDlg = UIFormManager.Instance.OpenUIForm<GuildSkillDetailInfoDlg>("GuildSkillDetailInfoDlg", "UI Root", true);
		if (null != detailInfoDlg)
		{
			detailInfoDlg.AddItem(_info._buffkind);
		}
	}

	void Update()
	{
		if (_info == null)
			return;

		// useTime is true while the active time is tracked. It is false when the cooldown drives
		// the display.
		bool useTime = true;
		long start = _info._starttime;
		long expire = _info._expiretime;
		// When neither timer is set there is nothing to draw, so Update leaves the controls as
		// they are.
		if (_info._expiretime == 0)
		{
			if( _info._cooltime == 0)
			{
				return;
			}
			useTime = false;
			expire = _info._cooltime;
		}

		long due = PublicMethod.leftUTCDueDay(expire);
		TimeSpan time = TimeSpan.FromSeconds(due);

		// The full span is expire minus start, and the slider shows 1 - remaining/span. Example:
		// start 1000, expire 1600, 150 left gives 1 - 150/600 = 0.75.
		float sec = expire - start;

		_lastTime.text = PublicMethod.leftGameTimeToUTCString(expire);
		_sliderTime.value = 1f - (float)(due / sec);

		// At expiry the slider is filled and Refresh switches state.
		if (time.TotalSeconds <= 0)
		{
			_sliderTime.value = 1f;
			if (useTime)
			{
				// Moving the old expire time into _starttime makes a following cooldown span
				// measured from the moment the buff ended.
				_info._starttime = _info._expiretime;
				_info._expiretime = 0;
			}
			else
			{
				_info._cooltime = 0;
			}
			Refresh();
			return;
		}

		if (null != _lblBuffLastTime)
		{
			// Shows the remaining active time on the label that is only visible while the buff is
			// active.
			_lblBuffLastTime.text = PublicMethod.leftGameTimeToUTCString(_info._expiretime);
		}
	}

	void OnEffect()
	{
		// Keeps at most one effect per item. The effect comes from the FXManager pool and sits on
		// the icon at local position zero.
		if (null == _effect)
		{
			GameObject goBtn = GetGameObject(Components.Sprite_Icon);
			if (null != goBtn)
			{
				if (null == _effect)
				{
					_effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.COMMON_ITEM_BUTTON_UI, goBtn, Vector3.zero, null, null, 0, true, 0f, -1, true);

				}
			}
			if (null != _effect)
			{
				_effect.SetActive(true);
				_effect.transform.localPosition = Vector3.zero;
			}
		}
	}

	/// <summary>
	/// Returns the effect to the FXManager pool. Clearing _effect lets OnEffect acquire a fresh one
	/// later.
	/// </summary>
	public void ReleaseEffect()
	{
		if(null != _effect)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.COMMON_ITEM_BUTTON_UI, _effect);
			_effect = null;
		}
	}
}
