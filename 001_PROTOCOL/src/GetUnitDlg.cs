/*
 * Shows a panel announcing a newly obtained unit. SetInfo takes an aircraft, army, carrier or ship
 * data object and fills that unit's content block: its labels, the unit texture and an Animator
 * integer that selects the presentation. The unitType it records then decides which of the four
 * content blocks stays active, and the confirm button closes the form. A close callback can be
 * attached through SetCloseEvent and is dropped once closing ends. AlreadyAcquire is a separate
 * static check of the user's holdings for one unit kind.
 */
using System;
using System.Linq;
using UnityEngine;
using Datas;
using ValtaNix;

public class GetUnitDlg : UIForm 
{
	/// <summary>
	/// Written by each typed SetInfo overload and read afterwards by SetInfo(object) to pick the
	/// visible content block.
	/// </summary>
	UnitType unitType;
	UITexture textureUnit;
	Animator animator;

	public enum Components
	{
		Anchor_Center,
		Label_New,
		Label_NewText,
		Texture_Unit,
		Contents_Carrier,
		Label_Name_Carrier,
		Label_Grade_Carrier,
		Label_Detail_Carrier,
		Contents_Ship,
		Label_Name_Ship,
		Label_Tier_Ship,
		Label_Type_Ship,
		Label_Detail_Ship,
		Contents_Aircraft,
		Label_Name_Aircraft,
		Label_Grade_Aircraft,
		Label_Detail_Aircraft,
		Contents_Tank,
		Label_Name_Tank,
		Label_Tier_Tank,
		Label_Detail_Tank,
		Button_GetReward,
		Label_GetReward,
		Back_Collider,
	}

	/// <summary>
	/// Missile has no SetInfo overload and no content block here; only AlreadyAcquire uses it.
	/// </summary>
	public enum UnitType
    {
        Aircraft = 0,
        Army = 1,
        Carrier = 2,
        Missile = 3,
        Ship = 4

    }

    public GetUnitDlg()
    {

    }


    public override void Init()
	{
		base.Init ();

		textureUnit = GetControl<UITexture>(Components.Texture_Unit);
		animator = GetControl<Animator>(Components.Anchor_Center);
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		
		BindEvent<UIButton>(Components.Button_GetReward, OnButton_GetReward);
		BindEvent<UIButton>(Components.Back_Collider, OnBack_Collider);
	}

    /// <summary>
    /// Dispatches on the runtime type of info. If info matches none of the four data types,
    /// unitType keeps its previous value (Aircraft on a fresh instance), and that block is shown
    /// with whatever text it already had.
    /// </summary>
    internal void SetInfo(object info)
	{
		if(info is AircraftInfoData)
		{
			SetInfo(info as AircraftInfoData);
		}
		else if(info is ArmyInfoData)
		{
			SetInfo(info as ArmyInfoData);
		}
		else if(info is CarrierInfoData)
		{
			SetInfo(info as CarrierInfoData);
		}
		else if(info is ShipInfoData)
		{
			SetInfo(info as ShipInfoData);
		}

		// At most one of the four blocks is active after this, since unitType holds a single
		// value; Missile would leave all four hidden.
		SetActive(Components.Contents_Aircraft, unitType == UnitType.Aircraft);
		SetActive(Components.Contents_Tank, unitType == UnitType.Army);
		SetActive(Components.Contents_Carrier, unitType == UnitType.Carrier);
		SetActive(Components.Contents_Ship, unitType == UnitType.Ship);

		SetText(Components.Label_GetReward, GetText("UI_COMMON_CONFIRM_CHECK"));

		SetText(Components.Label_New, GetText("UI_NEW_UNIT"));
    }

	void SetInfo(AircraftInfoData data)
	{
		unitType = UnitType.Aircraft;

		textureUnit.material = AircraftInfo.GetTextureMaterial(data.Kind);
		SetText(Components.Label_Name_Aircraft, GetText(data.Name));
		SetText(Components.Label_Grade_Aircraft, PublicUIMethod.GetSquadronGradeStringKey(data.Grade));
		SetTextColor(Components.Label_Grade_Aircraft, PublicUIMethod.GetColor(data.GradeColor));
		SetText(Components.Label_Detail_Aircraft, GetText(data.Distinct));

		// The Animator State numbers (Carrier 0, Ship 1, Aircraft 2, Army 3) do not match the
		// UnitType values, so they cannot be got by casting unitType.
		animator.SetInteger("State", 2);
		SetText(Components.Label_NewText, Util.ToNormal(
			string.Format(GetText("UI_NEW_UNIT_GET"), GetText("UI_REVIEWINGSTAND_AIRCRAFT_TITLE"))));
	}

	void SetInfo(ArmyInfoData data)
	{
		unitType = UnitType.Army;

		textureUnit.material = Datas.ArmyInfo.GetTextureMaterial(data.Kind);
		SetText(Components.Label_Name_Tank, GetText(data.Name));
		SetText(Components.Label_Tier_Tank, PublicUIMethod.GetTierString(data.Kind));
		SetText(Components.Label_Detail_Tank, GetText(data.Distinct));

		animator.SetInteger("State", 3);
		SetText(Components.Label_NewText, Util.ToNormal(
			string.Format(GetText("UI_NEW_UNIT_GET"), GetText("UI_REVIEWINGSTAND_ARMY"))));
    }

	void SetInfo(CarrierInfoData data)
	{
		unitType = UnitType.Carrier;

        textureUnit.material = PublicUIMethod.GetCarrierMaterialPath(data);
        SetText(Components.Label_Name_Carrier, GetText(data.Name));
		SetText(Components.Label_Grade_Carrier, PublicUIMethod.GetSquadronGradeStringKey(data.Grade));
		SetText(Components.Label_Detail_Carrier, GetText(data.Distinct));

		animator.SetInteger("State", 0);
		SetText(Components.Label_NewText, Util.ToNormal(
			string.Format(GetText("UI_NEW_UNIT_GET"), GetText("UI_REVIEWINGSTAND_CARRIER"))));
	}

	void SetInfo(ShipInfoData data)
	{
		unitType = UnitType.Ship;

		textureUnit.material = ShipInfo.GetTextureMaterial(data.Kind);
		SetText(Components.Label_Name_Ship, GetText(data.Name));
		SetText(Components.Label_Tier_Ship, PublicUIMethod.GetTierString(data.Kind));
		SetText(Components.Label_Detail_Ship, GetText(data.Distinct));
		SetText(Components.Label_Type_Ship, PublicUIMethod.GetShipTypeString_Common(data.UnitClass));

		animator.SetInteger("State", 1);
		SetText(Components.Label_NewText, Util.ToNormal(
			string.Format(GetText("UI_NEW_UNIT_GET"), GetText("UI_REVIEWINGSTAND_SHIP"))));
	}

	/// <summary>
	/// Every key, including the Name and Distinct fields of the data objects, is resolved through
	/// the NTextManager singleton.
	/// </summary>
	string GetText(string str)
	{
		return NTextManager.Instance.GetText(str);
	}

	#region button event

	void OnButton_GetReward()
	{
		Close();
	}

	void OnBack_Collider()
	{
	}

	#endregion

	#region static method
	/// <summary>
	/// Stores the callback in the base form's _closeFunc field.
	/// </summary>
	public void SetCloseEvent(UIForm.CloseFunc func)
	{
		_closeFunc = func;
	}

	public override void Close_End()
	{
		base.Close_End();
		// Cleared after the base close has run, so a callback set for one showing does not stay
		// attached for a later one.
		_closeFunc = null;
	}

	/// <summary>
	/// Returns false whenever the User or Territory singleton is missing, even for types that read
	/// only one of them. It also returns false for any UnitType the switch does not list.
	/// </summary>
	internal static bool AlreadyAcquire(UnitType unitType, int kind)
	{
        var UserInfo = NrTSingleton<User>.Instance;
        if (null == UserInfo)
        {
            return false;
        }

        var territory = NrTSingleton<Territory>.Instance;
		if (null == territory)
		{
			return false;
		}

        switch (unitType)
		{
            case UnitType.Aircraft:
                // Aircraft and Ship need more than one matching entry to count as acquired, while
                // Army, Carrier and Missile need at least one. For example, a single squadron of
                // the kind yields false here.
                return UserInfo.m_DicSquadron.Where(p => p.Value.m_iAircraftKind == kind).Count() > 1; // 1개만 있는 셈이지...
            case UnitType.Army:
                return territory.GetUnitCount(kind) > 0;
            case UnitType.Carrier:
                return UserInfo.GetCarrierList().Where(p => p.Value.m_iCarrierKind == kind).Count() > 0;
            case UnitType.Missile:
                return territory.GetMissileCount(kind) > 0;
            case UnitType.Ship:
                return UserInfo._dicShipInfo.Where(p => p.Value.ShipKind == kind).Count() > 1;

		}

		return false;
	}
	#endregion
}
