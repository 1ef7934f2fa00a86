/*
 * Confirmation popup shown before selling a ship, army units or missiles, listing the food, iron,
 * oil and silver that come back. One of the three Calc methods is called first. It stores the
 * kind, count and type in fields, computes the refund from the unit's build costs and a level
 * value of a territory building, and fills the labels through SetContent. OnClick_Yes then checks
 * the refund against resource capacity, sends the sell request that matches _sellType and closes
 * the popup.
 */
using DEFINE;
using Datas;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using UnityEngine;

/// <summary>
/// 배, 용병 팔때 보여줌.
/// 팔면 나오는 자원 창
/// </summary>
public class SellFix_Popup : UIForm
{
	public enum Components
	{
		Back_Collider,
		Button_Close,
		Label_Question,
		Label_Itme_Value_01,
		Label_Itme_Value_02,
		Label_Itme_Value_03,
		Label_Itme_Value_04,
		Button_Yes,
		Button_No,
	}

	/// <summary>
	/// Picks which request OnClick_Yes sends; whichever Calc method ran last sets it.
	/// </summary>
	private GameDefine.eCOMMON_UNIT_TYPE _sellType;

	/// <summary>
	/// The four refund fields are assigned only when the building info is found. Otherwise they
	/// keep what they held before, which is 0 on a fresh popup. The labels and the capacity check
	/// both read them.
	/// </summary>
	private long _reFundFoodValue;

	private long _reFundIronValue;

	private long _reFundOilValue;

	private long _reFundSilverValue;

	/// <summary>
	/// Holds a ship, army or missile kind, depending on _sellType.
	/// </summary>
	private int _kind;

	/// <summary>
	/// Unit count for army and missile sales; the ship path does not set it.
	/// </summary>
	private int _curItemCount;

	/// <summary>
	/// Read only by the ship sell request.
	/// </summary>
	private long _shipID;

	/// <summary>
	/// Supplies posIndex for the ship sell request, and only the ship Calc method sets it.
	/// </summary>
	private TerritoryBuildingController _buildingController;

	private string question = string.Empty;

	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
		base.BindEvent<UIButton>(Components.Button_Close, OnClick_Close);
		base.BindEvent<UIButton>(Components.Button_Yes, OnClick_Yes);
		base.BindEvent<UIButton>(Components.Button_No, OnClick_No);
	}

	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();
	}

	/// <summary>
	/// 배 
	/// </summary>
	/// <param name="shipID"></param>
	/// <param name="shipKind"></param>
	/// <param name="sellType"></param>
	/// <param name="buildingController"></param>
	public void CalcAddResourceShipSell(long shipID, int shipKind, GameDefine.eCOMMON_UNIT_TYPE sellType, TerritoryBuildingController buildingController)
	{
		this._shipID = shipID;
		this._kind = shipKind;
		this._sellType = sellType;
		this._buildingController = buildingController;
		string name = string.Empty;
		ShipInfoData shipInfoData = ShipInfo.Find(shipKind);
		name = NTextManager.Instance.GetText(shipInfoData.Name);
		long buildFood = shipInfoData.BuildFood;
		long buildIron = shipInfoData.BuildIron;
		long buildOil = shipInfoData.BuildOil;
		long buildSilver = shipInfoData.BuildSilver;
		// The level of building 7 decides the refund percent. With no build info or no level data,
		// the refund fields are left unchanged.
		BUILD_INFO buildInfo = NrTSingleton<Territory>.Instance.GetBuildInfo(7);
		if (buildInfo != null && BuildingInfo.Find(7, buildInfo.i32Level) != null)
		{
			int refundPercent = 30;
			// Adds Value1, read as parts per 10000, to a 30 percent base. For example, Value1 2000
			// gives 30 + 0.2 * 100 = 50, and the sum is truncated to an int.
			refundPercent = (int)(refundPercent + BuildingInfo.Find(7, buildInfo.i32Level).Value1 / 10000f * 100f);
			// Each cost is scaled by the percent and truncated, so 1000 food at 50 percent refunds
			// 500.
			this._reFundFoodValue = (long)(buildFood * (float)refundPercent / 100f);
			this._reFundIronValue = (long)(buildIron * (float)refundPercent / 100f);
			this._reFundOilValue = (long)(buildOil * (float)refundPercent / 100f);
			this._reFundSilverValue = (long)(buildSilver * (float)refundPercent / 100f);
		}
		// The localized sell message is formatted with the unit's localized name as argument 0.
		this.question = string.Format(NTextManager.Instance.GetText("UI_ARMY_POPUP_MESSAGE_SELL"), name);
		this.SetContent(this.question, this._reFundFoodValue, this._reFundIronValue, this._reFundOilValue, this._reFundSilverValue);
	}

	/// <summary>
	/// 용병
	/// </summary>
	/// <param name="armyKind"></param>
	/// <param name="curItemCount"></param>
	/// <param name="sellType"></param>
	public void CalcAddResourceArmySell(int armyKind, int curItemCount, GameDefine.eCOMMON_UNIT_TYPE sellType)
	{
		this._kind = armyKind;
		this._curItemCount = curItemCount;
		this._sellType = sellType;
		string name = string.Empty;
		ArmyInfoData armyInfoData = Datas.ArmyInfo.Find(armyKind);
		name = NTextManager.Instance.GetText(armyInfoData.Name);
		long buildFood = armyInfoData.BuildFood;
		long buildIron = armyInfoData.BuildIron;
		long buildOil = armyInfoData.BuildOil;
		long buildSilver = armyInfoData.BuildSilver;
		// Uses building 6 and its Value3, read per 10000, with no base percent, and multiplies by
		// the unit count.
		BUILD_INFO buildInfo = NrTSingleton<Territory>.Instance.GetBuildInfo(6);
		if (buildInfo != null && BuildingInfo.Find(6, buildInfo.i32Level) != null)
		{
			float value = BuildingInfo.Find(6, buildInfo.i32Level).Value3;
			// Computed as count * cost * Value3 / 10000. For example, 10 units costing 200 food
			// with Value3 2500 give 10 * 200 * 2500 / 10000 = 500.
			this._reFundFoodValue = (long)(this._curItemCount * buildFood * value / 10000f);
			this._reFundIronValue = (long)(this._curItemCount * buildIron * value / 10000f);
			this._reFundOilValue = (long)(this._curItemCount * buildOil * value / 10000f);
			this._reFundSilverValue = (long)(this._curItemCount * buildSilver * value / 10000f);
		}
		this.question = string.Format(NTextManager.Instance.GetText("UI_ARMY_POPUP_MESSAGE_SELL"), name);
		this.SetContent(this.question, this._reFundFoodValue, this._reFundIronValue, this._reFundOilValue, this._reFundSilverValue);
	}

	public void CalcAddResourceMissileSell(int missileKind, int curItemCount, GameDefine.eCOMMON_UNIT_TYPE sellType)
	{
		this._kind = missileKind;
		this._curItemCount = curItemCount;
		this._sellType = sellType;
		string name = string.Empty;
		MissileInfoData missileInfoData = MissileInfo.Find(missileKind);
		name = NTextManager.Instance.GetText(missileInfoData.Name);
		long buildFood = missileInfoData.BuildFood;
		long buildIron = missileInfoData.BuildIron;
		long buildOil = missileInfoData.BuildOil;
		long buildSilver = missileInfoData.BuildSilver;
		// Same formula as the army path but from building 24. The count is widened to long before
		// multiplying, and the product is converted to float.
		BUILD_INFO buildInfo = NrTSingleton<Territory>.Instance.GetBuildInfo(24);
		if (buildInfo != null && BuildingInfo.Find(24, buildInfo.i32Level) != null)
		{
			float value = BuildingInfo.Find(24, buildInfo.i32Level).Value3;
			this._reFundFoodValue = (long)((float)((long)this._curItemCount * buildFood) * value / 10000f);
			this._reFundIronValue = (long)((float)((long)this._curItemCount * buildIron) * value / 10000f);
			this._reFundOilValue = (long)((float)((long)this._curItemCount * buildOil) * value / 10000f);
			this._reFundSilverValue = (long)((float)((long)this._curItemCount * buildSilver) * value / 10000f);
		}
		// Missiles use their own message key; the army and ship paths share one.
		this.question = string.Format(NTextManager.Instance.GetText("UI_MISSILE_POPUP_MESSAGE_SELL"), name);
		this.SetContent(this.question, this._reFundFoodValue, this._reFundIronValue, this._reFundOilValue, this._reFundSilverValue);
	}

	/// <summary>
	/// Writes the question and then the four amounts in food, iron, oil, silver label order, each
	/// formatted by GetUnitizedString.
	/// </summary>
	private void SetContent(string content, long foodValue, long ironValue, long oilValue, long silverValue)
	{
		this.SetText(Components.Label_Question, content);
		this.SetText(Components.Label_Itme_Value_01, PublicUIMethod.GetUnitizedString(foodValue));
		this.SetText(Components.Label_Itme_Value_02, PublicUIMethod.GetUnitizedString(ironValue));
		this.SetText(Components.Label_Itme_Value_03, PublicUIMethod.GetUnitizedString(oilValue));
		this.SetText(Components.Label_Itme_Value_04, PublicUIMethod.GetUnitizedString(silverValue));
	}

	private void OnClick_EmptySpace()
	{
		this.Close();
	}

	private void OnClick_Close()
	{
		this.Close();
	}

	private void OnClick_Yes()
	{
		// If the refund would exceed resource capacity, the limit message is shown and no request
		// is sent.
		if (NrTSingleton<Territory>.Instance.IsOverResouce(this._reFundFoodValue, this._reFundIronValue, this._reFundOilValue, this._reFundSilverValue))
		{
			MessageBoxDlg.Open_ResourceCapacityLimit();
		}
		else
		{
			// A _sellType outside these three cases sends nothing.
			switch (this._sellType)
			{
			case GameDefine.eCOMMON_UNIT_TYPE.SHIP:
				// The ship request needs the building controller set by CalcAddResourceShipSell;
				// posIndex is narrowed to short.
				Ship.SellShip(this._shipID, this._kind, (short)this._buildingController.BuildingData.posIndex);
				break;
			case GameDefine.eCOMMON_UNIT_TYPE.ARMY:
				NrTSingleton<User>.Instance.SendGS_UNIT_DELETE_REQ(this._kind, this._curItemCount);
				break;
			case GameDefine.eCOMMON_UNIT_TYPE.MISSILE:
				NrTSingleton<User>.Instance.SendGS_MISSILE_DELETE_REQ(this._kind, this._curItemCount);
				break;
			}
		}
		// Runs in every branch, including after the capacity warning.
		this.Close();
	}

	private void OnClick_No()
	{
		this.Close();
	}
}
