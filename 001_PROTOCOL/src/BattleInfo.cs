/*
 * Holds the display data for one battle entry (an aircraft, ship, unit or missile) and writes it
 * onto any IBattleInfoUI. Callers fill the public fields first and then call SetUI. SetUI picks
 * one of four setters by itemType. Each setter shows only its own panel out of the four item
 * panels, fills that panel's labels, slider and sprite, and then decides whether the Destroyed
 * overlay is shown and with which text. The fields are only read here, so the same instance can be
 * drawn onto several UIs.
 */
using UnityEngine;
using ValtaNix;

public class BattleInfo
{
	/// <summary>
	/// Keys that IBattleInfoUI uses to look up and toggle controls. The first four name the
	/// per-type panels, and Destroyed with Label_Destroyed form the overlay that every setter
	/// resolves.
	/// </summary>
	public enum Components
	{
		// Item
		Aircraft = 0,
		Ship,
		Unit,
		Missile,

		Destroyed,

		// Aircraft
		Label_Aircraft_Grade,
		Label_Aircraft_Name,
		Slider_Aircraft_Durability,
		Label_Aircraft_Durability,
		Label_Aircraft_Count,

		// Ship
		Label_Ship_Tier,
		Label_Ship_Name,
		Slider_Ship_Durability,
		Label_Ship_Durability,
		Sprite_Icon_Ship,

		// Unit
		Label_Unit_Tier,
		Label_Unit_Name,
		Label_Unit_Count,
		Sprite_Icon_Unit,

		// Missile
		Label_Missile_Tier,
		Label_Missile_Name,
		Label_Missile_Count,

		// Etc
		Label_Destroyed,
	}

	/// <summary>
	/// Chooses which setter SetUI runs.
	/// </summary>
	public enum Type 
	{
		Aircraft,
		Ship,
		Unit,
		Missile,
	}

	/// <summary>
	/// Read as the grade for aircraft and as the tier input for units and missiles. For ships it is
	/// first reduced by GetShipTier.
	/// </summary>
	public int kind;
	public Type itemType;
	public string name = string.Empty;
	public DEFINE.GameDefine.eSHIP_CLASS_TYPE shipType;
	public DEFINE.GameDefine.eUNIT_CLASS_TYPE unitType;
	public DEFINE.GameDefine.eMISSILE_TARGET_TYPE missileTargetType;
	/// <summary>
	/// The durability slider value. A value of exactly 0 marks an aircraft or ship as destroyed.
	/// </summary>
	public float sliderRatio;
	/// <summary>
	/// Shown as "cur/max" durability text for aircraft and ships only.
	/// </summary>
	public int curSliderCnt;
	public int maxSliderCnt;
	/// <summary>
	/// Shown as "cur/max" count text for aircraft, units and missiles. A curCnt of 0 marks a unit
	/// or missile as wiped out.
	/// </summary>
	public int curCnt;
	public int maxCnt;
	/// <summary>
	/// Used by ships only. A value of zero or less on a ship that is not sunk shows the
	/// UI_REPLAY_NOGUNPOWDER text.
	/// </summary>
	public int m_iCapPowder;

	/// <summary>
	/// Indexed by (int)shipType in ObjectIconName. Index 0 is empty, and a shipType outside 0..3
	/// throws IndexOutOfRangeException.
	/// </summary>
	public readonly string[] itemIconNames = new string[] {string.Empty, "icon_type_destroyer", "icon_type_amphib", "icon_type_submarine"};
	public readonly string unitIconName = "icon_result_unit";
	public readonly string missileIconName = "icon_result_missile";

	public string ObjectIconName
	{
		get { return itemIconNames[(int)shipType]; }
	}

	/// <summary>
	/// There is no default case, so a Type value outside the four leaves the UI untouched.
	/// </summary>
	public void SetUI(IBattleInfoUI ui)
	{
		switch (itemType)
		{
			case Type.Aircraft : SetAircraftData(ui); break;
			case Type.Ship : SetShipData(ui); break;
			case Type.Unit : SetUnitData(ui); break;
			case Type.Missile : SetMissileData(ui); break;
		}
	}

	private void SetAircraftData(IBattleInfoUI ui)
	{
		// Active
		ui.SetActive(Components.Aircraft, true);
		ui.SetActive(Components.Ship, false);
		ui.SetActive(Components.Unit, false);
		ui.SetActive(Components.Missile, false);

		// Label
		ui.GetControl<UILabel>(Components.Label_Aircraft_Grade).text = GetAircraftGrade(kind);
		ui.GetControl<UILabel>(Components.Label_Aircraft_Name).text = name;

		// Slider
		ui.GetControl<UISlider>(Components.Slider_Aircraft_Durability).value = sliderRatio;

		// N0 adds group separators and drops decimals. For example, 1234 and 5000 give
		// "1,234/5,000" under an en-US culture.
		ui.GetControl<UILabel>(Components.Label_Aircraft_Durability).text = string.Format("{0:N0}/{1:N0}", curSliderCnt, maxSliderCnt);
		ui.GetControl<UILabel>(Components.Label_Aircraft_Count).text = string.Format("{0:N0}/{1:N0}", curCnt, maxCnt);

		// Destroyed
		if (sliderRatio == 0)
		{
			// The float is compared exactly, so only a ratio of exactly 0 shows the overlay and
			// any small positive ratio keeps it hidden.
			ui.SetActive(Components.Destroyed, true);
			ui.GetControl<UILabel>(Components.Label_Destroyed).text = NTextManager.Instance.GetText("UI_REPLAY_STATUS_WIPE");
		}
		else
		{
			// Hidden explicitly so that an overlay left active on this UI by an earlier SetUI call
			// does not carry over.
			ui.SetActive(Components.Destroyed, false);
		}
	}

	private string GetAircraftGrade(int grade)
	{
		return PublicUIMethod.GetAircraftGrade(grade);
	}

	private void SetShipData(IBattleInfoUI ui)
	{
		// Active
		ui.SetActive(Components.Aircraft, false);
		ui.SetActive(Components.Ship, true);
		ui.SetActive(Components.Unit, false);
		ui.SetActive(Components.Missile, false);

		// Label
		ui.GetControl<UILabel>(Components.Label_Ship_Tier).text = string.Format("{0} {1}", GetShipTier(kind), PublicUIMethod.GetShipTypeString_Common((byte)shipType));
		ui.GetControl<UILabel>(Components.Label_Ship_Name).text = name;

		// Slider
		ui.GetControl<UISlider>(Components.Slider_Ship_Durability).value = sliderRatio;

		// Sprite Icon Ship
		ui.GetControl<UISprite>(Components.Sprite_Icon_Ship).spriteName = PublicUIMethod.GetShipTypeIconName_Common(shipType);

		ui.GetControl<UILabel>(Components.Label_Ship_Durability).text = string.Format("{0:N0}/{1:N0}", curSliderCnt, maxSliderCnt);

		// Destroyed
		if (sliderRatio == 0)
		{
			// The sunk check runs first, so a ship that is both sunk and out of powder shows only
			// the sink text.
			ui.SetActive(Components.Destroyed, true);
			ui.GetControl<UILabel>(Components.Label_Destroyed).text = NTextManager.Instance.GetText("UI_REPLAY_STATUS_SINK");
		}
		else if (m_iCapPowder <= 0)
		{
			ui.SetActive(Components.Destroyed, true);
			ui.GetControl<UILabel>(Components.Label_Destroyed).text = NTextManager.Instance.GetText("UI_REPLAY_NOGUNPOWDER");
		}
		else
		{
			ui.SetActive(Components.Destroyed, false);
		}
	}

	/// <summary>
	/// Strips a leading hundreds band before the tier lookup. Each step applies only when kind is
	/// strictly greater. For example, 305 % 300 gives 5, 250 % 200 gives 50, and 150 % 100 gives
	/// 50.
	/// </summary>
	private string GetShipTier(int kind)
	{
		string tier = string.Empty;
		if (kind > 300)
			kind %= 300;
		if (kind > 200)
			kind %= 200;
		if (kind > 100)
			kind %= 100;

		tier = PublicUIMethod.GetTierString(kind);

		return tier;
	}

	/// <summary>
	/// Units have no slider. The count alone decides the wipe overlay, and the icon sprite name
	/// comes from the army type.
	/// </summary>
	private void SetUnitData(IBattleInfoUI ui)
	{
		// Active
		ui.SetActive(Components.Aircraft, false);
		ui.SetActive(Components.Ship, false);
		ui.SetActive(Components.Unit, true);
		ui.SetActive(Components.Missile, false);

		ui.GetControl<UILabel>(Components.Label_Unit_Tier).text = string.Format("{0} {1}", PublicUIMethod.GetTierString(kind), PublicUIMethod.GetArmyTypeString(unitType));
		ui.GetControl<UILabel>(Components.Label_Unit_Name).text = name;
		ui.GetControl<UILabel>(Components.Label_Unit_Count).text = string.Format("{0:N0}/{1:N0}", curCnt, maxCnt);

		// Sprite Icon Unit
		ui.GetControl<UISprite>(Components.Sprite_Icon_Unit).spriteName = PublicUIMethod.GetArmyTypeString_Common(unitType);

		// Destroyed
		if (curCnt == 0)
		{
			ui.SetActive(Components.Destroyed, true);
			ui.GetControl<UILabel>(Components.Label_Destroyed).text = NTextManager.Instance.GetText("UI_REPLAY_STATUS_WIPE");
		}
		else
		{
			ui.SetActive(Components.Destroyed, false);
		}
	}

	/// <summary>
	/// Same flow as units, but no icon sprite is set. The tier label is followed by the missile
	/// target type string.
	/// </summary>
	private void SetMissileData(IBattleInfoUI ui)
	{
		// Active
		ui.SetActive(Components.Aircraft, false);
		ui.SetActive(Components.Ship, false);
		ui.SetActive(Components.Unit, false);
		ui.SetActive(Components.Missile, true);

		// Label
		ui.GetControl<UILabel>(Components.Label_Missile_Tier).text = string.Format("{0} {1}", PublicUIMethod.GetTierString(kind), PublicUIMethod.GetMissileTypeString(missileTargetType));
		ui.GetControl<UILabel>(Components.Label_Missile_Name).text = name;
		ui.GetControl<UILabel>(Components.Label_Missile_Count).text = string.Format("{0:N0}/{1:N0}", curCnt, maxCnt);

		// Destroyed
		if (curCnt == 0)
		{
			ui.SetActive(Components.Destroyed, true);
			ui.GetControl<UILabel>(Components.Label_Destroyed).text = NTextManager.Instance.GetText("UI_REPLAY_STATUS_WIPE");
		}
		else
		{
			ui.SetActive(Components.Destroyed, false);
		}
	}
}
