using UnityEngine;

/// <summary>
/// Panel for a newly gained unit. SetInfo fills the rank line, name, description and up to eight
/// trait labels from the unit's data record.
/// </summary>
public class UI_GetFirstUnitTextAnim : UIForm
{
	/// <summary>
	/// Each member name must match a child GameObject name exactly, and its ordinal is the slot
	/// GetControl reads. Reordering members changes which slot each name uses.
	/// </summary>
	public enum Components
	{
		lb_UnitTier,//티어 & 병과
		lb_UnitName,//유닛이름
		lb_Desc,//유닛 정보.
		lb_spec1,
		lb_spec2,
		lb_spec3,
		lb_spec4,
		lb_spec5,
		lb_spec6,
		lb_spec7,
		lb_spec8,
		BGGradient_up,//위쪽 색상용배경
		BGGradient_dn,//아래 색상용배경
	}

	/// <summary>
	/// These numeric values are passed to FirstgetInfo.Find as the unit-type key, so they must stay
	/// fixed.
	/// </summary>
	public enum UnitType
	{
		None = 0,
		Ship = 1,
		Aircraft = 2,
		Army = 3,
		Carrier = 4,
	}
	
	#region ### 변수 선언부 ###
	private UnitType unitType = UnitType.None;
	#endregion

	#region ### BindUIControls, BindUIEvents 오버라이딩 함수 ###
	// UI에 있는 controls(UI 리소스)를 Binding 하기
	// GetControl()를 한 번만 접근하게 해주기 위해서 사용 GetControl의 경우 FindChildRecursive에를 이용해서 deep-search로 집어내다보니 엄청난 비용을 소비함.
	//!!! 가급적 아래와 같과 같은 형식을 지키고 BindControl한 순서대로만 GetControl을 통해서 얻도록 한다 !!!
	//1. enum Components 를 만든다.
	//2. 객체 이름(*주의 : prefab할 경우, 서브에셋 이름이 아니라 게임오브젝트의 이름이다.)을 짓는다
	//3. base.BindUIControls(); 하여 기반 클래스의 함수 호출하기
	//4. BindControl<Components>();을 호출하여 바인딩 하기
	public override void BindUIControls()
	{
		// 기반 클래스의 함수를 오버라이딩 했을 경우;
		// 기반 클래스의 함수를 먼저 호출해 준다
		base.BindUIControls();

		// enum Components 를 key값으로 가지고 있는 객체들이 _components(Dictionary)에 바인딩 된다
		BindControl<Components>();	
	}
	#endregion

	public override void BindUIEvents()
	{
		base.BindUIEvents();

	}
	#region ### Init, Open, Close 오버라이딩 함수 ###
	public override void Init()
	{
		base.Init();
	}
	#endregion

	/// <summary>
	/// 배경 색상
	/// </summary>
	/// <param name="color">Color.</param>
	public void SetBgColor(Color color)
	{
		UISprite sprite_bgColor = GetControl<UISprite>(Components.BGGradient_up);
		UISprite sprite_bgColor2 = GetControl<UISprite>(Components.BGGradient_dn);
		// Both sprites must be bound; if either is missing, neither is recolored.
		if(sprite_bgColor!=null && sprite_bgColor2!=null)
		{
			sprite_bgColor.color = color;
			sprite_bgColor2.color = color;
		}
	}

	/// <summary>
	/// Dispatches on the runtime type. Null or any other type leaves every label unchanged. Each
	/// branch casts to the concrete type so the private overload runs, not this one again.
	/// </summary>
	internal void SetInfo(object info)
	{
		if (info is Datas.AircraftInfoData)
			SetInfo(info as Datas.AircraftInfoData);
		else if (info is Datas.ArmyInfoData)
			SetInfo(info as Datas.ArmyInfoData);
		else if (info is Datas.CarrierInfoData)
			SetInfo(info as Datas.CarrierInfoData);
		else if (info is Datas.ShipInfoData)
			SetInfo(info as Datas.ShipInfoData);
		else
		{
		}
	}
	/// <summary>
	/// Aircraft shows Grade text in the tier label, not the tier-and-class line used by Army and
	/// Ship.
	/// </summary>
	private void SetInfo(Datas.AircraftInfoData data)
	{
		// Set before the trait lookup below, which uses it as its key.
		unitType = UnitType.Aircraft;
		{
			//유닛 등급,
			SetText(Components.lb_UnitTier, Grade(data.Grade));
			//유닛 이름.
			SetText(Components.lb_UnitName, GetText(data.Name));

		}
		//유닛 설명.
		SetText(Components.lb_Desc, GetText(data.Instruction));

		//유닛 특성들..
		Datas.FirstgetInfoData fdata = Datas.FirstgetInfo.Find((int)unitType, data.Kind);
		// Without a trait record the spec labels keep whatever text they had before. GetDesc(0) to
		// GetDesc(7) fill spec1 to spec8 in order.
		if (fdata != null)
		{
			SetText(Components.lb_spec1, GetText(fdata.GetDesc(0)));
			SetText(Components.lb_spec2, GetText(fdata.GetDesc(1)));
			SetText(Components.lb_spec3, GetText(fdata.GetDesc(2)));
			SetText(Components.lb_spec4, GetText(fdata.GetDesc(3)));
			SetText(Components.lb_spec5, GetText(fdata.GetDesc(4)));
			SetText(Components.lb_spec6, GetText(fdata.GetDesc(5)));
			SetText(Components.lb_spec7, GetText(fdata.GetDesc(6)));
			SetText(Components.lb_spec8, GetText(fdata.GetDesc(7)));
		}
	}

	void SetInfo(Datas.ArmyInfoData data)
	{
		unitType = UnitType.Army;
		
		{//유닛 티어 & 유닛 병과. , 
			// The cast selects the army overload of GetTierString.
			SetText(Components.lb_UnitTier, GetTierString(data.Kind, (DEFINE.GameDefine.eUNIT_CLASS_TYPE)data.ArmyClass));
			SetText(Components.lb_UnitName, GetText(data.Name));

		}
		//유닛 설명.
		SetText(Components.lb_Desc, GetText(data.Instruction));

		//유닛 특성들..
		Datas.FirstgetInfoData fdata = Datas.FirstgetInfo.Find((int)unitType, data.Kind);
		if (fdata != null)
		{
			SetText(Components.lb_spec1, GetText(fdata.GetDesc(0)));
			SetText(Components.lb_spec2, GetText(fdata.GetDesc(1)));
			SetText(Components.lb_spec3, GetText(fdata.GetDesc(2)));
			SetText(Components.lb_spec4, GetText(fdata.GetDesc(3)));
			SetText(Components.lb_spec5, GetText(fdata.GetDesc(4)));
			SetText(Components.lb_spec6, GetText(fdata.GetDesc(5)));
			SetText(Components.lb_spec7, GetText(fdata.GetDesc(6)));
			SetText(Components.lb_spec8, GetText(fdata.GetDesc(7)));
		}
	}

	void SetInfo(Datas.CarrierInfoData data)
	{
		unitType = UnitType.Carrier;
		
		{//유닛 티어 & 유닛 병과. , 
			// Like Aircraft, Carrier shows a grade instead of tier and class.
			SetText(Components.lb_UnitTier, Grade(data.Grade));
			SetText(Components.lb_UnitName, GetText(data.Name));
		}
		//유닛 설명.
		SetText(Components.lb_Desc, GetText(data.Instruction));

		//유닛 특성들..
		Datas.FirstgetInfoData fdata = Datas.FirstgetInfo.Find((int)unitType, data.Kind);
		if (fdata != null)
		{
			SetText(Components.lb_spec1, GetText(fdata.GetDesc(0)));
			SetText(Components.lb_spec2, GetText(fdata.GetDesc(1)));
			SetText(Components.lb_spec3, GetText(fdata.GetDesc(2)));
			SetText(Components.lb_spec4, GetText(fdata.GetDesc(3)));
			SetText(Components.lb_spec5, GetText(fdata.GetDesc(4)));
			SetText(Components.lb_spec6, GetText(fdata.GetDesc(5)));
			SetText(Components.lb_spec7, GetText(fdata.GetDesc(6)));
			SetText(Components.lb_spec8, GetText(fdata.GetDesc(7)));
		}
	}

	void SetInfo(Datas.ShipInfoData data)
	{
		unitType = UnitType.Ship;
		
		{//유닛 티어 & 유닛 병과. , 
			// The cast selects the ship overload, which turns the class back into an int for
			// ShipClass.
			SetText(Components.lb_UnitTier, GetTierString(data.Kind, (DEFINE.GameDefine.eSHIP_CLASS_TYPE)data.UnitClass));
			SetText(Components.lb_UnitName, GetText(data.Name));

		}
		//유닛 설명.
		SetText(Components.lb_Desc, GetText(data.Instruction));

		//유닛 특성들..
		Datas.FirstgetInfoData fdata = Datas.FirstgetInfo.Find((int)unitType, data.Kind);
		if (fdata != null)
		{
			SetText(Components.lb_spec1, GetText(fdata.GetDesc(0)));
			SetText(Components.lb_spec2, GetText(fdata.GetDesc(1)));
			SetText(Components.lb_spec3, GetText(fdata.GetDesc(2)));
			SetText(Components.lb_spec4, GetText(fdata.GetDesc(3)));
			SetText(Components.lb_spec5, GetText(fdata.GetDesc(4)));
			SetText(Components.lb_spec6, GetText(fdata.GetDesc(5)));
			SetText(Components.lb_spec7, GetText(fdata.GetDesc(6)));
			SetText(Components.lb_spec8, GetText(fdata.GetDesc(7)));
		}
	}

	#region text key 형변환

	
	string GetText(string str)
	{
		return PublicUIMethod.GetText(str);
	}
	
	string GetTextFormat(string str, object arg)
	{
		return PublicUIMethod.GetTextFormat(str, arg);
	}
	
	string GetTextFormat(string str, params object[] args)
	{
		return PublicUIMethod.GetTextFormat(str, args);
	}
	
	string Tier(int tier)
	{
		return PublicUIMethod.GetTierString(tier);
	}
	string ShipClass(int c)
	{
		return PublicUIMethod.GetShipTypeString_Common(c);
	}
	
	string Grade(int grade)
	{
		return PublicUIMethod.GetAircraftGrade(grade);
	}
	
	string ArmyClass(DEFINE.GameDefine.eUNIT_CLASS_TYPE type)
	{
		return PublicUIMethod.GetArmyTypeString(type);
	}
	#endregion
	/// <summary>
	///  Divison & 티어 TIER_CLASS text
	/// </summary>
	/// <param name="tier"></param>
	/// <param name="type"></param>
	/// <returns></returns>
	string GetTierString(int tier, DEFINE.GameDefine.eUNIT_CLASS_TYPE type)
	{
		// Both overloads fill the same format key with two arguments: the tier text first, then
		// the class text.
		return GetTextFormat("UI_FIRSTGET_TIER_CLASS", Tier(tier), ArmyClass(type));
	}
	string GetTierString(int tier, DEFINE.GameDefine.eSHIP_CLASS_TYPE type)
	{
		return GetTextFormat("UI_FIRSTGET_TIER_CLASS", Tier(tier), ShipClass((int)type));
	}
}
