/*
 * Drives one row of a guild research or skill donation list: it shows how much of one resource the
 * guild has gathered toward the goal for the current level, shows what one donation costs, and
 * sends a donation request when the support button is clicked. SetGridData stores the row info and
 * calls UpdateUI, which looks up the per-donation amount and the goal for that level and hands
 * both to Update_RequireInfo. Update_RequireInfo reads the member's support options and sets the
 * shared fields _multiple, _isgoldsupport, _goldamount and _isrewarditem. Click_Support later
 * reads those fields to build the amounts it sends, so the UI must have been updated before a
 * click is handled. Five pooled effect objects are acquired on demand and handed back through
 * OffGoldEffect, OffAniEffect and ReleaseEffect, and OnClear calls ReleaseEffect.
 */
using UnityEngine;
using PROTOCOL.COMMON;
using System.Collections.Generic;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using DEFINE;
using ValtaNix;

public class GridItem_GuildResearchDetail : InfinityGridItem
{
	/// <summary>
	/// Keys for the row's child controls: BindControl&lt;Components&gt; binds them, and GetControl,
	/// GetGameObject, SetActive, SetSprite and SetText take these values to reach a control.
	/// </summary>
	public enum Components : int
	{
		Sprite_Resource,
		Label_Need,
		Label_Support,
		Slider_Need,
		Button_Support,
		Sprite_Item_01,
		Sprite_Item_Back,
		Label_Number,
		Sprite_Item_02,
	};

	private GridItem_GuildResearchDetailInfo		_info;
	private bool									_isgoldsupport;							// 특정 수치까지는 자원으로, 그 이후는 골드로 처리
	/// <summary>
	/// Gold a donation costs when gold support is on; Update_RequireInfo resets it to 0 each time,
	/// so in resource mode the gold checks in Click_Support compare against 0.
	/// </summary>
	private int										_goldamount;
	/// <summary>
	/// Multiplier on the amount the guild receives; Update_RequireInfo sets it to 1 unless the
	/// member has a nonzero multiple option for the row's resource.
	/// </summary>
	private int										_multiple;
	/// <summary>
	/// Reset and set by Update_RequireInfo, and cleared after a donation plays the reward animation.
	/// </summary>
	private bool									_isrewarditem;							// 보상 아이템이 나오는 경우인가
	/// <summary>
	/// Pooled effects, each acquired only while its field is null: _eff and _eff2 are the
	/// gold-support effects, _eff3 is the slider flash, _eff4 is the reward icon and _eff5 is the
	/// item glow.
	/// </summary>
	private GameObject								_eff;
	private GameObject								_eff2;
	private GameObject								_eff3;
	private GameObject								_eff4;
	private GameObject								_eff5;

	public GridItem_GuildResearchDetail()
	{
	}

	/// <summary>
	/// Hands every pooled effect back to FXManager and nulls each field, so the next acquire starts
	/// from a fresh instance.
	/// </summary>
	public void ReleaseEffect()
	{
		OffGoldEffect();

		if (null != _eff3)
		{
			// The slider effect is released only here, so its one-time position offset set in
			// Click_Support is applied again only after a new instance is acquired.
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.eFX_OBJ_GuildResearchDetail_Slider, _eff3);
			_eff3 = null;
		}

		OffAniEffect();
	}


	/// <summary>
	/// Hands back the two effects that mark a gold-paid donation; each null check keeps a second
	/// call from releasing the same instance twice.
	/// </summary>
	public void OffGoldEffect()
	{
		if (null != _eff)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.eFX_OBJ_GuildResearchDetail_Part01, _eff);
			_eff = null;
		}

		if (null != _eff2)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.eFX_OBJ_GuildResearchDetail_Gold, _eff2);
			_eff2 = null;
		}
	}


	/// <summary>
	/// Hands back the reward icon and item glow effects; Click_Support calls this before it replays
	/// the donation animation.
	/// </summary>
	public void OffAniEffect()
	{
		if (null != _eff4)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.eFX_OBJ_GuildResearchDetail_Icon, _eff4);
			_eff4 = null;
		}

		if (null != _eff5)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.eFX_OBJ_GuildResearchDetail_Item_Glow, _eff5);
			_eff5 = null;
		}
	}


	/// <summary>
	/// Attaches the gold effects to the support button and the first item sprite, acquiring each
	/// only if it is not already held, so repeated UI refreshes do not pile up instances.
	/// </summary>
	public void OnGoldEffect()
	{
		if (null == _eff)
		{
			_eff = FXManager.Instance.AcquireInstance(
				Recycler.KIND_OBJ.eFX_OBJ_GuildResearchDetail_Part01,
				GetGameObject(Components.Button_Support));
		}

		if (null == _eff2)
		{
			_eff2 = FXManager.Instance.AcquireInstance(
				Recycler.KIND_OBJ.eFX_OBJ_GuildResearchDetail_Gold,
				GetGameObject(Components.Sprite_Item_01));
		}
	}

	public GridItem_GuildResearchDetailInfo Info
	{
		get { return _info; }
	}

	/// <summary>
	/// Binds the base controls first and then every control named in Components.
	/// </summary>
	public override void BindControls()
	{
		base.BindControls();

		//---------------------------------------------------------------------
		// Data Controls
		//---------------------------------------------------------------------

		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();

		// Routes clicks on the support button to Click_Support.
		BindEvent<UIButton>(Components.Button_Support, Click_Support);
	}

	/// <summary>
	/// Index 1 of the grid data must hold a GridItem_GuildResearchDetailInfo; any other value
	/// leaves _info null and the row is not redrawn.
	/// </summary>
	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_GuildResearchDetailInfo;
		if (_info == null)
			return;

		UpdateUI();
	}

	/// <summary>
	/// Clearing the row also gives its effects back to the pool, so they do not stay attached to a
	/// row that is being reused or removed.
	/// </summary>
	public override void OnClear()
	{
		base.OnClear();

		ReleaseEffect();
	}

	/// <summary>
	/// Turns the support button back on after Click_Support disabled it on sending a request.
	/// </summary>
	public void SetEnableButtons()
	{
		GetControl<UIButton>(Components.Button_Support).enabled = true;
	}

	/// <summary>
	/// Research rows take the research path; every other research type is drawn as a skill.
	/// </summary>
	public void UpdateUI()
	{
		if (_info._researchType == eGuildResearchType.eGuildResearchType_Research)
			UpdateUI_Research();
		else
			UpdateUI_Skill();
	}

	/// <summary>
	/// 스킬
	/// </summary>
	private void UpdateUI_Skill()
	{
		// The guild's current level for this kind selects the table row; a kind the guild has no
		// entry for is read as level 0.
		GUILD_SKILL_INFO skillData = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(_info._kind);
		int skillLv = null == skillData ? 0 : skillData._info.SkillLevel;

		Dictionary<DEFINE.GameDefine.eREQUIRE_TYPE, int> units = new Dictionary<DEFINE.GameDefine.eREQUIRE_TYPE, int>();
		Dictionary<DEFINE.GameDefine.eREQUIRE_TYPE, int> maxs = new Dictionary<DEFINE.GameDefine.eREQUIRE_TYPE, int>();

		// Fills both dictionaries for this kind and level; if the table has no row, they stay
		// empty.
		SetGuildSkillInfo(_info._kind, skillLv, ref units, ref maxs);

		Update_RequireInfo(units, maxs);
	}

	/// <summary>
	/// 연구
	/// </summary>
	public void UpdateUI_Research()
	{
		GUILD_SKILL_INFO skillData = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(_info._kind);
		int skillLv = null == skillData ? 0 : skillData._info.SkillLevel;

		Dictionary<DEFINE.GameDefine.eREQUIRE_TYPE, int> units = new Dictionary<DEFINE.GameDefine.eREQUIRE_TYPE, int>();
		Dictionary<DEFINE.GameDefine.eREQUIRE_TYPE, int> maxs = new Dictionary<DEFINE.GameDefine.eREQUIRE_TYPE, int>();

		SetGuildResearchInfo(_info._kind, skillLv, ref units, ref maxs);

		Update_RequireInfo(units, maxs);
	}

	/// <summary>
	/// 스킬 필요 자원 및 최대 자원 설정
	/// </summary>
	/// <param name="kind"></param>
	/// <param name="level"></param>
	/// <param name="units"></param>
	/// <param name="maxs"></param>
	private void SetGuildSkillInfo(int kind, int level, ref Dictionary<DEFINE.GameDefine.eREQUIRE_TYPE, int> units, ref Dictionary<DEFINE.GameDefine.eREQUIRE_TYPE, int> maxs)
	{
		// For each resource, Second is stored as the per-donation amount and First as the goal,
		// and both Update_RequireInfo and Click_Support read them that way.
		Datas.GuildResearchInfoData skillInfo = Datas.GuildResearchInfo.Find(kind, level);
		if (null != skillInfo)
		{
			// The dictionaries are created new by each caller, so each Add here meets an empty key
			// and cannot throw on a duplicate.
			units.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_FOOD, skillInfo.RequireFood.Second);
			maxs.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_FOOD, skillInfo.RequireFood.First);

			units.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_IRON, skillInfo.RequireIron.Second);
			maxs.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_IRON, skillInfo.RequireIron.First);

			units.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_OIL, skillInfo.RequireOil.Second);
			maxs.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_OIL, skillInfo.RequireOil.First);

			units.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_SILVER, skillInfo.RequireSilver.Second);
			maxs.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_SILVER, skillInfo.RequireSilver.First);
		}
	}

	/// <summary>
	/// 연구 필요 자원 및 최대 자원 설정
	/// </summary>
	/// <param name="kind"></param>
	/// <param name="level"></param>
	/// <param name="units"></param>
	/// <param name="maxs"></param>
	private void SetGuildResearchInfo(int kind, int level, ref Dictionary<DEFINE.GameDefine.eREQUIRE_TYPE, int> units, ref Dictionary<DEFINE.GameDefine.eREQUIRE_TYPE, int> maxs)
	{
		// Reads the same table as SetGuildSkillInfo with the same Second-as-unit and First-as-goal
		// split.
		Datas.GuildResearchInfoData skillInfo = Datas.GuildResearchInfo.Find(kind, level);
		if (null != skillInfo)
		{
			units.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_FOOD, skillInfo.RequireFood.Second);
			maxs.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_FOOD, skillInfo.RequireFood.First);

			units.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_IRON, skillInfo.RequireIron.Second);
			maxs.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_IRON, skillInfo.RequireIron.First);

			units.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_OIL, skillInfo.RequireOil.Second);
			maxs.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_OIL, skillInfo.RequireOil.First);

			units.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_SILVER, skillInfo.RequireSilver.Second);
			maxs.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_SILVER, skillInfo.RequireSilver.First);
		}
	}

	/// <summary>
	/// 후원
	/// </summary>
	public void Click_Support()
	{
        // A user not found among the guild's members gets only the click sound and no request.
        GuildMember member = NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);
		if (null == member)
		{
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f);
			return;
		}

		if (null == _info)
		{
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f);
			return;
		}

		long remainTime = 0;
		// Kinds of 20000 and above are checked against the member's skill cool time; lower kinds
		// are checked against the buff skill cool time.
		if (_info._kind >= 20000)
		{
			remainTime = member.GetSkillCoolTime_RemainSec();
		}
		else
		{
			remainTime = member.GetBuffSkillCoolTime_RemainSec();
		}

		// With more than 14400 remaining on that cool time, the request-message alarm is shown and
		// nothing is sent; 14400 itself still passes.
		if (remainTime > 14400)
		{
			PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			alarmDlg.Set(NTextManager.Instance.GetText("UI_GUILD_REQUEST_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f);
            return;
		}

		// If the guild has no entry for this kind, the click ends silently with no sound or popup.
		GUILD_SKILL_INFO stuedySkill = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(_info._kind);
		if (null == stuedySkill)
			return;

		Dictionary<DEFINE.GameDefine.eREQUIRE_TYPE, int> units = new Dictionary<DEFINE.GameDefine.eREQUIRE_TYPE, int>();
		Dictionary<DEFINE.GameDefine.eREQUIRE_TYPE, int> max = new Dictionary<DEFINE.GameDefine.eREQUIRE_TYPE, int>();
		if (_info._kind >= 20000)
		{
			int skillLv = null == stuedySkill ? 0 : stuedySkill._info.SkillLevel;

			SetGuildResearchInfo(_info._kind, skillLv, ref units, ref max);
		}
		else
		{
			int skillLv = null == stuedySkill ? 0 : stuedySkill._info.SkillLevel;

			// Same lookup as SetGuildResearchInfo, filling the two dictionaries at the current
			// skill level.
			Datas.GuildResearchInfoData skillInfo = Datas.GuildResearchInfo.Find(_info._kind, skillLv);
			if (null != skillInfo)
			{
				units.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_FOOD, skillInfo.RequireFood.Second);
				max.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_FOOD, skillInfo.RequireFood.First);

				units.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_IRON, skillInfo.RequireIron.Second);
				max.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_IRON, skillInfo.RequireIron.First);

				units.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_OIL, skillInfo.RequireOil.Second);
				max.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_OIL, skillInfo.RequireOil.First);

				units.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_SILVER, skillInfo.RequireSilver.Second);
				max.Add(DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_SILVER, skillInfo.RequireSilver.First);
			}
		}

		// The guild's donated totals so far; each goal minus its total gives what is still
		// missing, for example a goal of 1000 with 1000 donated leaves 0.
		ASSET assetInfo = NrTSingleton<GuildManager>.Instance.GetRequreAsset(NrTSingleton<User>.Instance.GUILDID, (byte)SERVICE.ASSET_TYPE.ASSET_TYPE_SUPPORT, _info._kind);
		int foodValue = max[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_FOOD] - (int)assetInfo.i64Food;
		int ironValue = max[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_IRON] - (int)assetInfo.i64Iron;
		int oilValue = max[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_OIL] - (int)assetInfo.i64Oil;
		int silverValue = max[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_SILVER] - (int)assetInfo.i64Silver;

		ASSET SupportAsset = new ASSET();
		ASSET UserSubAsset = new ASSET();

		// A zero multiplier would send nothing, so it is raised to 1 here.
		if (_multiple == 0)
			_multiple = 1;

		bool bMax = false;

		// Only the row's own resource is filled in, so each request carries a single resource.
		if (_info._assetType == DEFINE.GameDefine.eRESOURCE_TYPE.RESOURCE_TYPE_FOOD)
		{
			if (_isgoldsupport == true)
			{
				// Gold mode sends three times the unit times the multiplier, and the user pays the
				// gold amount instead of the resource: a unit of 100 with multiplier 2 sends 600
				// food for _goldamount gold.
				SupportAsset.i64Food += (units[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_FOOD] * 3 * _multiple);
				UserSubAsset.i64Gold = _goldamount;
			}
			else
			{
				// Resource mode sends unit times multiplier but takes only one unit from the user:
				// a unit of 100 with multiplier 2 sends 200 and costs 100 food.
				SupportAsset.i64Food += (units[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_FOOD] * _multiple);
				UserSubAsset.i64Food = units[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_FOOD];
			}

			// The goal counts as met only when the remaining amount is exactly 0.
			if (foodValue == 0)
				bMax = true;
		}
		else if (_info._assetType == DEFINE.GameDefine.eRESOURCE_TYPE.RESOURCE_TYPE_IRON)
		{
			if (_isgoldsupport == true)
			{
				SupportAsset.i64Iron += (units[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_IRON] * 3 * _multiple);
				UserSubAsset.i64Gold = _goldamount;
			}
			else
			{
				SupportAsset.i64Iron += (units[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_IRON] * _multiple);
				UserSubAsset.i64Iron += units[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_IRON];
			}

			if (ironValue == 0)
				bMax = true;
		}
		else if (_info._assetType == DEFINE.GameDefine.eRESOURCE_TYPE.RESOURCE_TYPE_OIL)
		{
			if (_isgoldsupport == true)
			{
				SupportAsset.i64Oil += (units[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_OIL] * 3 * _multiple);
				UserSubAsset.i64Gold = _goldamount;
			}
			else
			{
				SupportAsset.i64Oil += (units[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_OIL] * _multiple);
				UserSubAsset.i64Oil += units[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_OIL];
			}

			if (oilValue == 0)
				bMax = true;
		}
		else if (_info._assetType == DEFINE.GameDefine.eRESOURCE_TYPE.RESOURCE_TYPE_SILVER)
		{
			if (_isgoldsupport == true)
			{
				SupportAsset.i64Silver += (units[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_SILVER] * 3 * _multiple);
				UserSubAsset.i64Gold = _goldamount;
			}
			else
			{
				SupportAsset.i64Silver += (units[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_SILVER] * _multiple);
				UserSubAsset.i64Silver += units[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_SILVER];
			}

			if (silverValue == 0)
				bMax = true;
		}

		// 자원 충족
		if (bMax)
		{
			// With the goal already met, an alarm says support is enough and no request is sent.
			PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			alarmDlg.Set(NTextManager.Instance.GetText("ERROR_GUILD_BUILD_SUPPORT_ENOUGH"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f);
            return;
		}
		else
		// 보유량 충족 여부
		if ((NrTSingleton<User>.Instance.Food < UserSubAsset.i64Food && SupportAsset.i64Food != 0) ||
		    (NrTSingleton<User>.Instance.Oil < UserSubAsset.i64Oil && SupportAsset.i64Oil != 0) ||
		    (NrTSingleton<User>.Instance.Iron < UserSubAsset.i64Iron && SupportAsset.i64Iron != 0) ||
		    (NrTSingleton<User>.Instance.Silver < UserSubAsset.i64Silver && SupportAsset.i64Silver != 0) ||
		    (NrTSingleton<User>.Instance.Gold < _goldamount))
	    {
			// Reached when the user lacks the resource for a nonzero support field or lacks the
			// gold amount; with enough gold the shortfall must be the resource, so the resource
			// alarm shows, otherwise the gold warning.
			if (NrTSingleton<User>.Instance.Gold >= _goldamount)
			{
				PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
				alarmDlg.Set(NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
			}
			else
				PublicUIMethod.WarningEnoughGold();

            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f);
            return;
		}
		else
	    {
			// Clears the gold, icon and glow effects before the donation animation, so the row
			// does not keep showing them while the request is pending.
			OffGoldEffect();
			OffAniEffect();

			// The slider effect is acquired once and kept; the -29 x offset is added only at that
			// acquire, so later clicks do not shift it further.
			if (null == _eff3)
			{
				_eff3 = FXManager.Instance.AcquireInstance(
					Recycler.KIND_OBJ.eFX_OBJ_GuildResearchDetail_Slider,
					GetGameObject(Components.Slider_Need));

				_eff3.transform.localPosition += new Vector3(-29f, 0f, 0f);
			}

			// Rebind resets the animator so the chosen clip restarts from its first frame on every
			// click.
			Animator ani = _eff3.GetComponentInChildren<Animator>();
			ani.Rebind();

			// Boosted donations, by multiplier or by gold, play the second slider clip; plain
			// donations play the first.
			if (_multiple > 1 || _isgoldsupport == true)
			{
				ani.Play("FX_UI_Support_Slider02");
			}
			else
			{
				ani.Play("FX_UI_Support_Slider01");
			}

			// 보상 아이템 부여
			if (_isrewarditem == true)
			{
				// Shows the item back sprite and plays the reward event clip on it, since the row
				// marked this donation as granting an item.
				SetActive(Components.Sprite_Item_Back, true);

				Animator item_ani = GetGameObject(Components.Sprite_Item_Back).GetComponentInChildren<Animator>();
				item_ani.Rebind();
				item_ani.Play("GridItem_Support_Event02");

				if (null == _eff4)
				{
					_eff4 = FXManager.Instance.AcquireInstance(
						Recycler.KIND_OBJ.eFX_OBJ_GuildResearchDetail_Icon,
						GetGameObject(Components.Button_Support));

					// The icon effect is parented under the button but placed at the item back's
					// world position.
					_eff4.transform.position = GetGameObject(Components.Sprite_Item_Back).transform.position;
				}

				// Cleared so the reward animation does not play again until Update_RequireInfo
				// finds a reward item option again.
				_isrewarditem = false;
			}

            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_useItem", AudioManager.ePlayType.FORCE, 0f, 0f);

			System.Func<object> func;

			// The builder callback makes the FlatBuffers message on the shared builder: the
			// support amounts, the user's deduction and the user's current balances as read when
			// the callback runs.
			func = () =>
			{
                var supportAsset = PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(FlatBuffers.NFlatBufferBuilder.FBB, SupportAsset.i64Food, SupportAsset.i64Iron, SupportAsset.i64Oil,
                                                                                                                                                                   SupportAsset.i64Silver, SupportAsset.i64Gold);
                var userSubAsset = PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(FlatBuffers.NFlatBufferBuilder.FBB, UserSubAsset.i64Food, UserSubAsset.i64Iron, UserSubAsset.i64Oil,
                                                                                                                                                                   UserSubAsset.i64Silver, UserSubAsset.i64Gold);
                var userAsset = PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil,
                                                                                                                                                             NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold);

                // The request carries the support asset type, the row's kind, two zero fields and
                // the three asset tables built above.
                return PROTOCOL.FLATBUFFERS.GS_GUILD_REQUIRE_ASSET_UPDATE_REQ.CreateGS_GUILD_REQUIRE_ASSET_UPDATE_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
                                                (byte)SERVICE.ASSET_TYPE.ASSET_TYPE_SUPPORT,
                                                _info._kind,
                                                0,
                                                0,
                                                supportAsset,
                                                userSubAsset,
                                                userAsset);
			};

            // The packet id is passed for both id arguments of SendBytes, and func supplies the
            // message body.
            FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_REQUIRE_ASSET_UPDATE_REQ>(ePACKET_ID.GS_GUILD_REQUIRE_ASSET_UPDATE_REQ, ePACKET_ID.GS_GUILD_REQUIRE_ASSET_UPDATE_REQ, func, false);

			// The button stays disabled after sending, which blocks further clicks until
			// SetEnableButtons runs.
			GetControl<UIButton>(Components.Button_Support).enabled = false;
	    }
	}

	/// <summary>
	/// Draws the row for one resource and sets the shared donation fields. The unit and max
	/// dictionaries must hold entries for every resource, since the row's resource is read with the
	/// indexer.
	/// </summary>
	private void Update_RequireInfo(Dictionary<DEFINE.GameDefine.eREQUIRE_TYPE, int> unit, Dictionary<DEFINE.GameDefine.eREQUIRE_TYPE, int> max)
	{
		ASSET assetInfo = NrTSingleton<GuildManager>.Instance.GetRequreAsset(NrTSingleton<User>.Instance.GUILDID, (byte)SERVICE.ASSET_TYPE.ASSET_TYPE_SUPPORT, _info._kind);

		int currValue = 0;
		int maxValue = 0;
		int needValue = 0;
		string sprite = string.Empty;
		bool check_gold = false;

		// Every shared field is reset before the options are read, so nothing from an earlier call
		// carries over to this row.
		_isgoldsupport = false;
		_goldamount = 0;
		_multiple = 1;
		_isrewarditem = false;

		// The member's AssetSupportOption drives the multiplier, reward item and gold requirement
		// for each resource below.
		GuildMember member = NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);

		SetActive(Components.Label_Number, false);
		SetActive(Components.Sprite_Item_02, false);
		SetActive(Components.Sprite_Item_Back, false);

		// Base
		SetSprite(Components.Sprite_Item_01, "item_Gold_base2");
		// The first item sprite starts as the gold base and becomes the resource sprite only when
		// no gold requirement is set.
		SetActive(Components.Sprite_Item_01, true);

		// The four branches are identical apart from which resource's options, dictionary keys,
		// balance and sprite they use.
		if (_info._assetType == DEFINE.GameDefine.eRESOURCE_TYPE.RESOURCE_TYPE_FOOD)
		{
			// 특별 적용 (배수로 보냄)
			if (member.AssetSupportOption.i16Food_Multiple != 0)
			{
				// A nonzero multiple option shows the multiplier label over the item back and
				// takes priority over a reward item, since the reward check is an else branch.
				SetActive(Components.Sprite_Item_Back, true);

				SetActive(Components.Label_Number, true);
				SetActive(Components.Sprite_Item_02, false);
				SetText(Components.Label_Number, string.Format(NTextManager.Instance.GetText("MEASURE_MULTIPLICATION_FORMAT"), member.AssetSupportOption.i16Food_Multiple));

				_multiple = member.AssetSupportOption.i16Food_Multiple;
			}
			// 특별 적용 (아이템을 보냄)
			else if (member.AssetSupportOption.i32Food_RewardItemKind != 0)
			{
				// A reward item option shows that item's icon from its atlas; a missing item row
				// or atlas leaves the sprite as it was, but the reward flag is still set.
				SetActive(Components.Sprite_Item_Back, true);

				SetActive(Components.Label_Number, false);
				SetActive(Components.Sprite_Item_02, true);

				Datas.ItemInfoData iteminfo = Datas.ItemInfo.Find(member.AssetSupportOption.i32Food_RewardItemKind);
				if (null != iteminfo)
				{
					UIAtlas atlas = AtlasManager.Instance.Get(iteminfo.IconAtlas);
					if (null != atlas)
						SetSprite(Components.Sprite_Item_02, atlas, iteminfo.Icon, false);
				}

				_isrewarditem = true;
			}

			// 후원 부족시 대체 (무조건 골드로)
			if (member.AssetSupportOption.i32Food_Gold_Require_Amount != 0)
			{
				// A nonzero gold requirement switches the row to gold support: the button label
				// shows the gold amount, and Click_Support charges that gold instead of the
				// resource.
				SetActive(Components.Sprite_Item_01, true);
				needValue = member.AssetSupportOption.i32Food_Gold_Require_Amount;

				_isgoldsupport = true;
				_goldamount = member.AssetSupportOption.i32Food_Gold_Require_Amount;
			}
			else
			{
				SetSprite(Components.Sprite_Item_01, "item_Food_base");
				// Without a gold requirement, the button label shows one donation unit of the
				// resource.
				needValue = unit[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_FOOD];
			}

			// The bar shows the guild's donated total for this resource against the goal for the
			// current level.
			currValue = (int)assetInfo.i64Food;
			maxValue = max[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_FOOD];
			sprite = "item_Food_base";

			// Marks the button gray when the user's resource balance is below needValue; in gold
			// mode, the step after the max check sets this flag again from the gold balance.
			if (NrTSingleton<User>.Instance.Food < needValue)
				check_gold = true;
		}
		else if (_info._assetType == DEFINE.GameDefine.eRESOURCE_TYPE.RESOURCE_TYPE_IRON)
		{
			// 특별 적용 (배수로 보냄)
			if (member.AssetSupportOption.i16Iron_Multiple != 0)
			{
				SetActive(Components.Sprite_Item_Back, true);

				SetActive(Components.Label_Number, true);
				SetActive(Components.Sprite_Item_02, false);
				SetText(Components.Label_Number, string.Format(NTextManager.Instance.GetText("MEASURE_MULTIPLICATION_FORMAT"), member.AssetSupportOption.i16Iron_Multiple));

				_multiple = member.AssetSupportOption.i16Iron_Multiple;
			}
			// 특별 적용 (아이템을 보냄)
			else if (member.AssetSupportOption.i32Iron_RewardItemKind != 0)
			{
				SetActive(Components.Sprite_Item_Back, true);

				SetActive(Components.Label_Number, false);
				SetActive(Components.Sprite_Item_02, true);

				Datas.ItemInfoData iteminfo = Datas.ItemInfo.Find(member.AssetSupportOption.i32Iron_RewardItemKind);
				if (null != iteminfo)
				{
					UIAtlas atlas = AtlasManager.Instance.Get(iteminfo.IconAtlas);
					if (null != atlas)
						SetSprite(Components.Sprite_Item_02, atlas, iteminfo.Icon, false);
				}

				_isrewarditem = true;
			}

			// 후원 부족시 대체 (무조건 골드로)
			if (member.AssetSupportOption.i32Iron_Gold_Require_Amount != 0)
			{
				SetActive(Components.Sprite_Item_01, true);
				needValue = member.AssetSupportOption.i32Iron_Gold_Require_Amount;

				_isgoldsupport = true;
				_goldamount = member.AssetSupportOption.i32Iron_Gold_Require_Amount;
			}
			else
			{
				SetSprite(Components.Sprite_Item_01, "item_iron_base");
				needValue = unit[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_IRON];
			}

			currValue = (int)assetInfo.i64Iron;
			maxValue = max[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_IRON];
			sprite = "item_iron_base";

			if (NrTSingleton<User>.Instance.Iron < needValue)
				check_gold = true;
		}
		else if (_info._assetType == DEFINE.GameDefine.eRESOURCE_TYPE.RESOURCE_TYPE_OIL)
		{
			// 특별 적용 (배수로 보냄)
			if (member.AssetSupportOption.i16Oil_Multiple != 0)
			{
				SetActive(Components.Sprite_Item_Back, true);

				SetActive(Components.Label_Number, true);
				SetActive(Components.Sprite_Item_02, false);
				SetText(Components.Label_Number, string.Format(NTextManager.Instance.GetText("MEASURE_MULTIPLICATION_FORMAT"), member.AssetSupportOption.i16Oil_Multiple));

				_multiple = member.AssetSupportOption.i16Oil_Multiple;
			}
			// 특별 적용 (아이템을 보냄)
			else if (member.AssetSupportOption.i32Oil_RewardItemKind != 0)
			{
				SetActive(Components.Sprite_Item_Back, true);

				SetActive(Components.Label_Number, false);
				SetActive(Components.Sprite_Item_02, true);

				Datas.ItemInfoData iteminfo = Datas.ItemInfo.Find(member.AssetSupportOption.i32Oil_RewardItemKind);
				if (null != iteminfo)
				{
					UIAtlas atlas = AtlasManager.Instance.Get(iteminfo.IconAtlas);
					if (null != atlas)
						SetSprite(Components.Sprite_Item_02, atlas, iteminfo.Icon, false);
				}

				_isrewarditem = true;
			}

			// 후원 부족시 대체 (무조건 골드로)
			if (member.AssetSupportOption.i32Oil_Gold_Require_Amount != 0)
			{
				SetActive(Components.Sprite_Item_01, true);
				needValue = member.AssetSupportOption.i32Oil_Gold_Require_Amount;

				_isgoldsupport = true;
				_goldamount = member.AssetSupportOption.i32Oil_Gold_Require_Amount;
			}
			else
			{
				SetSprite(Components.Sprite_Item_01, "item_Oil_base");
				needValue = unit[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_OIL];
			}

			currValue = (int)assetInfo.i64Oil;
			maxValue = max[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_OIL];
			sprite = "item_Oil_base";

			if (NrTSingleton<User>.Instance.Oil < needValue)
				check_gold = true;
		}
		else if (_info._assetType == DEFINE.GameDefine.eRESOURCE_TYPE.RESOURCE_TYPE_SILVER)
		{
			// 특별 적용 (배수로 보냄)
			if (member.AssetSupportOption.i16Silver_Multiple != 0)
			{
				SetActive(Components.Sprite_Item_Back, true);

				SetActive(Components.Label_Number, true);
				SetActive(Components.Sprite_Item_02, false);
				SetText(Components.Label_Number, string.Format(NTextManager.Instance.GetText("MEASURE_MULTIPLICATION_FORMAT"), member.AssetSupportOption.i16Silver_Multiple));

				_multiple = member.AssetSupportOption.i16Silver_Multiple;
			}
			// 특별 적용 (아이템을 보냄)
			else if (member.AssetSupportOption.i32Silver_RewardItemKind != 0)
			{
				SetActive(Components.Sprite_Item_Back, true);

				SetActive(Components.Label_Number, false);
				SetActive(Components.Sprite_Item_02, true);

				Datas.ItemInfoData iteminfo = Datas.ItemInfo.Find(member.AssetSupportOption.i32Silver_RewardItemKind);
				if (null != iteminfo)
				{
					UIAtlas atlas = AtlasManager.Instance.Get(iteminfo.IconAtlas);
					if (null != atlas)
						SetSprite(Components.Sprite_Item_02, atlas, iteminfo.Icon, false);
				}

				_isrewarditem = true;
			}

			// 후원 부족시 대체 (무조건 골드로)
			if (member.AssetSupportOption.i32Silver_Gold_Require_Amount != 0)
			{
				SetActive(Components.Sprite_Item_01, true);
				needValue = member.AssetSupportOption.i32Silver_Gold_Require_Amount;

				_isgoldsupport = true;
				_goldamount = member.AssetSupportOption.i32Silver_Gold_Require_Amount;
			}
			else
			{
				SetSprite(Components.Sprite_Item_01, "item_silver_base");
				needValue = unit[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_SILVER];
			}

			currValue = (int)assetInfo.i64Silver;
			maxValue = max[DEFINE.GameDefine.eREQUIRE_TYPE.eREQUIRE_TYPE_SILVER];
			sprite = "item_silver_base";

			if (NrTSingleton<User>.Instance.Silver < needValue)
				check_gold = true;
		}


		// Boosted or rewarded rows play the first event clip on the item back and get a glow
		// effect, acquired only once.
		if (_multiple > 1 || _isrewarditem == true)
		{
			Animator ani = GetGameObject(Components.Sprite_Item_Back).GetComponentInChildren<Animator>();
			ani.Rebind();
			ani.Play("GridItem_Support_Event01");

			if (null == _eff5)
			{
				_eff5 = FXManager.Instance.AcquireInstance(
					Recycler.KIND_OBJ.eFX_OBJ_GuildResearchDetail_Item_Glow,
					GetGameObject(Components.Sprite_Item_Back));
			}
		}

		// Donated totals above the goal are shown as the goal, so the label and bar never read
		// past full: 1200 of 1000 shows 1,000/1,000.
		if (currValue > maxValue)
		{
			currValue = maxValue;
		}

		// 수치
		GetControl<UILabel>(Components.Label_Need).text = string.Format("{0:#,##0}/{1:#,##0}", currValue, maxValue);

		// 자원
		GetControl<UISprite>(Components.Sprite_Resource).spriteName = sprite;

		// 진행바
		if (currValue == maxValue)
		{
			GetControl<UISlider>(Components.Slider_Need).value = 1;
		}
		else if (currValue == 0)
		{
			GetControl<UISlider>(Components.Slider_Need).value = 0;
		}
		else
		{
			// Fills the slider by the ratio of donated to goal, for example 250 of 1000 gives
			// 0.25; equal values and zero are set directly to 1 and 0.
			GetControl<UISlider>(Components.Slider_Need).value = currValue / (float)maxValue * 100f / 100;
		}

		// 최대 달성시
		if (currValue == maxValue)
		{
			// At the goal, the multiplier and reward extras are hidden, the button is grayed with
			// the complete text, and the gold effects are removed.
			SetActive(Components.Label_Number, false);
			SetActive(Components.Sprite_Item_02, false);
			SetActive(Components.Sprite_Item_Back, false);

			GetControl<UISprite>(Components.Button_Support).gray = true;
			GetControl<UILabel>(Components.Label_Support).text = string.Format(NTextManager.Instance.GetText("UI_COMMON_COMPLETE"));

			OffGoldEffect();
		}
		else
		{
			// 골드사용일 경우 이펙트
			if(_isgoldsupport == true)
			{
				// In gold mode the button is grayed only when the gold amount is more than the
				// user's gold; otherwise the gold effects are shown and the gray flag cleared.
				if (_goldamount > NrTSingleton<User>.Instance.Gold)
				{
					check_gold = true;
				}
				else
				{
					OnGoldEffect();
					check_gold = false;
				}
			}
			else
			{
				OffGoldEffect();
			}
				

			// Both gray flags are cleared first, and then the button sprite takes the final
			// check_gold value.
			GetControl<UIButton>(Components.Button_Support).GetComponent<UISprite>().gray = false;
			GetControl<UILabel>(Components.Label_Support).text = string.Format("{0:#,##0}", needValue);
			GetControl<UISprite>(Components.Button_Support).gray = check_gold;
		}

		// A locked row hides the support button entirely; an unlocked row shows it again, since
		// rows can be redrawn with different data.
		if (_info._lock == true)
		{
			SetActive(Components.Button_Support, false);
		}
		else
		{
			SetActive(Components.Button_Support, true);
		}
	}

	// 골드 최대 체크
	private bool CheckMaxResource(long i_res, long i_max)
	{
		// Returns false and shows the donate limit notice when the amount has reached or passed
		// the limit: 500 against 500 gives false, 499 against 500 gives true.
		if (i_res >= i_max)
		{
			{
				MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
				dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
					NTextManager.Instance.GetText("ERROR_GUILD_DONATE_LIMIT"),
					NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
					null,
					null,
					null,
					MessageBoxDlg.DlgTypeFlag.None);
			}

			return false;
		}

		return true;
	}
}
