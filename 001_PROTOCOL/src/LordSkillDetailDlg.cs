/*
 * Shows one lord skill node's details and lets the player spend skill points on it. The caller
 * must call SetNode, and SetSkillCategory to cache the category's point total, before Open,
 * because Open runs UpdateData and that reads _node straight away. UpdateData looks up the current
 * level's data, then fills the title, the level, the current and next effect text, the button or
 * alarm state, and the icon, in that order. Two flags link the steps: _choice is derived from the
 * level-0 row's SkillGroup and cleared by SetLevelInfo, and _pause blocks repeated upgrade clicks
 * until the next UpdateData.
 */
using UnityEngine;
using System.Text;
using GameLogic.BuffEx;
using Datas;
using Skill.Tree.Condition;
using Skill.Tree;
using ValtaNix;

public class LordSkillDetailDlg : UIForm
{
	public enum Components { Back_Collider, Button_x, Button_Point1, Button_PointAll, 
		Label_Alram, Label_Detail, Label_Detail2, Label_Explanation, Label_UpgradeLevel, Label_Title, 
		Sprite_Icon }
    
	/// <summary>
	/// Category passed to UpgradeSkill with every upgrade request.
	/// </summary>
	byte				_skillCategoryKind;
	LordSkillNode		_node = null;
	static MessageBoxDlg.VoidDelegate	ms_RequestLearnSkillCallBack;
	
	/// <summary>
	/// Set when an upgrade request goes out and reset only by UpdateData, so clicks made before the
	/// dialog refreshes are ignored.
	/// </summary>
	bool 				_pause = false;
	/// <summary>
	/// True means Button_Point1 asks for confirmation before upgrading. Button_PointAll refuses to
	/// act while it is true.
	/// </summary>
	bool				_choice = false;

	/// <summary>
	/// Snapshot taken by SetSkillPointsByCategory; it is not refreshed by UpdateData, and
	/// SetButtonInfo compares it with 60.
	/// </summary>
	int					_HasPointsByCategory;
	public LordSkillDetailDlg() : base() { }

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_x, Click_X);
		BindEvent<UIButton>(Components.Button_Point1, Click_Point1);
		BindEvent<UIButton>(Components.Button_PointAll, Click_PointAll);
		BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
	}
	
	public override void Init()
	{
		base.Init();
	}
	
	public override void Open()
	{
		base.Open();
		// Depends on SetNode having been called, since UpdateData dereferences _node.STOCK.
		UpdateData();
	}
	
	public override void Close()
	{
		base.Close();
	}
	
	public void SetNode(LordSkillNode node)
	{
		_node = node;
	}
	
	public void SetSkillCategory(byte category)
	{
		_skillCategoryKind = category;
		
		// Refreshes the cached point total so the 60-point check in SetButtonInfo uses this
		// category.
		SetSkillPointsByCategory(_skillCategoryKind);
	}

	public void SetSkillPointsByCategory(byte category)
	{
		_HasPointsByCategory = NrTSingleton<User>.Instance._lordSkillTree.GetSkillPointsByCategory(category);
	}
	
	public void UpdateData()
	{
		// Cleared first, so even an early return below re-enables the upgrade buttons.
		_pause = false;
		LordSkillInfoData		info = Datas.LordSkillInfo.Find(_node.STOCK._kind, _node.STOCK._level);
		LordSkillUiInfoData		data = Datas.LordSkillUiInfo.Find(_node.STOCK._kind);
		// With no row for the current kind and level, nothing is redrawn and the labels keep their
		// previous contents.
		if ( null == info)
			return;
		// The level-0 row serves as the reference for SkillGroup here and for RequireSkillLength
		// in Click_PointAll.
		LordSkillInfoData		infoNext = Datas.LordSkillInfo.Find(_node.STOCK._kind, 0);
		if (null != infoNext)
			_choice = infoNext.SkillGroup != 0 ? true : false;

		SetTitle(info);
		// Must run after _choice is set: it clears _choice for any level of 1 or more, so the
		// confirmation appears only for a skill not yet learned.
		SetLevelInfo(info);
		SetDetailInfo(info);
		SetButtonInfo(info);
		SetIcon(data);
	}
	
	void Click_X(GameObject sender)
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		NrTSingleton<TutorialManager>.Instance.OnClear( TutorialStep.TutorialStep_Type.DLGCLICK, this.gameObject.name, sender.name );
		Close();
	}

	// 빈공간을 클릭하면 다이얼로그 닫기
	void OnClick_EmptySpace()
	{
		Close();
	}

	// 포인트소비해서 한단계 올리기
	void Click_Point1(GameObject sender)
	{
		if (_pause)
			return;
		
		
		//분파 2,3에 대한 안내 메세지
		if(_choice)
		{
			MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>( "MessageBoxDlg", "UI Root", true );
			if ( dlg )
			{
				dlg.Set(  NTextManager.Instance.GetText( "UI_COMMON_NOTICE" ),  
					      NTextManager.Instance.GetText( "LORD_SKILL_Notice_CantLearn_02" ), 
					      NTextManager.Instance.GetText( "UI_COMMON_CONFIRM_CHECK" ), 
					      new MessageBoxDlg.VoidDelegate( delegate ()
				          {
					            // Set inside the confirm handler only, so cancelling leaves both
					            // upgrade buttons usable.
					            _pause = true;

                                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_complete_skill", AudioManager.ePlayType.FORCE);
						        NrTSingleton<TutorialManager>.Instance.OnClear( TutorialStep.TutorialStep_Type.DLGCLICK,this.gameObject.name, sender.name  );
						        _node.UpgradeSkill( _skillCategoryKind,1 );
					   }),			          
					   NTextManager.Instance.GetText( "UI_COMMON_CONFIRM_CANCEL" ), 
					   new MessageBoxDlg.VoidDelegate( delegate ()
					   {
					               return;
		               }));
			}
		}
		else
		{
			_pause = true;
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_complete_skill", AudioManager.ePlayType.FORCE);
			NrTSingleton<TutorialManager>.Instance.OnClear( TutorialStep.TutorialStep_Type.DLGCLICK,this.gameObject.name, sender.name );
			_node.UpgradeSkill( _skillCategoryKind,1 );	
		}

	}
	
	void Click_PointAll()
	{
		if (_pause)
			return;
		// Levels remaining to the required length. For example, RequireSkillLength 5 at level 2
		// gives cnt 3.
		int		cnt = Datas.LordSkillInfo.Find(_node.STOCK._kind, 0).RequireSkillLength - _node.STOCK._level;
		// Refused before _pause is set, so Button_Point1 (with its group confirmation) still works.
		if (cnt <= 0 || _choice || !GetGameObject(Components.Button_Point1).activeSelf)
			return;
		_pause = true;
		
		int		hasCnt = NrTSingleton<User>.Instance.LORD.GetSkillPoint(0);
		if (hasCnt <= 0)
			return;
		// Spends at most the points needed. For example, cnt 3 with 10 points held gives 3, while
		// 2 points held gives 2.
		short	point = (short)((hasCnt > cnt) ? cnt : hasCnt);

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_complete_skill", AudioManager.ePlayType.FORCE);
        _node.UpgradeSkill( _skillCategoryKind, point);	
	}

	void SetTitle(LordSkillInfoData info)
	{
		LordSkillUiInfoData		data = Datas.LordSkillUiInfo.Find(info.Kind);
		if ( null == data)
			return;
		GetControl<UILabel>(Components.Label_Title).text = NTextManager.Instance.GetText( data.Name );
	}
	
	void SetLevelInfo(LordSkillInfoData info)
	{
		// Shows the current level over the kind's maximum, for example "3/10".
		GetControl<UILabel>(Components.Label_UpgradeLevel).text = string.Format("{0}/{1}", info.Level, Datas.LordSkillInfo.GetMaxLevel(info.Kind));
		if (info.Level >= 1)
			_choice = false;
	}
	
	void SetDetailInfo(LordSkillInfoData info)
	{
        if (null == info)
            return;

		LordSkillUiInfoData infoUI = Datas.LordSkillUiInfo.Find( info.Kind );
		if ( null == infoUI ) { return; }

		int				maxLevel = Datas.LordSkillInfo.GetMaxLevel(info.Kind);

		GetControl<UILabel>(Components.Label_Explanation).text = NTextManager.Instance.GetText( infoUI.Instruction );

		float 			valueCurrent = 0;
		float 			valueNext = 0;
		// If the level has no buff row, valueCurrent stays 0 and the text shows that zero.
		BuffInfoData 	dataBuff = Datas.BuffInfo.Find( info.BuffUid );
		if ( null != dataBuff )
		{
			GameLogic.BuffEx.BuffUnit		buffUnit = dataBuff.MakeBuffUnit( info.Level );
			StatDefineData data = Datas.StatDefine.Find(buffUnit.kind);
			// Percentage buffs are scaled by 0.01 before GetPrintedValue. Other buffs pass their
			// raw value.
			valueCurrent = (float)data.GetPrintedValue( dataBuff.IsPercentage() ? buffUnit.percentage * 0.01 : buffUnit.value, buffUnit.pProperty.buffTarget);
		}

		// Percent measures go through ApplyPercentString. Any other measure formats the float
		// directly.
		if ( infoUI.Measure == "MEASURE_PERCENT" )
		{

			string percentFactor = PublicUIMethod.ApplyPercentString(valueCurrent, PublicUIMethod.GetPercentString());

			string strDetail = string.Format(NTextManager.Instance.GetText("UI_ROYALSOCIETY_RESEARCH_CURRENT_LEVEL_FORMAT"), percentFactor);
			SetText(Components.Label_Detail, strDetail);

			if ( info.Level < maxLevel )
			{

				// The next level's row and buff are looked up separately, because the next level
				// can point at a different buff.
				LordSkillInfoData	nextInfo = Datas.LordSkillInfo.Find(info.Kind, info.Level + 1);
				dataBuff = null;
				if ( null != nextInfo )
					dataBuff = Datas.BuffInfo.Find( nextInfo.BuffUid );
				if ( null != dataBuff )
				{
					GameLogic.BuffEx.BuffUnit		buffUnit = dataBuff.MakeBuffUnit( info.Level + 1 );
					StatDefineData data = Datas.StatDefine.Find(buffUnit.kind);
					valueNext = (float)data.GetPrintedValue(dataBuff.IsPercentage() ? buffUnit.percentage * 0.01 : buffUnit.value, buffUnit.pProperty.buffTarget);

					percentFactor = PublicUIMethod.ApplyPercentString(valueNext, PublicUIMethod.GetPercentString());
					string strDetail2 = string.Format(NTextManager.Instance.GetText("UI_ROYALSOCIETY_RESEARCH_NEXT_LEVEL_FORMAT"), percentFactor);
					SetText(Components.Label_Detail2, strDetail2);

					// Shown only when the next buff is found. If it is missing, Label_Detail2
					// keeps its earlier text and visibility.
					UILabel label = GetControl<UILabel>(Components.Label_Detail2);
					if( null != label )
					{
						label.gameObject.SetActive( true );
					}
				}

			}
			else
			{
				// 다음 레벨이 없을 시, 다음 정보를 감춤
				UILabel label = GetControl<UILabel>(Components.Label_Detail2);
				if( null != label )
				{
					label.gameObject.SetActive( false );
				}
			}
		}
		else
		{
			// 지금 레벨 표시
			string strResult = string.Format(NTextManager.Instance.GetText("UI_ROYALSOCIETY_RESEARCH_CURRENT_LEVEL_FORMAT"), valueCurrent);
			SetText(Components.Label_Detail, string.Format("{0}", strResult));

			if ( info.Level < maxLevel )
			{
                

				LordSkillInfoData	nextInfo = Datas.LordSkillInfo.Find(info.Kind, info.Level + 1);	// 레벨이 0부터 시작하므로 info 값만으로 다음 레벨 값을 뽑을 수 있음
				dataBuff = null;
				if ( null != nextInfo )
					dataBuff = Datas.BuffInfo.Find( nextInfo.BuffUid );
				if ( null != dataBuff )
				{
					BuffUnit			buffUnit = dataBuff.MakeBuffUnit( info.Level + 1 );
					StatDefineData data = Datas.StatDefine.Find(buffUnit.kind);
					valueNext = (float)data.GetPrintedValue(dataBuff.IsPercentage() ? buffUnit.percentage * 0.01 : buffUnit.value, buffUnit.pProperty.buffTarget);

					// 다음 레벨 표시
					string strResultNext = string.Format(NTextManager.Instance.GetText("UI_ROYALSOCIETY_RESEARCH_NEXT_LEVEL_FORMAT"), valueNext);
					SetText(Components.Label_Detail2, string.Format("{0}", strResultNext));

					UILabel label = GetControl<UILabel>(Components.Label_Detail2);
					if( null != label )
					{
						label.gameObject.SetActive( true );
					}
				}

			}
			else
			{
				// 다음 레벨이 없을 시, 다음 정보를 감춤
				UILabel label = GetControl<UILabel>(Components.Label_Detail2);
				if( null != label )
				{
					label.gameObject.SetActive( false );
				}
			}
		}
	}

	/// <summary>
	/// Decides whether Button_Point1 or Label_Alram is shown, using b as the running verdict. The
	/// checks run in order: below max level, skill points above 0, unmet parent-skill conditions,
	/// then the 60-point rule for a branch's last skill. Each failure writes its reason to
	/// Label_Alram.
	/// </summary>
	void SetButtonInfo(LordSkillInfoData info)
	{
        bool b = info.Level < Datas.LordSkillInfo.GetMaxLevel(_node.STOCK._kind);
        StringBuilder			buffer = new StringBuilder();
        
        // Default text for the max-level case; the branches below overwrite it whenever the level
        // is below max.
        GetControl<UILabel>(Components.Label_Alram).text = NTextManager.Instance.GetText( "ERROR_LORD_ALREADY_MAXIMUM_LEVEL" );
        if (b)
		{
            b = NrTSingleton<User>.Instance.LORD.GetSkillPoint(0) > 0;
            if ( b )
            {
                ICondition[]		c = _node.GetConditions();
			    if (null != c)
			    {
                    for (int i = 0; i < c.Length; ++i)
				    {
					    // Only skill conditions that are currently unmet are examined. They are
					    // treated as IsLearningParentSkill.
					    if (c[i].CONDITION != ICondition.Condition.SKILL_CONDITION)
						    continue;
					    if (c[i].IsPossible())
						    continue;

					    IsLearningParentSkill	o = c[i] as IsLearningParentSkill;
					    INode[]	nodes = o._target.GetGroupSkill();
					    if (null != nodes)
					    {
						    // For a group of two or more nodes, when this node is not enabled, b
						    // becomes whether the last group member with a level above 0 is this
						    // skill. With no member learned, b keeps its prior value.
						    bool bNodes = 1 < nodes.Length;
						    if (bNodes && !_node.STOCK._enable)
						    {
							    for (int j = 0; j < nodes.Length; ++j)
							    {
								    INode 	node = nodes[j];
								    if (null == node)
									    continue;
								    if (0 < node.STOCK._level)
									    b = node.STOCK._kind == info.Kind;
							    }
							    if (!b)
							    {
								    buffer.AppendLine(string.Format(NTextManager.Instance.GetText("UI_ABILITYINFO_CORE_FAIL_ONLY_ONE")));
								    // Leaves the condition loop, so later conditions add no
								    // further messages.
								    break;
							    }
						    }
					    }
					    // Each pair holds a skill kind and the level it needs. A node below that
					    // level adds one line with its name and the level, and fails the check.
					    // Kinds with no node are skipped.
					    for (int j = 0; j < o._listCompare.Count; ++j)
					    {
					    	LordSkillNode		n = NrTSingleton<User>.Instance._lordSkillTree.GetNode( o._listCompare[j].Key );
					    	if ( null == n )
					    		continue;
					    	if ( n.STOCK._level < o._listCompare[j].Value )
					    	{
					    		LordSkillUiInfoData		dataUi = Datas.LordSkillUiInfo.Find( o._listCompare[j].Key );
					    		buffer.AppendLine( string.Format(NTextManager.Instance.GetText("UI_GUILD_BUILDING_LEVEL"), NTextManager.Instance.GetText(dataUi.Name), o._listCompare[j].Value) );

					    		b = false;
					    	}
					    }
				    }

				    if (!b)
				    {
					    GetControl<UILabel>(Components.Label_Alram).text = buffer.ToString();
				    }
				    else
				    {
						// A branch's last skill needs 60 points in its category. For example,
						// holding 45 produces a message built from 60, 45 and 60, and the button
						// is hidden.
						bool				isLastSkill = Datas.LordSkillUiInfo.IsLastSkill( info.Kind );
						if (isLastSkill)
						{
							//각 분파의 마지막의 스킬을 배우기 위해서는 분파 내 %s 이상의 스킬 포인트가 필요합니다.(%s 중 %s)
							if (_HasPointsByCategory < 60)
							{
								int		checkpoint = 60;
								buffer.AppendLine(string.Format(NTextManager.Instance.GetText("UI_ABILITYINFO_CORE_FAIL_60POINT"), checkpoint, _HasPointsByCategory, checkpoint));
								GetControl<UILabel>(Components.Label_Alram).text = buffer.ToString();
								b = false;
							}
						}
					}
				}
			}
			else
			{
				// Below max level but with no skill points, so b is already false.
				GetControl<UILabel>(Components.Label_Alram).text = NTextManager.Instance.GetText( "ERROR_LORD_NOT_ENOUGH_SKILL_POINT" );
			}
		}

		// Exactly one of the button and the alarm label is shown.
		GetGameObject(Components.Button_Point1).SetActive(b);
		GetGameObject(Components.Label_Alram).SetActive(!b);
	}

	void SetIcon(LordSkillUiInfoData uiinfo)
	{
        // With no UI row, the icon keeps its previous sprite.
        if (null == uiinfo)
            return;
        SetSprite(Components.Sprite_Icon, uiinfo.Icon);
    }
}
