/*
 * A popup that lets the player choose whether an attack organization departs from the home base or
 * from the carrier. SetOrganization stores the callback and the data, then works out ship, air and
 * ground counts and the target distance for each side and fills the labels. Each From button
 * invokes the handler with its side and the stored data, then closes the popup. The close and
 * background controls share onClick_Escape.
 */
using System.Collections.Generic;

using UnityEngine;

using eDEPARTURE_SIDE = DEFINE.GameDefine.eDEPARTURE_SIDE;

public class AttackOrganizationPopupDlg : UIForm
{
	/// <summary>
	/// Receives the chosen departure side together with the data given to SetOrganization.
	/// </summary>
	public delegate void OrganPopupHandler(eDEPARTURE_SIDE side, AttackOrganizationData data);
	/// <summary>
	/// SetOrganization assigns this with '=', replacing any earlier subscribers.
	/// </summary>
	public event OrganPopupHandler OnOrganPopupClick;
	AttackOrganizationData data;


	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(	Components.Button_x, onClick_Escape);
		BindEvent<UIButton>(	Components.Back_Collider, onClick_Escape);
		BindEvent<UIButton>(	Components.Btn_From01, OnClick_Territory);
		BindEvent<UIButton>(	Components.Btn_From02, OnClick_Carrier);
	}

	void OnClick_Territory()
	{
		// Without a handler the click does nothing and the popup stays open.
		if(OnOrganPopupClick!=null)
		{
			OnOrganPopupClick(eDEPARTURE_SIDE.TERRITORY, data);
			Close();
		}
	}

	void OnClick_Carrier()
	{
		if(OnOrganPopupClick!=null)
		{
			OnOrganPopupClick(eDEPARTURE_SIDE.CARRIER, data);
			Close();
		}
	}


	public void SetOrganization(OrganPopupHandler call, AttackOrganizationData data)
	{
		OnOrganPopupClick = call;
		this.data = data;

		short PosX = data.x;
		short PosY = data.y;
		// Looked up by AttackMode; it supplies the ShipMax, AirMax and GroundMax caps and is
		// passed to the ship and squadron list queries.
		Datas.OrganizationInfoData _organizationInfoData = Datas.OrganizationInfo.Find(data.AttackMode);

		//기지
		int TerritoryShipCount = NrTSingleton<User>.Instance.GetOrganShipList(eDEPARTURE_SIDE.TERRITORY,	_organizationInfoData).Count;
		int TerritoryAirCount = NrTSingleton<User>.Instance.GetOrganSquadronList(eDEPARTURE_SIDE.TERRITORY,	_organizationInfoData).Count;
		int TerritoryArmyCount = 0;
		// Ground count is the sum of the pair values, e.g. pairs with values 3 and 5 give 8.
		List<KeyValuePair<int, int>> listTerritoryArmy = NrTSingleton<User>.Instance.GetOrganArmyList(eDEPARTURE_SIDE.TERRITORY);
		for(int i=0; i<listTerritoryArmy.Count; ++i)
			TerritoryArmyCount+=listTerritoryArmy[i].Value;

		float TerritoryDistance = NrTSingleton<Territory>.Instance.GetTargetDistanceFromHomeBase(PosX, PosY);
		//캐리어
		int CarrierShipCount = NrTSingleton<User>.Instance.GetOrganShipList(eDEPARTURE_SIDE.CARRIER,		_organizationInfoData).Count;
		int CarrierAirCount = NrTSingleton<User>.Instance.GetOrganSquadronList(eDEPARTURE_SIDE.CARRIER,	_organizationInfoData).Count;
		int CarrierArmyCount = 0;
		List<KeyValuePair<int, int>> listCarrierArmy = NrTSingleton<User>.Instance.GetOrganArmyList(eDEPARTURE_SIDE.CARRIER);
		for(int i=0; i<listCarrierArmy.Count; ++i)
			CarrierArmyCount+=listCarrierArmy[i].Value;

		float CarrierDistance = NrTSingleton<Territory>.Instance.GetTargetDistanceFromCarrier(PosX, PosY);


		// A cap of zero or less shows "-" on both sides instead of the counts.
		if( _organizationInfoData.ShipMax>0) {
			SetText(Components.Label_Ship01,	TerritoryShipCount);
			SetText(Components.Label_Ship02,	CarrierShipCount);
		} else {
			SetText(Components.Label_Ship01,	"-");
			SetText(Components.Label_Ship02,	"-");
		}
		
		if( _organizationInfoData.AirMax>0) {
			SetText(Components.Label_Air01,	TerritoryAirCount);
			SetText(Components.Label_Air02,	CarrierAirCount);
		} else {
			SetText(Components.Label_Air01,	"-");
			SetText(Components.Label_Air02,	"-");
		}
		
		if( _organizationInfoData.GroundMax>0) {
			SetText(Components.Label_Army01,	TerritoryArmyCount);
			SetText(Components.Label_Army02,	CarrierArmyCount);
		} else {
			SetText(Components.Label_Army01,	"-");
			SetText(Components.Label_Army02,	"-");
		}
	
		
		// The tier is used as a 1-based index into carrierMaterials, so tier 1 selects element 0.
		int CarrierTier = NrTSingleton<Territory>.Instance.GetCarrierTier(NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID).m_iCarrierKind);
		Material mt = SAssetUnitTexture.Load().carrierMaterials[CarrierTier-1];
		GetControl<UITexture>(Components.Texture_Unit).material = mt;
		SetText(Components.Label_Title,			ValtaNix.NTextManager.Instance.GetText("UI_SELECT_DEPARTURE_PLACE_TITLE"));
		SetText(Components.Label_Headquarter,	ValtaNix.NTextManager.Instance.GetText("UI_LAUNCH_BASE"));
		SetText(Components.Label_Carrier,		ValtaNix.NTextManager.Instance.GetText("UI_LAUNCH_CARRIER"));

		// Distances are truncated to int before formatting, e.g. 12.8 becomes 12.
		SetText(Components.Label_Distance01,	string.Format( ValtaNix.NTextManager.Instance.GetText("UI_SELECT_DEPARTURE_PLACE_DISTANCE"), (int)TerritoryDistance));
		SetText(Components.Label_Distance02,	string.Format( ValtaNix.NTextManager.Instance.GetText("UI_SELECT_DEPARTURE_PLACE_DISTANCE"), (int)CarrierDistance));

		SetText(Components.Label_From01,		ValtaNix.NTextManager.Instance.GetText("UI_SELECT_DEPARTURE_PLACE_HQ"));
		SetText(Components.Label_From02,		ValtaNix.NTextManager.Instance.GetText("UI_SELECT_DEPARTURE_PLACE_CARRIER"));
	}

	/// <summary>
	/// Its members are the keys passed to BindControl, BindEvent, GetControl and SetText; entries
	/// ending in 01 are the home base side and entries ending in 02 are the carrier side.
	/// </summary>
	enum Components
	{
		Label_Title,
		Button_x,
		Back_Collider,

		Btn_From01,
		Label_Headquarter,
		Label_Ship01,
		Label_Air01,
		Label_Army01,
		Label_Distance01,
		Label_From01,

		Btn_From02,
		Label_Carrier,
		Label_Ship02,
		Label_Air02,
		Label_Army02,
		Label_Distance02,
		Label_From02,
		Texture_Unit,
	}

}
