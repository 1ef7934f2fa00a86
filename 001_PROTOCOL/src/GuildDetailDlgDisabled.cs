/*
 * Shows a detail popup for one guild research or skill tree node: its name, icon, description, the
 * buff value at the current and next level, and whether it can be started. SetNode must run before
 * Open. It reads the node's level table, UI text keys and buff records into fields and sets
 * _bInit. Open turns those fields into label text, and closes the form instead when _bInit is
 * false. Open then calls IsConditionOK to show either the start button or a disabled panel that
 * lists unmet prerequisites, and the start button sends a skill state request to the server.
 */
using UnityEngine;


public class GuildDetailDlgDisabled : UIForm
{
	/// <summary>
	/// Node from the last SetNode call; Open reads its kind and level again rather than the cached
	/// _isKind and _isLevel.
	/// </summary>
	Skill.Tree.INode node;
	/// <summary>
	/// Buff record for the current level; when it is null, Open shows 0 as the current value.
	/// </summary>
	Datas.BuffInfoData _buffElem;
	/// <summary>
	/// Buff record for level + 1, or null when the level table has no next entry, in which case
	/// Open shows 0 as the next value.
	/// </summary>
	Datas.BuffInfoData _nextbuffElem;
	/// <summary>
	/// Number of entries in the kind's level table; Open shows _count - 1 as the top level.
	/// </summary>
	int _count;
	short _isLevel;
	int _isKind;
	/// <summary>
	/// Set to true only at the end of a successful SetNode, and cleared at the start of every
	/// SetNode call.
	/// </summary>
	bool _bInit;
	string _name = string.Empty;
	string _icon = string.Empty;
	string _instruction = string.Empty;
	string _measure = string.Empty;
	DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE _guildResearchType = DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.END;
	public enum Components
	{
		Back_Collider,
		Button_x,
		Label_Title,
		Label_Explanation,
		Sprite_Icon,
		Label_UpgradeLevel,
		Label_Now,
		Label_Next,
		Research_Open,
		Sprite_Open,
		Research_Disable,
		Label_Disable,
	}
	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();
	}
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		this.BindEvent<UIButton>(Components.Button_x, Click_Exit);
		this.BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
		this.BindEvent<UIButton>(Components.Sprite_Open, OnClick_ResearchOpen);
	}
	public override void Init()
	{
		base.Init();
	}
	/// <summary>
	/// Clears _bInit first, so a failed call leaves the form unable to open. Returns false on a
	/// null node, a kind with no level table, a level missing from that table, or missing UI info.
	/// </summary>
	public bool SetNode(Skill.Tree.INode pNode)
	{
		_bInit = false;
		node = pNode;
		if(null == pNode)
			return false;

		DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE guildResearchType = DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.END;
		// Kinds at or above 20000 are treated as research and lower kinds as skills; IsConditionOK
		// uses the same split to choose a tree.
		if(20000 <= pNode.STOCK._kind)
			guildResearchType = DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.RESEARCH;
		else
			guildResearchType = DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.SKILL;

		switch(guildResearchType)
		{
		case DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.RESEARCH:
			{
				// Both branches read the same GuildResearchInfo level table; they differ only in
				// where the UI text comes from.
				System.Collections.Generic.Dictionary< int, Datas.GuildResearchInfoData> researchInfo = Datas.GuildResearchInfo.Find(pNode.STOCK._kind);
				if(null == researchInfo)
					return false;

				if(false == researchInfo.ContainsKey(pNode.STOCK._level))
					return false;

				Datas.GuildResearchInfoData elem = researchInfo[pNode.STOCK._level];
				Datas.GuildResearchUiInfoData uiInfo = Datas.GuildResearchUiInfo.Find(pNode.STOCK._kind);
				if(null == uiInfo || null == elem)
					return false;

				_name = uiInfo.Name;
				_instruction = uiInfo.Instruction;
				_icon = uiInfo.Icon;
				_measure = uiInfo.Measure;
				_buffElem = Datas.BuffInfo.Find(elem.BuffUid);
				// A missing level + 1 entry leaves the next-level buff null instead of failing the
				// whole call.
				Datas.GuildResearchInfoData nextElem = researchInfo.ContainsKey(pNode.STOCK._level + 1) ? researchInfo[pNode.STOCK._level + 1] : null;
				_nextbuffElem = null == nextElem ? null : Datas.BuffInfo.Find(nextElem.BuffUid);
				_isLevel = elem.Level;
				_isKind = elem.Kind;
				_count = researchInfo.Count;
				_guildResearchType = DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.RESEARCH;
				break;
			}
		case DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.SKILL:
			{
				System.Collections.Generic.Dictionary< int, Datas.GuildResearchInfoData> researchInfo = Datas.GuildResearchInfo.Find(pNode.STOCK._kind);
				if(null == researchInfo)
					return false;
				
				if(false == researchInfo.ContainsKey(pNode.STOCK._level))
					return false;

				Datas.GuildResearchInfoData elem = researchInfo[pNode.STOCK._level];
				// Skill nodes take their name, description, icon and measure from GuildSkillUiInfo
				// rather than GuildResearchUiInfo.
				Datas.GuildSkillUiInfoData uiInfo = Datas.GuildSkillUiInfo.Find(pNode.STOCK._kind);
				if(null == uiInfo || null == elem)
					return false;

				_name = uiInfo.Name;
				_instruction = uiInfo.Instruction;
				_icon = uiInfo.Icon;
				_measure = uiInfo.Measure;
				_buffElem = Datas.BuffInfo.Find(elem.BuffUid);
				Datas.GuildResearchInfoData nextElem = researchInfo.ContainsKey(pNode.STOCK._level + 1) ? researchInfo[pNode.STOCK._level + 1] : null;
				_nextbuffElem = null == nextElem ? null : Datas.BuffInfo.Find(nextElem.BuffUid);
				_isLevel = elem.Level;
				_isKind = elem.Kind;
				_count = researchInfo.Count;
				_guildResearchType = DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.SKILL;
				break;
			}
		default:
			return false;
		}

		_bInit = true;
		return true;
	}
	public override void Open()
	{
		base.Open();

		// An uninitialized form closes itself at once, so a SetNode that failed or never ran
		// cannot show stale text.
		if( false == _bInit)
		{
			Close();
			return;
		}

		float buffValue = 0.0f;
		if(null != _buffElem)
		{
			GameLogic.BuffEx.BuffUnit buffUnit = _buffElem.MakeBuffUnit(_isLevel);
			Datas.StatDefineData data = Datas.StatDefine.Find(buffUnit.kind);
			// Percentage buffs are scaled by 0.01 before the stat definition formats them, so a
			// percentage of 150 is passed as 1.5.
			buffValue = (float)data.GetPrintedValue(_buffElem.IsPercentage() ? buffUnit.percentage * 0.01 : buffUnit.value, buffUnit.pProperty.buffTarget);
		}

		float nextBuffValue = 0.0f;
		if(null != _nextbuffElem)
		{
			// The next level is taken from the node's live level + 1, not from _isLevel.
			GameLogic.BuffEx.BuffUnit nextBuffUnit = _nextbuffElem.MakeBuffUnit(node.STOCK._level + 1);
			Datas.StatDefineData data = Datas.StatDefine.Find(nextBuffUnit.kind);
			nextBuffValue = (float)data.GetPrintedValue(_nextbuffElem.IsPercentage() ? nextBuffUnit.percentage * 0.01 : nextBuffUnit.value, nextBuffUnit.pProperty.buffTarget);
		}


		SetText(Components.Label_Title, ValtaNix.NTextManager.Instance.GetText(_name));
		if(DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.RESEARCH == _guildResearchType)
		{
			SetText(Components.Label_Explanation, ValtaNix.NTextManager.Instance.GetText(_instruction));
		}
		else if(DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.SKILL == _guildResearchType)
		{
			// For kinds 300 and 310 both values are divided by 60 and truncated, so a printed
			// value of 150 becomes 2.
			if(node.STOCK._kind == 310 || node.STOCK._kind == 300)	
			{
				buffValue = (int)(buffValue / 60.0f);
				nextBuffValue = (int)(nextBuffValue / 60.0f);
			}

			// Without an active-skill entry the description is shown unformatted. With a zero
			// Duration the buff value fills {0}. Otherwise the duration fills {0} and the buff
			// value fills {1}.
			Datas.GuildActiveskillInfoData skillElem = Datas.GuildActiveskillInfo.Find(node.STOCK._kind);
			if(null == skillElem)
				SetText(Components.Label_Explanation, ValtaNix.NTextManager.Instance.GetText(_instruction));
			else if(0 == skillElem.Duration)
				SetText(Components.Label_Explanation, string.Format(ValtaNix.NTextManager.Instance.GetText(_instruction), buffValue));
			else
			{
				// Integer division truncates, so a Duration of 90 yields 1.
				int duration = skillElem.Duration / 60;
				SetText(Components.Label_Explanation, string.Format(ValtaNix.NTextManager.Instance.GetText(_instruction), duration, buffValue));
			}
		}

		SetSprite(Components.Sprite_Icon, _icon);

		string measure = string.Empty;
		// Only the "MEASURE_PERCENT" key appends a percent suffix; any other measure shows the
		// bare number.
		if("MEASURE_PERCENT" == _measure)
		{
			measure = PublicUIMethod.GetPercentString();
		}
		// With six level entries and a current level of 3, this label reads "3/5".
		SetText(Components.Label_UpgradeLevel, string.Format("{0}/{1}", _isLevel, _count - 1)); 
		SetText(Components.Label_Now, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_ROYALSOCIETY_RESEARCH_CURRENT_LEVEL_FORMAT"), PublicUIMethod.ApplyPercentString(buffValue, measure)));
		SetText(Components.Label_Next, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_ROYALSOCIETY_RESEARCH_NEXT_LEVEL_FORMAT"), PublicUIMethod.ApplyPercentString(nextBuffValue, measure)));




		string needConditionString = string.Empty;
		// Prerequisites come first; the rank check only decides between the open button and a
		// fixed message once they are met.
		if(true == IsConditionOK(node, out needConditionString))
		{
			// Compares the member rank as an int, so any rank numerically at or above the master
			// value gets the open button.
			if((int)DEFINE.GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_MASTER <= NrTSingleton<User>.Instance.GuildMemberRank)
			{
				SetActive(Components.Research_Open, true);
				SetActive(Components.Research_Disable, false);
			}
			else
			{
				SetActive(Components.Research_Open, false);
				SetActive(Components.Research_Disable, true);
				SetText(Components.Label_Disable, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_RESEARCH_ANOTHER_RESEARCH"));
			}
		}
		else
		{
			SetActive(Components.Research_Open, false);
			SetActive(Components.Research_Disable, true);
			SetText(Components.Label_Disable, needConditionString);
		}
	}



	public override void Close()
	{
		base.Close();
	}

	void Click_Exit()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		UIFormManager.Instance.CloseUIForm<GuildDetailDlgDisabled>("GuildDetailDlgDisabled");
	}
	private void OnClick_EmptySpace()
	{
		UIFormManager.Instance.CloseUIForm<GuildDetailDlgDisabled>("GuildDetailDlgDisabled");
	}

	/// <summary>
	/// The sound plays before the permission checks, so it is heard even when the request is not
	/// sent.
	/// </summary>
	private void OnClick_ResearchOpen()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_complete_skill", AudioManager.ePlayType.FORCE);

		// Only the guild master or a sub-master can send the request.
		if (false == NrTSingleton<GuildManager>.Instance.GetGuild().IsMaster(NrTSingleton<User>.Instance.UID)
			&& false == NrTSingleton<GuildManager>.Instance.GetGuild().IsSubMaster(NrTSingleton<User>.Instance.UID))
			return;

		if (0 == _isKind)
			return;

		// SendBytes calls this builder to produce the packet body, which holds the node kind and
		// the value 1.
		System.Func<object> pFunc = () =>
			{
				object pObject = PROTOCOL.FLATBUFFERS.GS_GUILD_SKILL_STATE_SET_REQ.CreateGS_GUILD_SKILL_STATE_SET_REQ(FlatBuffers.NFlatBufferBuilder.FBB, _isKind, 1);
				return pObject;
			};

		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_SKILL_STATE_SET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_SKILL_STATE_SET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_SKILL_STATE_SET_REQ, pFunc);
	}



	/// <summary>
	/// Returns true when no unmet prerequisite remains. needConditionString gets one formatted line
	/// per parent node below its required level. A missing guild returns false with an empty
	/// string, and a node without conditions returns true.
	/// </summary>
	bool IsConditionOK(Skill.Tree.INode conditionNode, out string needConditionString)
	{
		needConditionString = string.Empty;

		Skill.Tree.ICondition[] conditions = conditionNode.GetConditions();
		Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
		if(null == guild)
			return false;

		bool isAllOK = true;

		if(null != conditions)
		{
			var needConditionStringBuilder = new System.Text.StringBuilder();
			for (int i = 0; i < conditions.Length; ++i)
			{
				// Only IsLearningParentSkill conditions that report they are not yet possible are
				// examined.
				if(Skill.Tree.ICondition.Condition.IsLearningParentSkill != conditions[i].CONDITION)
					continue;

				if(true == conditions[i].IsPossible())
					continue;

				Skill.Tree.Condition.IsLearningParentSkill conditionInfo = conditions[i] as Skill.Tree.Condition.IsLearningParentSkill;
				for (int j = 0; j < conditionInfo._listCompare.Count; j++)
				{
					Skill.Tree.INode node = null;
					// Each required node is looked up in the research tree or the skill tree with
					// the same 20000 split; a key found in neither is skipped and does not block.
					if(20000 <= conditionInfo._listCompare[j].Key)
					{
						node = guild._guildResearchTree.GetNode(conditionInfo._listCompare[j].Key);
					}
					else
					{
						node = guild._guildSkillTree.GetNode(conditionInfo._listCompare[j].Key);
					}
					if(null == node)
						continue;

					if(node.STOCK._level < conditionInfo._listCompare[j].Value)
					{
						string researchName = string.Empty;

						if(20000 <= conditionInfo._listCompare[j].Key)
						{
							Datas.GuildResearchUiInfoData dataUi = Datas.GuildResearchUiInfo.Find(conditionInfo._listCompare[j].Key);
							researchName = dataUi.Name;
						}
						else
						{
							Datas.GuildSkillUiInfoData dataUi = Datas.GuildSkillUiInfo.Find(conditionInfo._listCompare[j].Key);
							researchName = dataUi.Name;
						}

						// The newline depends on the index in the compare list, so every entry
						// after the first in a condition's list gets a newline before it.
						if(0 < j)
							needConditionStringBuilder.Append("\n");
						needConditionStringBuilder.Append(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_BUILDING_LEVEL"), ValtaNix.NTextManager.Instance.GetText(researchName), conditionInfo._listCompare[j].Value));

						isAllOK = false;
					}
				}
			}
			// Set only when conditions exist; otherwise the message stays empty.
			needConditionString = needConditionStringBuilder.ToString();
		}

		return isAllOK;
	}
}
