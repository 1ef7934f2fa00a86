/*
 * Fills one row of the aircraft upgrade popup's hangar grid from a GridItem_PopUpHangarInfo.
 * SetGridData(object[]) stores the info taken from slot 1, then calls the parameterless
 * SetGridData, which picks the labels and a help tooltip by the info's type. The four single-value
 * types write the 01 labels, while eTypeUpgrade writes the 02 labels plus an optional plus/add
 * pair. Refresh checks the cached parent popup; once its step is Complete, SetUpgradeComplete
 * replaces the split display with the summed value.
 */
using Datas;
using DEFINE;
using Welmeza;
using ValtaNix;
using System.Collections.Generic;
using UnityEngine;

public class GridItem_PopUpHangar : InfinityGridItem
{
	/// <summary>
	/// BindControl binds one control per member. The 01 labels serve the single-value types; the
	/// 02, plus and add labels serve eTypeUpgrade.
	/// </summary>
	public enum Components
	{
		Label_KindInfo01 = 0,	
		Label_Contetns01,		
		Label_Plus01,			
		Label_KindInfo02,		
		Label_Contetns02,		
		Label_Add01,			
	}

	private Popup_UpgradeAircraft				parentDlg;
	private GridItem_PopUpHangarInfo			info = null;
	
	private Color32 _grayColor = new Color32(190, 190, 190, 255);

	public GridItem_PopUpHangarInfo Info
	{
		get { return info; }
	}

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		// The popup is looked up once and cached. If the lookup returns null, it is tried again on
		// the next call.
		if (parentDlg == null)
			parentDlg = UIFormManager.Instance.GetUIForm<Popup_UpgradeAircraft>("Popup_UpgradeAircraft", "UI Root");
	}

	// Infinity 가 새로운 아이템에 DATA 넣어준 후 호출하는 함수
	public override void Refresh()
	{
		base.Refresh();
		// A null parent skips this check, so the row keeps its split value-plus-add display.
		if (parentDlg && parentDlg.GetUpgradeStep() == Popup_UpgradeAircraft.UpgradeStep.Complete)
		{
			SetUpgradeComplete();
		}
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj); //무조건 호출

		// Slot 1 carries the row info. A wrong type leaves info null and the labels untouched.
		info = obj[1] as GridItem_PopUpHangarInfo;
		if (info == null)
		{
			return;
		}

		SetGridData();
	}

	/// <summary>
	/// Reads Info without a null check, so it needs a prior successful SetGridData(object[]).
	/// m_iItemIndex is 1-based for tooltips: item 1 takes tooltip 0, and with a list of 3 entries
	/// item 4 gets no tooltip because 3 &gt; 3 fails.
	/// </summary>
	public void SetGridData()
	{
		if (Info.m_eType == GridItem_PopUpHangarInfo.GridItem_PopUpHangarType.eTypeNoneAdd)
		{
			SetText(Components.Label_KindInfo01, Info.m_KindString);
			SetText(Components.Label_Contetns01, PublicUIMethod.GetUnitizedString(Info.m_iValue));
			// Ship types query the tooltip list with 1; the other types query it with 2.
			List<HelpTooltipInfoData> noneAddTooltips = HelpTooltipInfo.FindTooltip("Popup_Hangar", "Label_KindInfo01", 2);
			if (noneAddTooltips.Count > info.m_iItemIndex - 1)
			{
				SetTooltip(GetControl<UIWidget>(Components.Label_KindInfo01), noneAddTooltips[info.m_iItemIndex - 1].Title, noneAddTooltips[info.m_iItemIndex - 1].Desc);
			}
		}
		else if (Info.m_eType == GridItem_PopUpHangarInfo.GridItem_PopUpHangarType.eTypeNoneAddShip)
		{
			SetText(Components.Label_KindInfo01, Info.m_KindString);
			SetText(Components.Label_Contetns01, info.m_ValueString);
			List<HelpTooltipInfoData> noneAddShipTooltips = HelpTooltipInfo.FindTooltip("Popup_Hangar", "Label_KindInfo01", 1);
			if (noneAddShipTooltips.Count > info.m_iItemIndex - 1)
			{
				SetTooltip(GetControl<UIWidget>(Components.Label_KindInfo01), noneAddShipTooltips[info.m_iItemIndex - 1].Title, noneAddShipTooltips[info.m_iItemIndex - 1].Desc);
			}
		}
		else if (Info.m_eType == GridItem_PopUpHangarInfo.GridItem_PopUpHangarType.eTypeAdd)
		{
			SetText(Components.Label_KindInfo01, Info.m_KindString);
			string strValue = PublicUIMethod.GetUnitizedString(Info.m_iValue);
			// A positive add value shows the plain, non-unitized value with the addition appended
			// in colored markup, e.g. 100 and 20 give "100[A5E945](+20)[-]". A zero add value
			// keeps the unitized value alone.
			if (Info.m_iAddValue > 0)
			{
				strValue = string.Format("{0}[A5E945](+{1})[-]", Info.m_iValue.ToString(), Info.m_iAddValue);
			}
			SetText(Components.Label_Contetns01, strValue);
			List<HelpTooltipInfoData> addTooltips = HelpTooltipInfo.FindTooltip("Popup_Hangar", "Label_KindInfo01", 2);
			if (addTooltips.Count > info.m_iItemIndex - 1)
			{
				SetTooltip(GetControl<UIWidget>(Components.Label_KindInfo01), addTooltips[info.m_iItemIndex - 1].Title, addTooltips[info.m_iItemIndex - 1].Desc);
			}
		}
		else if (Info.m_eType == GridItem_PopUpHangarInfo.GridItem_PopUpHangarType.eTypeAddShip)
		{
			SetText(Components.Label_KindInfo01, Info.m_KindString);
			SetText(Components.Label_Contetns01, info.m_ValueString);
			List<HelpTooltipInfoData> addShipTooltips = HelpTooltipInfo.FindTooltip("Popup_Hangar", "Label_KindInfo01", 1);
			if (addShipTooltips.Count > info.m_iItemIndex - 1)
			{
				SetTooltip(GetControl<UIWidget>(Components.Label_KindInfo01), addShipTooltips[info.m_iItemIndex - 1].Title, addShipTooltips[info.m_iItemIndex - 1].Desc);
			}
		}
		else if (Info.m_eType == GridItem_PopUpHangarInfo.GridItem_PopUpHangarType.eTypeUpgrade)
		{
			SetText(Components.Label_KindInfo02, Info.m_KindString);
			SetText(Components.Label_Contetns02, PublicUIMethod.GetUnitizedString(Info.m_iValue));
			List<HelpTooltipInfoData> upgradeTooltips = HelpTooltipInfo.FindTooltip("Popup_Hangar", "Label_KindInfo01", 2);
			if (upgradeTooltips.Count > info.m_iItemIndex - 1)
			{
				SetTooltip(GetControl<UIWidget>(Components.Label_KindInfo02), upgradeTooltips[info.m_iItemIndex - 1].Title, upgradeTooltips[info.m_iItemIndex - 1].Desc);
			}

			// Both add labels are reset to hidden, then shown again only when m_iAddValue is zero
			// or more. A zero value still shows them; only a negative one keeps them hidden.
			SetActive(Components.Label_Plus01, false);
			SetActive(Components.Label_Add01, false);

			if (Info.m_iAddValue >= 0)
			{
				SetActive(Components.Label_Plus01, true);
				SetActive(Components.Label_Add01, true);
				
				SetText(Components.Label_Add01, PublicUIMethod.GetUnitizedString(Info.m_iAddValue));
			}
		}
	}

	public void SetUpgradeComplete()
	{
		// Example: value 120 and add 30 show the unitized 150, and the plus and add labels are
		// hidden.
		SetText(Components.Label_Contetns02, PublicUIMethod.GetUnitizedString(Info.m_iValue + Info.m_iAddValue));	
		SetActive(Components.Label_Add01, false);
		SetActive(Components.Label_Plus01, false);
	}
}
