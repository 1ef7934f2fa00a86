/*
 * Shows one research entry picked through SetNode in a popup and lets the player start it normally
 * or finish it at once for gold. SetNode must run before Open, because Open and Refresh call
 * UpdateData, and UpdateData stops early while node or data is null. UpdateData fills the labels
 * and rebuilds the requirement grid from the node's conditions. It also stores the needed resource
 * amounts and _needGold, which the click handlers and Send_Imme read later. Both buttons re-check
 * the conditions, then clear IsEnableImmeButton before sending, so a second click sends nothing
 * until Open re-arms it.
 */
using UnityEngine;
using System.Collections.Generic;
using DEFINE;
using ValtaNix;
using PROTOCOL;
using Datas;
using System.Collections.Generic;
using GameLogic.BuffEx;
using ScrollGrid;
using Skill.Tree;
using FlatBuffers;
using static DEFINE.GameDefine;

//=========================================
// 전진기지에서 연구에 대한 정보 확인하는 Popup
// 2015.3
//=========================================

public class MainRoyalDetailDlg : UIForm
{
	/// <summary>
	/// Each member names a control that BindControl&lt;Components&gt; binds in BindUIControls and
	/// that GetControl or GetGameObject later looks up.
	/// </summary>
	public enum Components
	{
		Back_Collider = 0,
		Button_x,
		Label_Title,
		Label_Master_01,
		Label_Next_Level_01,
		Label_Next_Level_02,
		Label_Next_Level_Attack,
		Label_Number,
		Sprite_Icon,
		Scroll_NeedResource,
		Grid_NeedResource,
		Button_Imm,
		Button_Upgrade,
		Label_GoldNumber,
		Label_Upgrade,
		Label_Time,
		Label_Imm,
		Sprite_Clock,
		Label_Alarm,
		Sprite_Gold,
	}

	/// <summary>
	/// SetNode sets these three together: data is the table row for the node's current level, and
	/// uiData is the display row for its kind.
	/// </summary>
	INode node;
	RoyalsocietyInfoData data;
	RoyalsocietyUiInfoData uiData;
	/// <summary>
	/// Assigned in BindUIControls, and Init dereferences it, so Init relies on BindUIControls
	/// having run first.
	/// </summary>
	InfinityGrid grid;

	/// <summary>
	/// Rebuilt on every UpdateData. Building and parent-skill conditions are inserted at the front,
	/// while item and resource conditions are appended.
	/// </summary>
	List<object>	listGridItem = new List<object>();
	
	/// <summary>
	/// These hold the buffedValue of the matching resource condition from the last UpdateData, or 0
	/// when the node has no such condition.
	/// </summary>
	public long NeedFood { get { return needFood ; } }
	public long NeedIron { get { return needIron ; } }
	public long NeedOil { get { return needOil ; } }
	public long NeedSilver { get { return needSilver ; } }

	/// <summary>
	/// alramColor1 colours the "already researching" alarm and alramColor2 colours the
	/// unmet-prerequisite alarm.
	/// </summary>
	Color32 alramColor1 = new Color32(150, 150, 150, 255);
	Color32 alramColor2 = new Color32(243, 44, 44, 255);

	/// <summary>
	/// Computed at the end of UpdateData from the resource amounts and the buffed time, then
	/// compared with the user's Gold in UpdateData, Send_Imme and IsImmUpgradePossible.
	/// </summary>
	long _needGold;
	/// <summary>
	/// Captured in BindUIControls before any graying, so SetGoldButtonGray(false) restores the
	/// label's own colour; _generalColor is plain white for the other labels.
	/// </summary>
	Color _goldColor;
	Color _generalColor;
	
	long needFood;
	long needIron;
	long needOil;
	long needSilver;
	/// <summary>
	/// Guards against sending twice: Open sets it, Close clears it, and each click handler clears
	/// it just before sending.
	/// </summary>
	bool IsEnableImmeButton = true;

	public void SetIsEnableImmeButton( bool state )
	{
		IsEnableImmeButton = state;
	}
	
	/// <summary>
	/// Acts on the immediate-gold button and the gold sprite. Unlike SetGoldButtonGray, it also
	/// toggles the UIButton component, so clicks actually resume.
	/// </summary>
	public void SetEnableUpgradeButton()
	{
		GetControl<UISprite>(Components.Button_Imm).gray = false;
		GetControl<UIButton>(Components.Button_Imm).enabled = true;
		GetControl<UISprite>(Components.Sprite_Gold).gray = false;
		GetControl<UILabel>( Components.Label_GoldNumber ).color = _goldColor;
	}
	
	/// <summary>
	/// Counterpart of SetEnableUpgradeButton: it grays the gold button and stops its clicks.
	/// </summary>
	void SetDisableUpgradeButton()
	{
		GetControl<UISprite>(Components.Button_Imm).gray = true;
		GetControl<UIButton>(Components.Button_Imm).enabled = false;
		GetControl<UISprite>(Components.Sprite_Gold).gray = true;
		GetControl<UILabel>( Components.Label_GoldNumber ).color = Color.gray;
	}

	/// <summary>
	/// Prepares the grid's template object by naming it, giving it the row component and hiding it
	/// so the template itself never shows. It then binds the grid to listGridItem.
	/// </summary>
	public override void Init()
	{
		base.Init ();
		// grid item type 설정
		grid._serializeInfo.item.name = "GridItem";
		grid._serializeInfo.item.AddComponent<GridItem_RoyalDetail>();  
		grid._serializeInfo.item.SetActive( false );
		grid.Init( listGridItem, grid._serializeInfo.item ); 
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		
		BindControl<Components>();
		
		// 기본색 백업
		_goldColor = GetControl<UILabel>( Components.Label_GoldNumber ).color;
		_generalColor = Color.white;
		
		// init
		grid = GetControl<InfinityGrid>( Components.Grid_NeedResource );
	}
	
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>( Components.Button_x, Click_Exit );
		BindEvent<UIButton>( Components.Button_Imm, Click_Imm );
		BindEvent<UIButton>( Components.Button_Upgrade, Click_Upgrade );
		BindEvent<UIButton>( Components.Back_Collider, OnClick_EmptySpace );
	}
	
	/// <summary>
	/// UpdateData runs before the flag is re-armed; if SetNode was not called, only the gold sprite
	/// anchors are refreshed.
	/// </summary>
	public override void Open()
	{
		base.Open ();

		UpdateData();
		IsEnableImmeButton = true;
	}
	
	public override void Close()
	{
		base.Close();
		// Cleared so a click during the closing transition sends no request.
		IsEnableImmeButton = false;			
	}
	
	public override void Close_End()
	{
		base.Close_End();
		
		// 그리드 삭제
		grid.RemoveRange( 0, grid._dataManager._TotalDataCount );

		node = null;
		data = null;
	}

	public override void Refresh()
	{
		base.Refresh();
		
		UpdateData();
	}
	
	/// <summary>
	/// Fills every label, rebuilds the requirement grid and picks one of three alarm/button states.
	/// The order of the checks decides which state wins.
	/// </summary>
	public void UpdateData()
	{
		UIWidget goldSprite = GetControl<UIWidget>(Components.Sprite_Gold);
		if ( goldSprite != null )
		{
			// Done before the null check so the gold sprite is re-anchored even when no node is
			// set.
			goldSprite.UpdateAnchors();
		}
		
		if ( node == null || data == null )
		{
			return;
		}
		
		// 연구 명칭
		SetText( Components.Label_Title, NTextManager.Instance.GetText(uiData.Name) );
		
		// 연구 설명
		SetText( Components.Label_Master_01, NTextManager.Instance.GetText(uiData.Instruction) );
		
		// 연구 아이콘
		SetSprite( Components.Sprite_Icon, uiData.Icon );
		
		// 현재 연구 레벨의 효과
		float current =  0;
		float next = 0;
		
		// Percentage buffs are scaled by 0.01 before formatting; for example, a percentage of 1500
		// is passed to GetPrintedValue as 15.
		BuffInfoData buffData = BuffInfo.Find(data.BuffUid);
		if ( buffData != null )
		{
			BuffUnit pBuffUnit = BuffInfoDataExtensions.MakeBuffUnit(buffData, data.Level);
			StatDefineData statData = StatDefine.Find( pBuffUnit.kind );
			current = (float)StatDefineDataExtensions.GetPrintedValue(statData, BuffInfoDataExtensions.IsPercentage(buffData) ? pBuffUnit.percentage*0.01 : pBuffUnit.value, pBuffUnit.pProperty.buffTarget);
		}
		
		// Looks up the row for level+1. If none exists, buffData keeps the current row's buff, and
		// that buff is evaluated at level+1. If neither row has a buff, next stays 0.
		RoyalsocietyInfoData nextData = RoyalsocietyInfo.Find(node.STOCK._kind, (short)(node.STOCK._level+1) );
		if ( nextData != null )
		{
			buffData = BuffInfo.Find(nextData.BuffUid);
		}
		
		if ( buffData != null )
		{
			BuffUnit pBuffUnit = BuffInfoDataExtensions.MakeBuffUnit(buffData, node.STOCK._level+1);
			StatDefineData statData = StatDefine.Find( pBuffUnit.kind );
			next  = (float)StatDefineDataExtensions.GetPrintedValue(statData, BuffInfoDataExtensions.IsPercentage(buffData) ? pBuffUnit.percentage*0.01 : pBuffUnit.value, pBuffUnit.pProperty.buffTarget);
		}
		
		string percentSuffix = string.Empty;
		// The suffix is used only when Measure is exactly "MEASURE_PERCENT"; otherwise both effect
		// values are shown bare.
		if ( uiData.Measure == "MEASURE_PERCENT" )
		{
			percentSuffix = PublicUIMethod.GetPercentString();
		}
		
		// 적용되는 효과
		SetText( Components.Label_Next_Level_01, string.Format(NTextManager.Instance.GetText("UI_ROYALSOCIETY_RESEARCH_CURRENT_LEVEL_FORMAT"), PublicUIMethod.ApplyPercentString(current, percentSuffix)) );
		SetText( Components.Label_Next_Level_02, string.Format(NTextManager.Instance.GetText("UI_ROYALSOCIETY_RESEARCH_NEXT_LEVEL_FORMAT"), PublicUIMethod.ApplyPercentString(next, percentSuffix)) );
		
		// 레벨표시
		SetText( Components.Label_Number,string.Format("{0}/{1}", data.Level, RoyalsocietyInfo.GetMaxLevel(data.Kind)) );
		
		// 전투력 효과	
		int battlePower = data.BattlePower;
		// "{0:n0}" adds digit grouping, so 12345 is shown as "+12,345" in a culture that uses
		// commas.
		SetText( Components.Label_Next_Level_Attack, string.Format("+{0:n0}", battlePower) );
		
		// Both the grid and its source list are emptied before the rebuild, so rows from an
		// earlier node never remain.
		grid.RemoveRange( 0, grid._dataManager._TotalDataCount );
		listGridItem.Clear();
		
		ICondition[] pConditions = node.GetConditions();
		// bResult reflects only building, item and parent-skill conditions. bPossibleByLack
		// reflects every other condition, resources included.
		bool bResult = true;
		bool bPossibleByLack = true;
		// Reset so a resource without a matching condition reports 0 to NeedX and to the gold
		// calculation.
		needFood = needIron = needOil = needSilver = 0;
		
		for( int i = 0; i < pConditions.Length; ++i )
		{
			if ( pConditions[i] is Skill.Tree.Condition.Building.Building_More )
			{
				if ( pConditions[i].IsPossible() == false )
				{
					bResult = false;
				}
				
				// Because each one is inserted at index 0, front conditions end up reversed:
				// building A then building B are listed as B, A.
				listGridItem.Insert(0, pConditions[i]);
			}
			else if ( pConditions[i] is Skill.Tree.Condition.Item.Item_More )
			{
				if ( pConditions[i].IsPossible() == false )
				{
					bResult = false;
				}

				listGridItem.Add(pConditions[i]);
			}
			else if ( pConditions[i] is Skill.Tree.Condition.IsLearningParentSkill_And )
			{
				if ( pConditions[i].IsPossible() == false )
				{
					bResult = false;
				}
				
				listGridItem.Insert(0, pConditions[i]);
			}
			else
			{
				// 식량
				if ( pConditions[i] is Skill.Tree.Condition.Resource.Food_More )
				{
					Skill.Tree.Condition.Resource.Food_More pCondFood = pConditions[i] as Skill.Tree.Condition.Resource.Food_More;
					needFood = pCondFood.buffedValue;
				}
				// 철
				else if ( pConditions[i] is Skill.Tree.Condition.Resource.Iron_More )
				{
					Skill.Tree.Condition.Resource.Iron_More pCondIron = pConditions[i] as Skill.Tree.Condition.Resource.Iron_More;
					needIron = pCondIron.buffedValue;
				}
				// 석유
				else if ( pConditions[i] is Skill.Tree.Condition.Resource.Oil_More )
				{
					Skill.Tree.Condition.Resource.Oil_More pCondOil = pConditions[i] as Skill.Tree.Condition.Resource.Oil_More;
					needOil = pCondOil.buffedValue;
				}
				// 은 
				else if ( pConditions[i] is Skill.Tree.Condition.Resource.Silver_More )
				{
					Skill.Tree.Condition.Resource.Silver_More pCondSilver = pConditions[i] as Skill.Tree.Condition.Resource.Silver_More;
					needSilver = pCondSilver.buffedValue;
				}
				
				listGridItem.Add(pConditions[i]);
				// Conditions that are not resources also land here and can clear bPossibleByLack.
				bPossibleByLack &= pConditions[i].IsPossible();
			}
		}
		
		// The rebuilt list is pushed into the grid, which then jumps to its first row.
		grid.InsertRange(0, listGridItem);
		grid.MoveOnTarget( 0, false );
		
		// scroll reset
		UIPanel scrollview = GetGameObject(Components.Scroll_NeedResource).gameObject.GetComponent<UIPanel>();
		// The panel is updated before ResetPosition, so the reset works from the panel's current
		// state.
		scrollview.Update();
		UIScrollViewEx view = grid.GetUIScrollViewEx();
		view.ResetPosition();
		
		// 내 기지의 u 연구 관련 건물 정보를 획득한다.
		System.Func<bool> CheckResearchMax	= () => {
			
			// 건물 정보가 없다면.
			if ( NrTSingleton<Territory>.Instance.WorkDic.Count == 0 )
				return false;
			
			Dictionary<long, PROTOCOL.COMMON.WORK_INFO>.Enumerator iter = NrTSingleton<Territory>.Instance.WorkDic.GetEnumerator();
			while( iter.MoveNext() )
			{				
				if ( iter.Current.Value.COMMANDTYPE == (int)eBUILDING_TYPE.IB_RS )
				{
					return true;
				}		
			}
			
			return false;
		};
		
		// Short of resources: the alarm is hidden and the upgrade button is grayed but stays
		// visible.
		if ( !bPossibleByLack )
		{
			// 연구 진행 중 경고창 보류.
			GetGameObject(Components.Label_Alarm).SetActive(false);
			
			// 업글 버튼 그레이 상태
			SetUpgradeButtonGray(true);
		}
		
		// A running research takes priority over unmet prerequisites. If any lookup below fails,
		// UpdateData returns here, and the time and gold labels are left as they were.
		if ( CheckResearchMax() )
		{
			RSNode pWorkSkill = null;
			if( !NrTSingleton<User>.Instance._rsSkillTree.GetWorkSkill(ref pWorkSkill) ) return;
			RSStock pWorkStock = pWorkSkill.STOCK as RSStock;
			if( pWorkStock == null ) return;

			RoyalsocietyInfoData pRsData = RoyalsocietyInfo.Find(pWorkStock._kind, (short)pWorkStock._level); 
			if( pRsData == null ) return;

			RoyalsocietyUiInfoData pRsUiData = RoyalsocietyUiInfo.Find(pRsData.Kind);
			if( pRsUiData == null ) return;
			// 연구 진행 중 경고창 활성화 

			GetGameObject(Components.Label_Alarm).SetActive(true);
			SetActive(Components.Button_Upgrade, false);
			SetActive(Components.Button_Imm, false);
			GetControl<UISprite>(Components.Button_Upgrade).gray = true;
			
			// The alarm names the running research and shows its target level, which is its stock
			// level + 1.
			string tempString = string.Format( NTextManager.Instance.GetText("ERROR_ROYALSOCIETY_ALREADY_RESEARCHING"),  pWorkStock._level + 1, NTextManager.Instance.GetText(pRsUiData.Name));
			GetControl<UILabel>( Components.Label_Alarm ).text = tempString;
			GetControl<UILabel>(Components.Label_Alarm).color = alramColor1;
		}
		else if( !bResult )
		{
			// 선행 연구 조건 만족x 경고창
			GetGameObject(Components.Label_Alarm).SetActive(true);			
			SetActive(Components.Button_Upgrade, false);
			SetActive(Components.Button_Imm, false);
			GetControl<UISprite>(Components.Button_Upgrade).gray = true;
			GetControl<UILabel>( Components.Label_Alarm ).text = NTextManager.Instance.GetText("ERROR_ROYALSOCIETY_REQUIRE_CONDITION");
			GetControl<UILabel>(Components.Label_Alarm).color = alramColor2;
		}
		else
		{
			SetActive(Components.Button_Upgrade, true);
			SetActive(Components.Button_Imm, true);
		}
		// 정상
		if ( bResult && !CheckResearchMax() && bPossibleByLack )
		{
			GetGameObject(Components.Label_Alarm).SetActive(false);
			SetUpgradeButtonGray(false);
		}

		GameDefine.eBUFF_STAT_KIND eTargetKind = GameDefine.eBUFF_STAT_KIND.RESEARCH_TIME;
		// Applies the user's research-time speed buffs to the row's RequireTime. The same nTime
		// feeds the gold cost and the time label.
		long nTime = BuffCalculator.GetTimeWithSpeedBuff(NrTSingleton<User>.Instance.GetBuffStatManager(), (int)eTargetKind, data.RequireTime );
		
		_needGold = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(needFood, needIron, needOil, needSilver, nTime);
				
		// Grays the gold button when _needGold exceeds the user's Gold. The button stays
		// clickable, and Click_Imm checks the amount again.
		SetGoldButtonGray( _needGold > NrTSingleton<User>.Instance.Gold );
		
		SetText( Components.Label_GoldNumber, PublicUIMethod.ThousandSeparateString( _needGold ) );

		// Re-anchored after the gold text changes, because the label width may have changed.
		goldSprite.UpdateAnchors();
		
		string speedBuffText = PublicUIMethod.GetSpeedBuffString((int)eTargetKind);
		SetText( Components.Label_Time, PublicMethod.TimeToString( nTime ) + speedBuffText);
	}
	
	// x 버튼 클릭
	void Click_Exit()
	{
		PublicSoundMethod.PlayClickCommon();
		Close();
	}
	
	// 즉시 업그레이드 버튼 클릭
	void Click_Imm()
	{
		// An empty errorStr on failure means IsImmUpgradePossible has already shown the gold
		// warning, so no popup opens.
		string errorStr = string.Empty;
		if( !IsImmUpgradePossible(out errorStr) ) {
			if( errorStr.Equals(string.Empty) ) return;

			PopUpAlarmDlg pAlarmUI = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg", "UI Root" );
			if( pAlarmUI != null ) {
				pAlarmUI.Set(errorStr, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common" );
			}
			return;
		}
		
		if( IsEnableImmeButton )
		{
			IsEnableImmeButton = false;

			// Both buttons are grayed for feedback. Send_Imme does not close this dialog, unlike
			// Send_Upgrade.
			SetGoldButtonGray( true );
			SetUpgradeButtonGray( true );
			
			TerritoryBuildingController royalBuilding = TerritoryController.Instance.GetBuildingController_ByKind(17);
			Send_Imme( royalBuilding );
		}
	}

	// 업그레이드 버튼 클릭
	void Click_Upgrade( GameObject sender )
	{
		// IsUpgradePossible always sets a message when it fails, so the popup always has text.
		string errorStr = string.Empty;
		if( !IsUpgradePossible(out errorStr) ) {
			PopUpAlarmDlg pAlarmUI = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg", "UI Root" );
			if( pAlarmUI != null ) {
				pAlarmUI.Set(errorStr, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
			}
			return;
		}
		
		if ( IsEnableImmeButton ) 
		{
			// 버튼 Enable 차단
			IsEnableImmeButton = false;

			SetGoldButtonGray( true );
			SetUpgradeButtonGray( true );
			
			// Tells the tutorial that this dialog's button was clicked, passing the dialog and
			// button object names.
			NrTSingleton<TutorialManager>.Instance.OnClear( TutorialStep.TutorialStep_Type.DLGCLICK,
			                                               name,
			                                               sender.name );
			TerritoryBuildingController royalBuilding = TerritoryController.Instance.GetBuildingController_ByKind(17);
			Send_Upgrade( royalBuilding );
		}
	}
	
	void OnClick_EmptySpace()
	{
		Close();
	}

//------------------------------------------------------------------

	public void SetNode( INode pNode )
	{
		// Must be called before Open. data is looked up by kind and current level, and uiData by
		// kind alone. A null pNode throws here.
		node = pNode;
		data = RoyalsocietyInfo.Find(node.STOCK._kind, (short)node.STOCK._level);
		uiData = RoyalsocietyUiInfo.Find(node.STOCK._kind);
	}
	
	// 서버에 연구 요청
	void Send_Upgrade( TerritoryBuildingController controller )
	{
		// Any early return leaves IsEnableImmeButton false and the buttons grayed until the dialog
		// is opened again.
		if (controller == null)
		{
			return;
		}
		if (controller.BuildingData == null)
		{
			return;
		}		
		if( !NrTSingleton<Territory>.Instance.CheckAreadyRegistWorkAndErrorMessage( controller.BuildingData.idx ) )
		{
			return;
		}

		AudioManager.Instance.PlayUI (UICamera.mainCamera.gameObject, "select_T_build_17", AudioManager.ePlayType.FORCE, 0.0f, 0.0f);

		RSStock pStock = node.STOCK as RSStock;
		// Stores the kind under a key built from the group, "rs" and the user's UID.
		PlayerPrefs.SetInt(uiData.Group + "rs" + NrTSingleton<User>.Instance.UID, pStock._kind);

		// Builds the request for level+1 of the node's kind at the building's posIndex. false is
		// sent as byte 0, and Food to Gold are read when the delegate runs.
		System.Func< object >	SendGSPurposeTableReq = delegate() {

			var message = PROTOCOL.FLATBUFFERS.GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ.CreateGS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ(
				NFlatBufferBuilder.FBB,
				(sbyte)eBUILDING_TYPE.IB_RS,
				pStock._kind,
				(short)(pStock._level+1),
				(short)controller.BuildingData.posIndex,
				(sbyte)System.Convert.ToByte( false ),
				PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Food,
				                                       NrTSingleton<User>.Instance.Iron,
				                                       NrTSingleton<User>.Instance.Oil,
				                                       NrTSingleton<User>.Instance.Silver,
				                                       NrTSingleton<User>.Instance.Gold)
				);
			
			return message;
		};
		
		NFlatBufferBuilder.SendBytes< PROTOCOL.FLATBUFFERS.GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ >
		( PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_REQ,
		 PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_ROYALSOCIETY_SKILL_TYPE_ACK,
		 SendGSPurposeTableReq,
		 false );
		
		// Closes the form registered under the name "MainRoyalDetailDlg_2".
		UIFormManager.Instance.CloseUIForm<MainRoyalDetailDlg>("MainRoyalDetailDlg_2");
	}
	
	// 서버에 즉시완료 요청
	public void Send_Imme( TerritoryBuildingController controller )
	{
		if (controller == null)
		{
			return;
		}
		if (controller.BuildingData == null)
		{
			return;
		}
		
		// Gold is checked again here, because Send_Imme is public and can be called without
		// Click_Imm.
		if ( _needGold <= NrTSingleton<User>.Instance.Gold )
		{
			RSStock pStock = node.STOCK as RSStock;
			PlayerPrefs.SetInt(uiData.Group + "rs" + NrTSingleton<User>.Instance.UID, pStock._kind);
			
			System.Func< object >	SendGSPurposeTableReq = delegate() {
				
				var message = PROTOCOL.FLATBUFFERS.GS_IMMEDIATE_COMMAND_RSSKILL_REQ.CreateGS_IMMEDIATE_COMMAND_RSSKILL_REQ(
				NFlatBufferBuilder.FBB,
				pStock._kind,
				(short)(pStock._level+1),
				(short)controller.BuildingData.posIndex,
				PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Food,
				                                       NrTSingleton<User>.Instance.Iron,
				                                       NrTSingleton<User>.Instance.Oil,
				                                       NrTSingleton<User>.Instance.Silver,
				                                       NrTSingleton<User>.Instance.Gold)
				);
				return message;
			};
			
			NFlatBufferBuilder.SendBytes< PROTOCOL.FLATBUFFERS.GS_IMMEDIATE_COMMAND_RSSKILL_REQ >
			( PROTOCOL.GAME.ID.ePACKET_ID.GS_IMMEDIATE_COMMAND_RSSKILL_REQ,
			 PROTOCOL.GAME.ID.ePACKET_ID.GS_IMMEDIATE_COMMAND_RSSKILL_ACK,
			 SendGSPurposeTableReq,
			 false );
		}
		else
		{
			PublicUIMethod.WarningEnoughGold();
			return;
		}
	}
	
	/// <summary>
	/// Changes only how the button looks. Button_Upgrade stays clickable, and Click_Upgrade relies
	/// on IsUpgradePossible instead.
	/// </summary>
	void SetUpgradeButtonGray(bool bGray)
	{
		GetControl<UISprite>(Components.Button_Upgrade).gray = bGray;
		GetControl<UISprite>(Components.Sprite_Clock).gray = bGray;
		GetControl<UILabel>(Components.Label_Upgrade).color = bGray ? Color.gray : _generalColor;
		GetControl<UILabel>(Components.Label_Time).color = bGray ? Color.gray : _generalColor;
	}

	void SetGoldButtonGray(bool bGray)
	{
		GetControl<UISprite>(Components.Button_Imm).gray = bGray;
		GetControl<UISprite>(Components.Sprite_Gold).gray = bGray;
		GetControl<UILabel>(Components.Label_Imm).color = bGray ? Color.gray : _generalColor;
		GetControl<UILabel>(Components.Label_GoldNumber).color = bGray ? Color.gray : _goldColor;
	}

	/// <summary>
	/// Sorts the conditions the same way as UpdateData. Unmet prerequisites are reported before
	/// missing resources.
	/// </summary>
	bool IsUpgradePossible(out string errorStr)
	{
		bool needResourceClear = true;
		bool needConditionClear = true;
		ICondition[] pConditions = node.GetConditions();
		for( int i = 0; i < pConditions.Length; ++i )
		{
			if ( pConditions[i] is Skill.Tree.Condition.Building.Building_More )
			{
				if ( pConditions[i].IsPossible() == false )
				{
					needConditionClear = false;
				}
			}
			else if ( pConditions[i] is Skill.Tree.Condition.Item.Item_More )
			{
				if ( pConditions[i].IsPossible() == false )
				{
					needConditionClear = false;
				}
			}
			else if ( pConditions[i] is Skill.Tree.Condition.IsLearningParentSkill_And )
			{
				if ( pConditions[i].IsPossible() == false )
				{
					needConditionClear = false;
				}
			}
			else
			{
				needResourceClear &= pConditions[i].IsPossible();
			}
		}

		if ( !needConditionClear )
		{
			errorStr = NTextManager.Instance.GetText("ERROR_UPGRADE_FAIL_LACK");
			return false;
		}
		else if ( !needResourceClear )
		{
			errorStr = NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE");
			return false;
		}
		errorStr = string.Empty;
		return true;
	}
	
	/// <summary>
	/// Gold is checked first; on shortage it shows the warning itself and returns an empty message.
	/// After that, only building, item and parent-skill conditions are checked, and resource
	/// conditions fall through without effect.
	/// </summary>
	bool IsImmUpgradePossible(out string errorStr)
	{
		if ( _needGold > NrTSingleton<User>.Instance.Gold )
		{
			PublicUIMethod.WarningEnoughGold();
			errorStr = string.Empty;
			return false;
		}
		
		bool needResourceClear = true;
		bool needConditionClear = true;
		ICondition[] pConditions = node.GetConditions();
		for( int i = 0; i < pConditions.Length; ++i )
		{
			if ( pConditions[i] is Skill.Tree.Condition.Building.Building_More )
			{
				if ( pConditions[i].IsPossible() == false )
				{
					needConditionClear = false;
				}
			}
			else if ( pConditions[i] is Skill.Tree.Condition.Item.Item_More )
			{
				if ( pConditions[i].IsPossible() == false )
				{
					needConditionClear = false;
				}
			}
			else if ( pConditions[i] is Skill.Tree.Condition.IsLearningParentSkill_And )
			{
				if ( pConditions[i].IsPossible() == false )
				{
					needConditionClear = false;
				}
			}
		}
		
		if ( !needConditionClear )
		{
			errorStr = NTextManager.Instance.GetText("ERROR_UPGRADE_FAIL_LACK");
			return false;
		}
		else if ( !needResourceClear )
		{
			errorStr = NTextManager.Instance.GetText("ERROR_UPGRADE_FAIL_LACK");
			return false;
		}
		errorStr = string.Empty;
		return true;
	}
}
