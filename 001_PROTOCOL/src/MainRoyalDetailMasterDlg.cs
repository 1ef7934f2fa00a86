/*
 * Read-only popup for a research entry, showing its title, description, icon, current-level effect
 * and level. SetNode must run before Open, because Open fills the labels only once and stops early
 * if node or data is null. Close_End clears node and data, so the next Open needs a fresh SetNode.
 */
using UnityEngine;
using DEFINE;
using ValtaNix;
using PROTOCOL;
using Datas;
using GameLogic.BuffEx;
using ScrollGrid;
using Skill.Tree;

//=========================================
// 전진기지에서 연구에 대한 정보 확인하는 Popup - 마스터용
// 2015.3
//=========================================

public class MainRoyalDetailMasterDlg : UIForm
{
	public enum Components
	{
		Back_Collider = 0,
		Button_x,
		Label_Title,
		Label_Master_01,
		Label_Next_Level_01,
		Label_Number,
		Sprite_Icon,
	}

	/// <summary>
	/// Set together by SetNode; data is the row for the current level, and uiData is the row for
	/// the kind.
	/// </summary>
	INode node;
	RoyalsocietyInfoData data;
	RoyalsocietyUiInfoData uiData;
	
	public override void BindUIControls()
	{
		base.BindUIControls();
		
		BindControl<Components>();
	}
	
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>( Components.Button_x, Click_Exit );
		BindEvent<UIButton>( Components.Back_Collider, OnClick_EmptySpace );
	}

	/// <summary>
	/// Labels are filled only here and no Refresh override exists, so a level change while the
	/// popup is open is not shown.
	/// </summary>
	public override void Open()
	{
		base.Open ();
		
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
		
		string text = string.Empty;
		// The percent suffix is used only when Measure is exactly "MEASURE_PERCENT".
		if ( uiData.Measure == "MEASURE_PERCENT" )
		{
			text = PublicUIMethod.GetPercentString();
		}
		float current =  0;
		// Percentage buffs are scaled by 0.01 before formatting; if the row has no buff, 0 is
		// shown.
		BuffInfoData buffData = BuffInfo.Find(data.BuffUid);
		if ( buffData != null )
		{
			BuffUnit pBuffUnit = BuffInfoDataExtensions.MakeBuffUnit(buffData, data.Level);
			StatDefineData statData = StatDefine.Find( pBuffUnit.kind );
			current = (float)StatDefineDataExtensions.GetPrintedValue(statData, BuffInfoDataExtensions.IsPercentage(buffData) ? pBuffUnit.percentage*0.01 : pBuffUnit.value, pBuffUnit.pProperty.buffTarget);
		}
		
		// 적용되는 효과
		SetText( Components.Label_Next_Level_01, string.Format(NTextManager.Instance.GetText("UI_ROYALSOCIETY_RESEARCH_CURRENT_LEVEL_FORMAT"), PublicUIMethod.ApplyPercentString(current, text)) );
		
		// 레벨표시
		SetText( Components.Label_Number,string.Format("{0}/{1}", data.Level, RoyalsocietyInfo.GetMaxLevel(data.Kind)) );
	}
	
	public override void Close()
	{
		base.Close();
	}
	
	public override void Close_End()
	{
		base.Close_End();

		// uiData is not cleared, but Open checks only node and data.
		node = null;
		data = null;
	}

	void OnClick_EmptySpace()
	{
		Close();
	}
	
	void Click_Exit()
	{
		PublicSoundMethod.PlayClickCommon();
		Close();
	}

//------------------------------------------------------------------

	public void SetNode( INode pNode )
	{
		node = pNode;
		data = RoyalsocietyInfo.Find(node.STOCK._kind, (short)node.STOCK._level);
		uiData = RoyalsocietyUiInfo.Find(node.STOCK._kind);
	}
}
