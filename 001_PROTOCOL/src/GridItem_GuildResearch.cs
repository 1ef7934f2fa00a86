/*
 * Shows one collapsible guild research tier in a grid. The row labels its tier index and shows a
 * grade icon. If the guild has learned fewer skills than the tier's first research entry requires,
 * the row shows that condition and marks the tier locked. Clicking the arrow button flips the
 * arrow sprites and toggles an extension window. UpdateExtWindowItem builds that window's items
 * from the tier's skill kinds, locking each when the tier is locked or its skill state forbids it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Row data: the tier index and the skill kinds listed under it.
/// </summary>
public class GridItem_GuildResearchInfo : InfinityGridItemInfo
{
	public int _index;
	public int[] _kinds;

	public GridItem_GuildResearchInfo (int i_index, int[] i_kinds)
	{
		_index = i_index;
		_kinds = i_kinds;
	}
}

public class GridItem_GuildResearch : InfinityGridItem
{
	public enum Components
	{
		Label_GuildMemberList,
		Label_Condition,
		Sprite_Arrow_Off, 
		Sprite_Arrow_On,
		Button_ArrowResearch,
        Sprite_Grade
	}

	GridItem_GuildResearchInfo _info;

	/// <summary>
	/// Set by SetGridData and read when the extension items are built.
	/// </summary>
	bool _lock;
	List<object> _listObj = new List<object>();

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_ArrowResearch, Click_Arrow);
	}
    
	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_GuildResearchInfo;

		if (_info == null) return;
		
		SetActive(Components.Sprite_Arrow_Off, true);
		SetActive(Components.Sprite_Arrow_On, false);

		SetText(Components.Label_GuildMemberList, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_RESEARCH_RANK_FORMAT"), _info._index));
        // Grade icons count down from 5 with two digits, e.g. index 2 gives icon_grade03.
        SetSprite(Components.Sprite_Grade, "icon_grade" + (5 - _info._index).ToString("d2"), false);

        // Research data is looked up by the index times 100, e.g. tier 3 uses key 300.
        Datas.GuildResearchInfoData firstInfo = Datas.GuildResearchUiInfo.FindFirstInfo(_info._index * 100);
        int learnedSkillCount = NrTSingleton<GuildManager>.Instance.GetGuild().GetLearnedSkillCount();
        if (firstInfo.RequireResearchCount > learnedSkillCount)
        {
            SetActive(Components.Label_Condition, true);        
            SetText(Components.Label_Condition, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_CONDITION_RESEARCH_FORMAT"),
                learnedSkillCount, firstInfo.RequireResearchCount));
            _lock = true;
        }
        else
        {
            SetActive(Components.Label_Condition, false);
            _lock = false;
        }
	}

	protected override void UpdateExtWindowItem()
	{
		base.UpdateExtWindowItem();
		// Cleared first so each rebuild holds exactly one entry per kind.
		_listObj.Clear();

		for (int i = 0; i < _info._kinds.Length; ++i)
		{
			GUILD_SKILL_INFO skillInfo = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(_info._kinds[i]);

			bool activelock = false;

			// A locked tier locks every skill; otherwise the DISABLE and WORK states lock a skill,
			// while ENABLE, a missing skill or any other state leaves it open.
			if (_lock)
			{
				activelock = true;
			}
			else if (skillInfo != null)
			{
				switch ((DEFINE.GuildDefine.eGUILD_SKILL_STATE)skillInfo._state)
				{
					case DEFINE.GuildDefine.eGUILD_SKILL_STATE.eGUILD_SKILL_STATE_DISABLE:
					case DEFINE.GuildDefine.eGUILD_SKILL_STATE.eGUILD_SKILL_STATE_WORK:
						activelock = true;
						break;
					case DEFINE.GuildDefine.eGUILD_SKILL_STATE.eGUILD_SKILL_STATE_ENABLE:
						activelock = false;
						break;
				}
			}

			ExtWindowItem_GuildResearchInfo info = new ExtWindowItem_GuildResearchInfo
				(
					_info._kinds[i],
					activelock
				);

			_listObj.Add(info);
		}

		InitExtensionWindow<ExtWindowItem_GuildResearch>(_listObj.Count);
		SetExtesionWindowItemInfo(_listObj);
	}

	void Click_Arrow()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		// The current arrow state is read from the Off sprite, and the two sprites are always set
		// opposite to each other.
		if (GetGameObject(Components.Sprite_Arrow_Off).activeInHierarchy)
		{
			SetActive(Components.Sprite_Arrow_Off, false);
			SetActive(Components.Sprite_Arrow_On, true);
		}
		else
		{
			SetActive(Components.Sprite_Arrow_Off, true);
			SetActive(Components.Sprite_Arrow_On, false);
		}

		ToggleExtensionWindow();
	}
}
