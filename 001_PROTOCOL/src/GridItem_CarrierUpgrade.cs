/*
 * Fills one row of the carrier detail list from GridItem_CarrierDetailInfo with the spec name, the
 * current value and, when present, the added value with its plus sign. Rows whose Index is one of
 * the three buff kinds also show the buff icon and use the buff name and description as tooltip
 * text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GridItem_CarrierUpgrade : InfinityGridItem 
{
	public enum Components
	{
		Info_List01, Label_KindInfo01, Label_Contents01, Sprite_SkillIcon01,
		Label_Add01,Label_Plus01
	};

	GridItem_CarrierDetailInfo info;

	public GridItem_CarrierDetailInfo Info {get {return info;}}

	public override void BindControls()
	{
		base.BindControls();
		this.BindControl<Components>();
	}
	
	protected override void BindEvents()
	{
		base.BindEvents ();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
		info = obj[1] as GridItem_CarrierDetailInfo;
		if (info == null)
			return;
		SetGridData ();
	}

	public void SetGridData()
	{
		// Add and plus labels start hidden so a recycled row does not keep a previous row's added
		// value.
		SetActive (Components.Label_Add01, false);
		SetActive (Components.Label_Plus01, false);

		SetText (Components.Label_KindInfo01, info.specName);

		string buffName = string.Empty;
		string buffDesc = string.Empty;
		switch ((GridItem_CarrierDetailInfo.GridItem_DetailList)info.Index) 
		{
		case GridItem_CarrierDetailInfo.GridItem_DetailList.eBUFFKIND_1:
		case GridItem_CarrierDetailInfo.GridItem_DetailList.eBUFFKIND_2:
		case GridItem_CarrierDetailInfo.GridItem_DetailList.eBUFFKIND_3:
			buffName = info.specName;
			buffDesc = info.specDecs;
			SetActive(Components.Sprite_SkillIcon01, true);
			SetSprite(Components.Sprite_SkillIcon01, info.buffIconName, false);
			break;
		default:
			SetActive(Components.Sprite_SkillIcon01, false);
			break;
		}
		SetText (Components.Label_Contents01, Info.curCarrierSpec);

		if (string.IsNullOrEmpty (Info.addCarrierSpec) == false) 
		{
			SetActive(Components.Label_Add01, true);
			SetActive(Components.Label_Plus01, true);
			SetText(Components.Label_Add01, Info.addCarrierSpec);
		}

		List<Datas.HelpTooltipInfoData> helpList = Datas.HelpTooltipInfo.FindTooltip ("CarrierDetailDlg", "CarrierDetailDlg", 2);
		var helpIndex = info.Index;
		// From Index 3 up the tooltip text comes from the help list at Index minus 3, so Index 5
		// reads entry 2; the tooltip is attached only if the list has that entry.
		if (helpIndex >= 3) 
		{
			helpIndex -= 3;		
			buffName = helpList[helpIndex].Title;
			buffDesc = helpList[helpIndex].Desc;
		}
		if (helpList.Count > helpIndex) 
		{
			SetTooltip (GetControl<UILabel>(Components.Label_KindInfo01), buffName, buffDesc, Datas.eHelpPivot.LEFT);
		}
	}
}
