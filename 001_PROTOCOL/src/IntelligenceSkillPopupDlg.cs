/*
 * Shows a popup for one active skill. Set stores the skill kind and level, fills the title,
 * description, icon and level from the treasure-collection table, and draws the cooldown. UIUpdate
 * redraws the cooldown from the ActiveSkillManager entry for the stored kind. SetCooldown picks
 * one of three displays: blank when the skill is missing or at level 0, a full bar with a ready
 * message when it is off cooldown, or a bar and countdown for the time left. The use button
 * re-checks the skill, sends a use request to the server and closes. The back collider and the X
 * button only close.
 */
using UnityEngine;
using System;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME;
using ValtaNix;

public class IntelligenceSkillPopupDlg : UIForm
{
	public enum Components
	{
		Label_Title = 0,
		Button_x,
		Sprite_SkillIcon,
		Label_Level_Number,
		Label_Amount_Number,
		Label_Info,
		Label_TimeLeft,
		Slider_Time,
		Back_Collider,
		Button_01,
	}

	private UISlider _slider;
	private int _skillkind;
	private short _skilllevel;

	private UILabel _cooldowntimelebel;
	private UILabel _count;

	public IntelligenceSkillPopupDlg()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();

		_slider = GetControl<UISlider>(Components.Slider_Time);
		_cooldowntimelebel = GetControl<UILabel>(Components.Label_TimeLeft);
		_count = GetControl<UILabel>(Components.Label_Amount_Number);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		this.BindEvent<UIButton>(Components.Button_01, delegate()
		{
			ClickSkillUse();
		});
		this.BindEvent<UIButton>(Components.Back_Collider, delegate()
		{
			ClickBack();
		});
		this.BindEvent<UIButton>(Components.Button_x, delegate()
		{
			ClickX();
		});
	}

	public override void Init()
	{
		base.Init();
	}

	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();

		// Clearing the kind means later refreshes no longer point at the previous skill until Set
		// is called again.
		_skillkind = 0;
	}

	public override void UIUpdate()
	{
		// The skill is fetched again on each refresh rather than cached, so the display follows
		// the manager's current state.
		ActiveSkill skill = NrTSingleton<ActiveSkillManager>.Instance.Get(_skillkind);
		SetCooldown(skill);
	}

	public void Set(int skillkind, short skilllevel)
	{
		_skillkind = skillkind;
		_skilllevel = skilllevel;

		ActiveSkill skill = NrTSingleton<ActiveSkillManager>.Instance.Get(skillkind);

		Datas.TreasureCollectionInfoData skilldata = Datas.TreasureCollectionInfo.GetFromSkillKind(skillkind);

		SetText(Components.Label_Title, NTextManager.Instance.GetText(skilldata.SkillName));
		SetText(Components.Label_Info, skilldata.FullSkillComment(_skilllevel));

		SetSprite(Components.Sprite_SkillIcon, skilldata.SkillIcon);

		SetText(Components.Label_Level_Number, string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), _skilllevel));

		int count = 0;
		if (_skilllevel > 0)
		{
			count = skilldata.GetSkillCount(_skilllevel);
		}
		_count.text = string.Empty;

		SetCooldown(skill);

		// The use button is greyed here only when the skill is missing or not usable right now.
		if (null == skill || !skill.CanUse())
		{
			GetControl<UISprite>(Components.Button_01).gray = true;
		}
	}

	private void SetCooldown(ActiveSkill skill)
	{
		// A missing skill or level 0 counts as not learned, so the time label is emptied and the
		// bar is set to 0.
		if (null == skill || skill.Level == 0)
		{
			_cooldowntimelebel.text = string.Empty;
			_slider.value = 0f;
		}
		else if (!skill.OnCooldown())
		{
			Datas.TreasureCollectionInfoData skilldata = Datas.TreasureCollectionInfo.GetFromSkillKind(_skillkind);
			if (null != skilldata)
			{
				// When the skill is off cooldown and its table row exists, the bar is shown full.
				_slider.value = 1f;

				long remaincooldown = skilldata.SkillCooltime;

				int build_level = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind((int)eBUILD_KIND.INTELLIGENCE);
				var data = Datas.BuildingInfo.Find((int)eBUILD_KIND.INTELLIGENCE, build_level);
				if (null != data)
				{
					double value;
					double maxvalue;
					NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalBuffValue(3011, out value, out maxvalue, GameLogic.BuffEx.BuffCondition.Default);

					double cooldowndown_rate = (value - data.Value1) * 0.0001f;

					remaincooldown = (long)(skilldata.SkillCooltime * (1 + cooldowndown_rate));

				}

				_cooldowntimelebel.text = NTextManager.Instance.GetText("UI_TREASURE_SKILL_ENABLE");
			}
		}
		else
		{
			// The bar shows the share of the cooldown still left. For example, 30 remaining of 120
			// gives 0.25, so the bar drains toward 0 as the skill recharges. The float cast keeps
			// this from being integer division.
			_slider.value = skill.RemainCooldown() / (float)skill.CooldownTime;

			_cooldowntimelebel.text = PublicMethod.TimeToString(skill.RemainCooldown());
		}
	}

	void ClickSkillUse()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_complete_skill", AudioManager.ePlayType.FORCE);

		Datas.TreasureCollectionInfoData data = Datas.TreasureCollectionInfo.GetFromSkillKind(_skillkind);

		// Each guard returns silently without closing the popup: missing table data, an unlearned
		// skill, or a skill that can't be used yet.
		if (data == null)
			return;

		var skill = NrTSingleton<ActiveSkillManager>.Instance.Get(data.SkillKind);
		if (skill == null || 0 >= skill.Level)
			return;

		if (false == skill.CanUse())
			return;

		// The request builder reads this local copy, not _skillkind, which Close sets to 0 right
		// after the send call.
		int kind = data.SkillKind;

		Func<object> OnSendCB = delegate()
		{
			var req = GS_ACTIVE_SKILL_USE_REQ.CreateGS_ACTIVE_SKILL_USE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, kind);

			return req;
		};

		// SendBytes is given both the request and acknowledgement packet IDs, plus the callback
		// that builds the request.
		FlatBuffers.NFlatBufferBuilder.SendBytes<GS_ACTIVE_SKILL_USE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_ACTIVE_SKILL_USE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_ACTIVE_SKILL_USE_ACK, OnSendCB);

		Close();
	}

	private void ClickBack()
	{
		CloseThis();
	}

	private void ClickX()
	{
		CloseThis();
	}

	/// <summary>
	/// Shared by the back collider and the X button: it plays the click sound, then closes.
	/// </summary>
	private void CloseThis()
	{
		PublicSoundMethod.PlayClickCommon();
		Close();
	}
}
