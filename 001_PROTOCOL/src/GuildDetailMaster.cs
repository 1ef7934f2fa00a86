/*
 * Shows a read-only detail popup for one guild research or skill node at its current level: name,
 * icon, description, current buff value and level progress. SetNode must run before Open. It takes
 * the research-or-skill type from the caller, reads the level data and UI text keys for the node's
 * kind into fields, and sets _bInit. Open formats those fields into labels. When _bInit is false,
 * Open returns early and the labels are left untouched. Unlike GuildDetailDlgDisabled, it computes
 * no next-level value and has no start action.
 */
using UnityEngine;




public class GuildDetailMaster : UIForm
{
	Datas.BuffInfoData _buffElem;
	int _count;
	short _isLevel;
	int _kind;
	/// <summary>
	/// Set to true only after SetNode succeeds. Open does nothing further while it is false.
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
		Button_Lock,
		Label_Title,
		Sprite_Icon,
		Label_UpgradeLevel,
		Label_Next_Level_01,
		Label_Next_Level_02,
		Label_Master_01,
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

	}
	public override void Init()
	{
		base.Init();
	}

	/// <summary>
	/// The caller chooses the branch through eBuffType instead of the kind threshold. Returns false
	/// on a null node, a missing level table or entry, missing UI info, or any other type value.
	/// </summary>
	public bool SetNode(DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE eBuffType, Skill.Tree.INode pNode)
	{
		_bInit = false;
		if( null == pNode)
			return false;

		switch(eBuffType)
		{
		case DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.RESEARCH:
			{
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
				_isLevel = elem.Level;
				_count = researchInfo.Count;
				_guildResearchType = DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.RESEARCH;
				_kind = elem.Kind;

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
				// Skill nodes read their UI text from GuildSkillUiInfo; research nodes read it
				// from GuildResearchUiInfo.
				Datas.GuildSkillUiInfoData uiInfo = Datas.GuildSkillUiInfo.Find(pNode.STOCK._kind);
				if(null == uiInfo || null == elem)
					return false;

				_name = uiInfo.Name;
				_instruction = uiInfo.Instruction;
				_icon = uiInfo.Icon;
				_measure = uiInfo.Measure;
				_buffElem = Datas.BuffInfo.Find(elem.BuffUid);
				_isLevel = elem.Level;
				_count = researchInfo.Count;
				_guildResearchType = DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.SKILL;
				_kind = elem.Kind;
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

		// Unlike the disabled variant, an uninitialized form stays open with whatever its labels
		// already hold.
		if( false == _bInit)
			return;

		float buffValue = 0.0f;
		if(null != _buffElem)
		{
			GameLogic.BuffEx.BuffUnit buffUnit = _buffElem.MakeBuffUnit(_isLevel);
			Datas.StatDefineData data = Datas.StatDefine.Find(buffUnit.kind);
			// Percentage buffs are scaled by 0.01 before formatting, so a percentage of 150 is
			// passed as 1.5.
			buffValue = (float)data.GetPrintedValue(_buffElem.IsPercentage() ? buffUnit.percentage * 0.01 : buffUnit.value, buffUnit.pProperty.buffTarget);
		}

		SetText(Components.Label_Title, ValtaNix.NTextManager.Instance.GetText(_name));

		if(DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.RESEARCH == _guildResearchType)
		{
			SetText(Components.Label_Master_01, ValtaNix.NTextManager.Instance.GetText(_instruction));
		}
		else if(DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.SKILL == _guildResearchType)
		{
			// For kinds 300 and 310 the value is divided by 60 and truncated, so 150 becomes 2.
			if(_kind == 310 || _kind == 300)	
				buffValue = (int)(buffValue / 60.0f);
			
			// Without an active-skill entry the description is shown as is. With a zero Duration
			// the buff value fills {0}. Otherwise the duration fills {0} and the buff value fills
			// {1}.
			Datas.GuildActiveskillInfoData skillElem = Datas.GuildActiveskillInfo.Find(_kind);
			if(null == skillElem)
				SetText(Components.Label_Master_01, ValtaNix.NTextManager.Instance.GetText(_instruction));
			else if(0 == skillElem.Duration)
				SetText(Components.Label_Master_01, string.Format(ValtaNix.NTextManager.Instance.GetText(_instruction), buffValue));
			else
			{
				// Integer division, so a Duration of 90 yields 1.
				int duration = skillElem.Duration / 60;
				SetText(Components.Label_Master_01, string.Format(ValtaNix.NTextManager.Instance.GetText(_instruction), duration, buffValue));
			}
		}

		SetSprite(Components.Sprite_Icon, _icon);

		string measure = string.Empty;
		// Only "MEASURE_PERCENT" adds a percent suffix to the value.
		if("MEASURE_PERCENT" == _measure)
		{
			measure = PublicUIMethod.GetPercentString();
		}
		SetText(Components.Label_Next_Level_01, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_ROYALSOCIETY_RESEARCH_CURRENT_LEVEL_FORMAT"), PublicUIMethod.ApplyPercentString(buffValue, measure)));
		// With six level entries and level 3, this label reads "3/5".
		SetText(Components.Label_UpgradeLevel, string.Format("{0}/{1}", _isLevel, _count - 1)); 
	}



	public override void Close()
	{
		base.Close();
	}

	void Click_Exit()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		// The form is closed under the name "GuildDetailMaster_2", which differs from the class
		// name.
		UIFormManager.Instance.CloseUIForm<GuildDetailMaster>("GuildDetailMaster_2");
	}

	private void OnClick_EmptySpace()
	{
		UIFormManager.Instance.CloseUIForm<GuildDetailMaster>("GuildDetailMaster_2");
	}
}
