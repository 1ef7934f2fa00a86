/*
 * Fills one row of a battle-report detail list with one side's lord, fleet, soldier, aircraft,
 * missile or carrier results, and drives the expandable panel that shows them. SetGridData is the
 * entry point: it reads the row item, returns early for title rows, and otherwise picks the lord,
 * missile or carrier layout from ExtWndIndex. For the lord layout it first chooses a five- or
 * ten-slot ship grid, then fills ships, soldiers and squadrons; click handlers later switch tabs
 * and the selected ship. Most per-slot controls are reached by adding a slot index to an enum
 * value, so the order of Components is part of the logic. State shared across calls is the row
 * item, the layout flag, the selected ship and whether the extended panel is open.
 */
using Datas;
using NDream;
using ValtaNix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UserProfile;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// Grid row view bound to a GridItem_BattleDetailNItem; it rereads the item on each SetGridData
/// call and keeps only its own view state between clicks.
/// </summary>
public class GridItem_BattleDetailN : InfinityGridItem
{
	/// <summary>
	/// Members get implicit values from 0 in declaration order, and the code reaches many controls
	/// as an enum value plus an offset, e.g. (Components)(171 + i) is Soldier_Item_01_Ten for i = 0
	/// and 338 + j is Contents_01. Adding, removing or reordering any member above such a block
	/// shifts every hard-coded number that points past it, so keep the order intact or update all
	/// those offsets together.
	/// </summary>
	public enum Components
	{
		UICom_Parent0,
		UICom_Parent1,
		List_01,
		Lord,
		Missile,
		Carrier,
		Sprite_Our_Forces_Box,
		Sprite_Enemy_Troops_Box,
		Label_Lord_Name,
		Button_Arrow_GuildMenu,
		Sprite_Arrow_GuildSetting_Off,
		Sprite_Arrow_GuildSetting_On,
		Label_Fighting_Power_01,
		Sprite_Lord,
		Sprite_Lordbg,
		Texture_Lord,
		Attack_Power,
		Durability,
		Label_Fighting_Power_02,
		Sprite_Tittle,
		Label_Our_Forces,
		Label_Enemy_Troops,
		Sprite_Background_02,
		Sprite_Background_02_01,
		Ship_Item_01,
		Label_Durability_01,
		Label_Durability_Price_01,
		Label_Ship_name_01,
		/// <summary>
		/// The _Five and _Ten groups are parallel slot sets; SetShipInfo, EnableShip and SelectShip
		/// pick one base per group from isShipFive and add the slot index.
		/// </summary>
		Ship_Item_Five,
		Ship_List_01_Five,
		Ship_List_02_Five,
		Ship_List_03_Five,
		Ship_List_04_Five,
		Ship_List_05_Five,
		Sinking_01_Five,
		Sinking_02_Five,
		Sinking_03_Five,
		Sinking_04_Five,
		Sinking_05_Five,
		Destroy_01_Five,
		Destroy_02_Five,
		Destroy_03_Five,
		Destroy_04_Five,
		Destroy_05_Five,
		Sprite_Select_01_Five,
		Sprite_Select_02_Five,
		Sprite_Select_03_Five,
		Sprite_Select_04_Five,
		Sprite_Select_05_Five,
		Sprite_Ship_Portrait_01_Five,
		Sprite_Ship_Portrait_02_Five,
		Sprite_Ship_Portrait_03_Five,
		Sprite_Ship_Portrait_04_Five,
		Sprite_Ship_Portrait_05_Five,
		Sprite_Ship_Tier_01_Five,
		Sprite_Ship_Tier_02_Five,
		Sprite_Ship_Tier_03_Five,
		Sprite_Ship_Tier_04_Five,
		Sprite_Ship_Tier_05_Five,
		Sprite_Ship_ItemBox_01_Five,
		Sprite_Ship_ItemBox_02_Five,
		Sprite_Ship_ItemBox_03_Five,
		Sprite_Ship_ItemBox_04_Five,
		Sprite_Ship_ItemBox_05_Five,
		Sprite_Ship_TierBack_01_Five,
		Sprite_Ship_TierBack_02_Five,
		Sprite_Ship_TierBack_03_Five,
		Sprite_Ship_TierBack_04_Five,
		Sprite_Ship_TierBack_05_Five,
		Sprite_Ship_Portrait_01_Bw_Five,
		Sprite_Ship_Portrait_02_Bw_Five,
		Sprite_Ship_Portrait_03_Bw_Five,
		Sprite_Ship_Portrait_04_Bw_Five,
		Sprite_Ship_Portrait_05_Bw_Five,
		Ship_Item_Ten,
		Ship_List_01_Ten,
		Ship_List_02_Ten,
		Ship_List_03_Ten,
		Ship_List_04_Ten,
		Ship_List_05_Ten,
		Ship_List_06_Ten,
		Ship_List_07_Ten,
		Ship_List_08_Ten,
		Ship_List_09_Ten,
		Ship_List_10_Ten,
		Sinking_01,
		Sinking_02,
		Sinking_03,
		Sinking_04,
		Sinking_05,
		Sinking_06,
		Sinking_07,
		Sinking_08,
		Sinking_09,
		Sinking_10,
		Destroy_01,
		Destroy_02,
		Destroy_03,
		Destroy_04,
		Destroy_05,
		Destroy_06,
		Destroy_07,
		Destroy_08,
		Destroy_09,
		Destroy_10,
		Sprite_Select_01_Ten,
		Sprite_Select_02_Ten,
		Sprite_Select_03_Ten,
		Sprite_Select_04_Ten,
		Sprite_Select_05_Ten,
		Sprite_Select_06_Ten,
		Sprite_Select_07_Ten,
		Sprite_Select_08_Ten,
		Sprite_Select_09_Ten,
		Sprite_Select_10_Ten,
		Sprite_Ship_Portrait_01_Ten,
		Sprite_Ship_Portrait_02_Ten,
		Sprite_Ship_Portrait_03_Ten,
		Sprite_Ship_Portrait_04_Ten,
		Sprite_Ship_Portrait_05_Ten,
		Sprite_Ship_Portrait_06_Ten,
		Sprite_Ship_Portrait_07_Ten,
		Sprite_Ship_Portrait_08_Ten,
		Sprite_Ship_Portrait_09_Ten,
		Sprite_Ship_Portrait_10_Ten,
		Sprite_Ship_Tier_01_Ten,
		Sprite_Ship_Tier_02_Ten,
		Sprite_Ship_Tier_03_Ten,
		Sprite_Ship_Tier_04_Ten,
		Sprite_Ship_Tier_05_Ten,
		Sprite_Ship_Tier_06_Ten,
		Sprite_Ship_Tier_07_Ten,
		Sprite_Ship_Tier_08_Ten,
		Sprite_Ship_Tier_09_Ten,
		Sprite_Ship_Tier_10_Ten,
		Sprite_Ship_ItemBox_01_Ten,
		Sprite_Ship_ItemBox_02_Ten,
		Sprite_Ship_ItemBox_03_Ten,
		Sprite_Ship_ItemBox_04_Ten,
		Sprite_Ship_ItemBox_05_Ten,
		Sprite_Ship_ItemBox_06_Ten,
		Sprite_Ship_ItemBox_07_Ten,
		Sprite_Ship_ItemBox_08_Ten,
		Sprite_Ship_ItemBox_09_Ten,
		Sprite_Ship_ItemBox_10_Ten,
		Sprite_Ship_TierBack_01_Ten,
		Sprite_Ship_TierBack_02_Ten,
		Sprite_Ship_TierBack_03_Ten,
		Sprite_Ship_TierBack_04_Ten,
		Sprite_Ship_TierBack_05_Ten,
		Sprite_Ship_TierBack_06_Ten,
		Sprite_Ship_TierBack_07_Ten,
		Sprite_Ship_TierBack_08_Ten,
		Sprite_Ship_TierBack_09_Ten,
		Sprite_Ship_TierBack_10_Ten,
		Sprite_Ship_Portrait_01_Bw_Ten,
		Sprite_Ship_Portrait_02_Bw_Ten,
		Sprite_Ship_Portrait_03_Bw_Ten,
		Sprite_Ship_Portrait_04_Bw_Ten,
		Sprite_Ship_Portrait_05_Bw_Ten,
		Sprite_Ship_Portrait_06_Bw_Ten,
		Sprite_Ship_Portrait_07_Bw_Ten,
		Sprite_Ship_Portrait_08_Bw_Ten,
		Sprite_Ship_Portrait_09_Bw_Ten,
		Sprite_Ship_Portrait_10_Bw_Ten,
		Soldier_Tab,
		Label_Positive_soldiers_02,
		Sprite_Ship_Name_Back_02,
		Sprite_Ship_Name_Back_02_1,
		Soldier_Item_Ten,
		Soldier_Item_02,
		Soldier_Item_01_Ten,
		Soldier_Item_02_Ten,
		Soldier_Item_03_Ten,
		Soldier_Item_04_Ten,
		Soldier_Item_05_Ten,
		Soldier_Item_06_Ten,
		Soldier_Item_07_Ten,
		Soldier_Item_08_Ten,
		Soldier_Item_09_Ten,
		Soldier_Item_10_Ten,
		Captive_01_Ten,
		Captive_02_Ten,
		Captive_03_Ten,
		Captive_04_Ten,
		Captive_05_Ten,
		Captive_06_Ten,
		Captive_07_Ten,
		Captive_08_Ten,
		Captive_09_Ten,
		Captive_10_Ten,
		Injury_01_Ten,
		Injury_02_Ten,
		Injury_03_Ten,
		Injury_04_Ten,
		Injury_05_Ten,
		Injury_06_Ten,
		Injury_07_Ten,
		Injury_08_Ten,
		Injury_09_Ten,
		Injury_10_Ten,
		Death_01_Ten,
		Death_02_Ten,
		Death_03_Ten,
		Death_04_Ten,
		Death_05_Ten,
		Death_06_Ten,
		Death_07_Ten,
		Death_08_Ten,
		Death_09_Ten,
		Death_10_Ten,
		Medical_History_01_Ten,
		Medical_History_02_Ten,
		Medical_History_03_Ten,
		Medical_History_04_Ten,
		Medical_History_05_Ten,
		Medical_History_06_Ten,
		Medical_History_07_Ten,
		Medical_History_08_Ten,
		Medical_History_09_Ten,
		Medical_History_10_Ten,
		Label_Captive_01_Ten,
		Label_Captive_02_Ten,
		Label_Captive_03_Ten,
		Label_Captive_04_Ten,
		Label_Captive_05_Ten,
		Label_Captive_06_Ten,
		Label_Captive_07_Ten,
		Label_Captive_08_Ten,
		Label_Captive_09_Ten,
		Label_Captive_10_Ten,
		Label_Injury_01_Ten,
		Label_Injury_02_Ten,
		Label_Injury_03_Ten,
		Label_Injury_04_Ten,
		Label_Injury_05_Ten,
		Label_Injury_06_Ten,
		Label_Injury_07_Ten,
		Label_Injury_08_Ten,
		Label_Injury_09_Ten,
		Label_Injury_10_Ten,
		Label_Death_01_Ten,
		Label_Death_02_Ten,
		Label_Death_03_Ten,
		Label_Death_04_Ten,
		Label_Death_05_Ten,
		Label_Death_06_Ten,
		Label_Death_07_Ten,
		Label_Death_08_Ten,
		Label_Death_09_Ten,
		Label_Death_10_Ten,
		Label_Medical_History_01_Ten,
		Label_Medical_History_02_Ten,
		Label_Medical_History_03_Ten,
		Label_Medical_History_04_Ten,
		Label_Medical_History_05_Ten,
		Label_Medical_History_06_Ten,
		Label_Medical_History_07_Ten,
		Label_Medical_History_08_Ten,
		Label_Medical_History_09_Ten,
		Label_Medical_History_10_Ten,
		Lord_01_Ten,
		Lord_02_Ten,
		Lord_03_Ten,
		Lord_04_Ten,
		Lord_05_Ten,
		Lord_06_Ten,
		Lord_07_Ten,
		Lord_08_Ten,
		Lord_09_Ten,
		Lord_10_Ten,
		Sprite_Soldier_Tier_01_Ten,
		Sprite_Soldier_Tier_02_Ten,
		Sprite_Soldier_Tier_03_Ten,
		Sprite_Soldier_Tier_04_Ten,
		Sprite_Soldier_Tier_05_Ten,
		Sprite_Soldier_Tier_06_Ten,
		Sprite_Soldier_Tier_07_Ten,
		Sprite_Soldier_Tier_08_Ten,
		Sprite_Soldier_Tier_09_Ten,
		Sprite_Soldier_Tier_10_Ten,
		Sprite_Soldier_01_Ten,
		Sprite_Soldier_02_Ten,
		Sprite_Soldier_03_Ten,
		Sprite_Soldier_04_Ten,
		Sprite_Soldier_05_Ten,
		Sprite_Soldier_06_Ten,
		Sprite_Soldier_07_Ten,
		Sprite_Soldier_08_Ten,
		Sprite_Soldier_09_Ten,
		Sprite_Soldier_10_Ten,
		Sprite_LordResul_Back_01_Ten,
		Sprite_LordResul_Back_02_Ten,
		Sprite_LordResul_Back_03_Ten,
		Sprite_LordResul_Back_04_Ten,
		Sprite_LordResul_Back_05_Ten,
		Sprite_LordResul_Back_06_Ten,
		Sprite_LordResul_Back_07_Ten,
		Sprite_LordResul_Back_08_Ten,
		Sprite_LordResul_Back_09_Ten,
		Sprite_LordResul_Back_10_Ten,
		Sprite_List_Back_01_Ten,
		Sprite_List_Back_02_Ten,
		Sprite_List_Back_03_Ten,
		Sprite_List_Back_04_Ten,
		Sprite_List_Back_05_Ten,
		Sprite_List_Back_06_Ten,
		Sprite_List_Back_07_Ten,
		Sprite_List_Back_08_Ten,
		Sprite_List_Back_09_Ten,
		Sprite_List_Back_10_Ten,
		Sprite_List_Back_01_Ten_01,
		Sprite_List_Back_02_Ten_01,
		Sprite_List_Back_03_Ten_01,
		Sprite_List_Back_04_Ten_01,
		Sprite_List_Back_05_Ten_01,
		Sprite_List_Back_06_Ten_01,
		Sprite_List_Back_07_Ten_01,
		Sprite_List_Back_08_Ten_01,
		Sprite_List_Back_09_Ten_01,
		Sprite_List_Back_10_Ten_01,
		Annihilation_01_Ten,
		Annihilation_02_Ten,
		Annihilation_03_Ten,
		Annihilation_04_Ten,
		Annihilation_05_Ten,
		Annihilation_06_Ten,
		Annihilation_07_Ten,
		Annihilation_08_Ten,
		Annihilation_09_Ten,
		Annihilation_10_Ten,
		Ship_Tab,
		Sprite_Ship_Name_Back_03,
		Sprite_Ship_Name_Back_03_1,
		Label_Positive_soldiers_03,
		Sprite_Back_01,
		Sprite_Back_02,
		Ship_Reinforce_03,
		Contents_01,
		Contents_02,
		Contents_03,
		Contents_04,
		Contents_05,
		Contents_06,
		Contents_07,
		Contents_08,
		Contents_09,
		Contents_10,
		Contents_11,
		Contents_12,
		Label_Reinforce_Name_01,
		Label_Reinforce_Name_02,
		Label_Reinforce_Name_03,
		Label_Reinforce_Name_04,
		Label_Reinforce_Name_05,
		Label_Reinforce_Name_06,
		Label_Reinforce_Name_07,
		Label_Reinforce_Name_08,
		Label_Reinforce_Name_09,
		Label_Reinforce_Name_10,
		Label_Reinforce_Name_11,
		Label_Reinforce_Name_12,
		Label_Percent_01,
		Label_Percent_02,
		Label_Percent_03,
		Label_Percent_04,
		Label_Percent_05,
		Label_Percent_06,
		Label_Percent_07,
		Label_Percent_08,
		Label_Percent_09,
		Label_Percent_10,
		Label_Percent_11,
		Label_Percent_12,
		/// <summary>
		/// Only the first three AirCraft_Item_*_Five slots are filled, because SetAircraftInfo
		/// loops over three squadrons.
		/// </summary>
		AirCraft_Tab,
		Label_Positive_soldiers_01,
		Sprite_Ship_Name_Back_04,
		Sprite_Ship_Name_Back_04_1,
		AirCraft_Item_03,
		AirCraft_Item_01_Five,
		AirCraft_Item_02_Five,
		AirCraft_Item_03_Five,
		AirCraft_Item_04_Five,
		AirCraft_Item_05_Five,
		Sprite_AirCraft_01_Five,
		Sprite_AirCraft_02_Five,
		Sprite_AirCraft_03_Five,
		Sprite_AirCraft_04_Five,
		Sprite_AirCraft_05_Five,
		Sprite_AirCraft_Tier_01_Five,
		Sprite_AirCraft_Tier_02_Five,
		Sprite_AirCraft_Tier_03_Five,
		Sprite_AirCraft_Tier_04_Five,
		Sprite_AirCraft_Tier_05_Five,
		Label_AirCraftMedical_History_01_Five,
		Label_AirCraftMedical_History_02_Five,
		Label_AirCraftMedical_History_03_Five,
		Label_AirCraftMedical_History_04_Five,
		Label_AirCraftMedical_History_05_Five,
		Label_AirCraftDeath_01_Five,
		Label_AirCraftDeath_02_Five,
		Label_AirCraftDeath_03_Five,
		Label_AirCraftDeath_04_Five,
		Label_AirCraftDeath_05_Five,
		Aircraft_Annihilation_01,
		Aircraft_Annihilation_02,
		Aircraft_Annihilation_03,
		Aircraft_Annihilation_04,
		Aircraft_Annihilation_05,
		Label_Survival_03,
		Label_Death_03,
		Label_Durability_Price_04,
		Label_Cannon_Price_04,
		Missile_Item_01_Ten,
		Missile_Item_02_Ten,
		Missile_Item_03_Ten,
		Missile_Item_04_Ten,
		Missile_Item_05_Ten,
		Missile_Item_06_Ten,
		Missile_Item_07_Ten,
		Missile_Item_08_Ten,
		Missile_Item_09_Ten,
		Missile_Item_10_Ten,
		Missile_Captive_01_Ten,
		Missile_Captive_02_Ten,
		Missile_Captive_03_Ten,
		Missile_Captive_04_Ten,
		Missile_Captive_05_Ten,
		Missile_Captive_06_Ten,
		Missile_Captive_07_Ten,
		Missile_Captive_08_Ten,
		Missile_Captive_09_Ten,
		Missile_Captive_10_Ten,
		Missile_Death_01_Ten,
		Missile_Death_02_Ten,
		Missile_Death_03_Ten,
		Missile_Death_04_Ten,
		Missile_Death_05_Ten,
		Missile_Death_06_Ten,
		Missile_Death_07_Ten,
		Missile_Death_08_Ten,
		Missile_Death_09_Ten,
		Missile_Death_10_Ten,
		Missile_Medical_History_01_Ten,
		Missile_Medical_History_02_Ten,
		Missile_Medical_History_03_Ten,
		Missile_Medical_History_04_Ten,
		Missile_Medical_History_05_Ten,
		Missile_Medical_History_06_Ten,
		Missile_Medical_History_07_Ten,
		Missile_Medical_History_08_Ten,
		Missile_Medical_History_09_Ten,
		Missile_Medical_History_10_Ten,
		Label_Missile_Captive_01_Ten,
		Label_Missile_Captive_02_Ten,
		Label_Missile_Captive_03_Ten,
		Label_Missile_Captive_04_Ten,
		Label_Missile_Captive_05_Ten,
		Label_Missile_Captive_06_Ten,
		Label_Missile_Captive_07_Ten,
		Label_Missile_Captive_08_Ten,
		Label_Missile_Captive_09_Ten,
		Label_Missile_Captive_10_Ten,
		Label_Missile_Death_01_Ten,
		Label_Missile_Death_02_Ten,
		Label_Missile_Death_03_Ten,
		Label_Missile_Death_04_Ten,
		Label_Missile_Death_05_Ten,
		Label_Missile_Death_06_Ten,
		Label_Missile_Death_07_Ten,
		Label_Missile_Death_08_Ten,
		Label_Missile_Death_09_Ten,
		Label_Missile_Death_10_Ten,
		Label_Missile_Medical_History_01_Ten,
		Label_Missile_Medical_History_02_Ten,
		Label_Missile_Medical_History_03_Ten,
		Label_Missile_Medical_History_04_Ten,
		Label_Missile_Medical_History_05_Ten,
		Label_Missile_Medical_History_06_Ten,
		Label_Missile_Medical_History_07_Ten,
		Label_Missile_Medical_History_08_Ten,
		Label_Missile_Medical_History_09_Ten,
		Label_Missile_Medical_History_10_Ten,
		Missile_Lord_01_Ten,
		Missile_Lord_02_Ten,
		Missile_Lord_03_Ten,
		Missile_Lord_04_Ten,
		Missile_Lord_05_Ten,
		Missile_Lord_06_Ten,
		Missile_Lord_07_Ten,
		Missile_Lord_08_Ten,
		Missile_Lord_09_Ten,
		Missile_Lord_10_Ten,
		Sprite_Missile_Tier_01_Ten,
		Sprite_Missile_Tier_02_Ten,
		Sprite_Missile_Tier_03_Ten,
		Sprite_Missile_Tier_04_Ten,
		Sprite_Missile_Tier_05_Ten,
		Sprite_Missile_Tier_06_Ten,
		Sprite_Missile_Tier_07_Ten,
		Sprite_Missile_Tier_08_Ten,
		Sprite_Missile_Tier_09_Ten,
		Sprite_Missile_Tier_10_Ten,
		Sprite_Missile_01_Ten,
		Sprite_Missile_02_Ten,
		Sprite_Missile_03_Ten,
		Sprite_Missile_04_Ten,
		Sprite_Missile_05_Ten,
		Sprite_Missile_06_Ten,
		Sprite_Missile_07_Ten,
		Sprite_Missile_08_Ten,
		Sprite_Missile_09_Ten,
		Sprite_Missile_10_Ten,
		Sprite_LordResul_Back_01_1,
		Sprite_LordResul_Back_02_1,
		Sprite_LordResul_Back_03_1,
		Sprite_LordResul_Back_04_1,
		Sprite_LordResul_Back_05_1,
		Sprite_LordResul_Back_06_1,
		Sprite_LordResul_Back_07_1,
		Sprite_LordResul_Back_08_1,
		Sprite_LordResul_Back_09_1,
		Sprite_LordResul_Back_10_1,
		Sprite_List_Back_01_2,
		Sprite_List_Back_02_2,
		Sprite_List_Back_03_2,
		Sprite_List_Back_04_2,
		Sprite_List_Back_05_2,
		Sprite_List_Back_06_2,
		Sprite_List_Back_07_2,
		Sprite_List_Back_08_2,
		Sprite_List_Back_09_2,
		Sprite_List_Back_10_2,
		Missile_Annihilation_06,
		Missile_Annihilation_07,
		Missile_Annihilation_08,
		Missile_Annihilation_09,
		Missile_Annihilation_10,
		Missile_Annihilation_11,
		Missile_Annihilation_12,
		Missile_Annihilation_13,
		Missile_Annihilation_14,
		Missile_Annihilation_15,
		Label_Survival_02,
		Label_Injury_02,
		Label_Death_02,
		Label_Captive_02,
		Label_Durability_04,
		Label_Positive_soldiers_04,
		Label_Battle_Power
	}

	/// <summary>
	/// Row data set by SetGridData; every other method and click handler reads it without a null
	/// check.
	/// </summary>
	private GridItem_BattleDetailNItem _info;

	/// <summary>
	/// Tab labels cached in BindControls; the active tab's label is set white and the other two
	/// gray.
	/// </summary>
	private UILabel labelShipTap;

	private UILabel labelSoldierTap;

	private UILabel labelAirCraftTap;

	/// <summary>
	/// True when the side has at most five ships; it selects the five-slot controls instead of the
	/// ten-slot ones and is recomputed only by SetIsShipFive, in the lord layout.
	/// </summary>
	private bool isShipFive;

	/// <summary>
	/// Flipped on each accepted arrow click and used to show the battle power label and the arrow
	/// sprites; it is forced back to false when no unit category has entries.
	/// </summary>
	private bool isShowExtWnd;

	/// <summary>
	/// Local Y positions captured once in BindControls, so layout offsets are applied from a fixed
	/// baseline instead of piling up over repeated SetGridData calls.
	/// </summary>
	private int _orignShipY;

	private int _orignSolderY;

	private int _orignShipTap;

	private int _orignSolderTap;

	private int _orignBackground_02;

	private int _orignBackground_02_01;

	/// <summary>
	/// Same threshold that SetShipDetail compares against as the literal 101 (ship.Kind &gt;= 101).
	/// </summary>
	private const int npcShipStartIndex = 101;

	/// <summary>
	/// Ship last chosen through SelectShip; Click_ShipTap needs it non-null before it will show the
	/// ship tab.
	/// </summary>
	private JsonBattle.JsonShip _selectShip;

	/// <summary>
	/// Same bound as the twelve Contents, Label_Reinforce_Name and Label_Percent rows that
	/// ShowShipUpgradeInof and SetDataPlayer loop over.
	/// </summary>
	private const int m_ciMaxShipUpgradeKind = 12;

	/// <summary>
	/// Resolves controls and records baseline positions from the scene before any data is bound;
	/// SetIsShipFive relies on _orignShipY captured here to place the upgrade panel.
	/// </summary>
	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
		labelShipTap = GetControl<UILabel>(Components.Label_Positive_soldiers_03);
		labelSoldierTap = GetControl<UILabel>(Components.Label_Positive_soldiers_02);
		labelAirCraftTap = GetControl<UILabel>(Components.Label_Positive_soldiers_01);
		_orignSolderY = (int)GetGameObject(Components.Soldier_Item_02).transform.localPosition.y;
		_orignShipY = (int)GetGameObject(Components.Ship_Reinforce_03).transform.localPosition.y;
		_orignShipTap = (int)GetGameObject(Components.Ship_Tab).transform.localPosition.y;
		_orignSolderTap = (int)GetGameObject(Components.Soldier_Tab).transform.localPosition.y;
		_orignBackground_02 = (int)GetGameObject(Components.Sprite_Background_02).transform.localPosition.y;
		_orignBackground_02_01 = (int)GetGameObject(Components.Sprite_Background_02_01).transform.localPosition.y;
	}

	/// <summary>
	/// The five-slot and ten-slot buttons for the same position call Click_Ship with the same
	/// zero-based index; only one of the two layouts is active at a time.
	/// </summary>
	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_Arrow_GuildMenu, Click_Arrow);
		BindEvent<UIButton>(Components.Ship_List_01_Five, Click_Ship1);
		BindEvent<UIButton>(Components.Ship_List_02_Five, Click_Ship2);
		BindEvent<UIButton>(Components.Ship_List_03_Five, Click_Ship3);
		BindEvent<UIButton>(Components.Ship_List_04_Five, Click_Ship4);
		BindEvent<UIButton>(Components.Ship_List_05_Five, Click_Ship5);
		BindEvent<UIButton>(Components.Ship_List_01_Ten, Click_Ship1_Ten);
		BindEvent<UIButton>(Components.Ship_List_02_Ten, Click_Ship2_Ten);
		BindEvent<UIButton>(Components.Ship_List_03_Ten, Click_Ship3_Ten);
		BindEvent<UIButton>(Components.Ship_List_04_Ten, Click_Ship4_Ten);
		BindEvent<UIButton>(Components.Ship_List_05_Ten, Click_Ship5_Ten);
		BindEvent<UIButton>(Components.Ship_List_06_Ten, Click_Ship6_Ten);
		BindEvent<UIButton>(Components.Ship_List_07_Ten, Click_Ship7_Ten);
		BindEvent<UIButton>(Components.Ship_List_08_Ten, Click_Ship8_Ten);
		BindEvent<UIButton>(Components.Ship_List_09_Ten, Click_Ship9_Ten);
		BindEvent<UIButton>(Components.Ship_List_10_Ten, Click_Ship10_Ten);
		BindEvent<UIButton>(Components.Ship_Tab, Click_ShipTap);
		BindEvent<UIButton>(Components.Soldier_Tab, Click_SoldierTap);
		BindEvent<UIButton>(Components.AirCraft_Tab, Click_AirCraftTap);
	}

	/// <summary>
	/// Entry point for each row. obj[1] must be a GridItem_BattleDetailNItem, because the as-cast
	/// yields null otherwise and the first _info access then throws. Title rows only show the
	/// heading and return. Other rows show the side header and user info, then ExtWndIndex picks
	/// the layout: 0 lord with ships, soldiers and aircraft, 1 missiles, 2 carrier. Any other index
	/// leaves those three panels as they last were.
	/// </summary>
	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
		_info = (obj[1] as GridItem_BattleDetailNItem);
		// The arrow is re-enabled up front because the carrier branch and IsBattleGap hide it, and
		// a later call on the same view would otherwise keep it hidden.
		SetActive(Components.Button_Arrow_GuildMenu, true);
		if (_info.IsTitle)
		{
			SetActive(Components.List_01, false);
			SetActive(Components.Sprite_Tittle, true);
			SetActive(Components.Label_Our_Forces, !_info.IsEnemy);
			SetActive(Components.Label_Enemy_Troops, _info.IsEnemy);
			return;
		}
		SetActive(Components.List_01, true);
		SetActive(Components.Sprite_Tittle, false);
		SetTitle(_info.IsEnemy);
		SetUserInfo(_info.User);
		if (_info.ExtWndIndex == 0)
		{
			SetActive(Components.Lord, true);
			SetActive(Components.Missile, false);
			SetActive(Components.Carrier, false);
			// SetIsShipFive must run before SetDataPlayer, since SetShipInfo and EnableShip read
			// isShipFive to choose between five- and ten-slot controls.
			SetIsShipFive();
			SetDataPlayer();
			// combineUnit comes from the row item, not from the user record; its entries fill
			// soldier rows 1 to 10.
			SetUnitInfo(_info.combineUnit);
		}
		else if (_info.ExtWndIndex == 1)
		{
			SetActive(Components.Missile, true);
			SetActive(Components.Lord, false);
			SetActive(Components.Carrier, false);
			SetMissileInfo(_info.User.Missiles);
		}
		else if (_info.ExtWndIndex == 2)
		{
			SetActive(Components.Missile, false);
			SetActive(Components.Lord, false);
			SetActive(Components.Carrier, true);
			// Carrier rows show durability instead of attack power and have no expandable panel,
			// so the arrow is hidden.
			SetActive(Components.Button_Arrow_GuildMenu, false);
			SetActive(Components.Attack_Power, false);
			SetActive(Components.Durability, true);
		}
		// Applied after the layout switch so it overrides the arrow state set above; the enemy box
		// is also swapped to a gray sprite.
		if (_info.IsBattleGap)
		{
			SetActive(Components.Button_Arrow_GuildMenu, false);
			SetSprite(Components.Sprite_Enemy_Troops_Box, "Window_Otiona_009");
			SetSpriteColor(Components.Sprite_Enemy_Troops_Box, Color.gray);
		}
	}

	/// <summary>
	/// Decides the ship grid layout and moves the upgrade panel to match. With 5 ships either
	/// branch gives the five-slot layout and the panel sits 100 units above its baseline; with 6
	/// ships it uses the ten-slot layout at the baseline.
	/// </summary>
	private void SetIsShipFive()
	{
		isShipFive = ((!_info.IsAttack) ? (_info.User.Ship.Count < 6) : (_info.User.Ship.Count <= 5));
		if (isShipFive)
		{
			GameObject upgradePanel = GetGameObject(Components.Ship_Reinforce_03);
			Vector3 localPosition = upgradePanel.transform.localPosition;
			// Uses the captured baseline, not the current position, so repeated calls land on the
			// same spot.
			localPosition.y = _orignShipY + 100;
			upgradePanel.transform.localPosition = localPosition;
		}
		else
		{
			GameObject shipUpgradePanel = GetGameObject(Components.Ship_Reinforce_03);
			Vector3 panelPosition = shipUpgradePanel.transform.localPosition;
			panelPosition.y = _orignShipY;
			shipUpgradePanel.transform.localPosition = panelPosition;
		}
	}

	/// <summary>
	/// Fills the lord layout: lost battle power, the ship grid, then resets soldier and upgrade
	/// rows before aircraft. Soldier rows are hidden here and shown again by SetUnitInfo, which
	/// SetGridData calls right after.
	/// </summary>
	private void SetDataPlayer()
	{
		SetActive(Components.Durability, false);
		if (!_info.IsRecon)
		{
			SetActive(Components.Attack_Power, true);
			// A zero loss is shown as "-" rather than "0".
			if ((int)_info.User.LostBattlePower == 0)
			{
				SetText(Components.Label_Fighting_Power_01, "-");
			}
			else
			{
				SetText(Components.Label_Fighting_Power_01, PublicUIMethod.ThousandSeparateString(_info.User.LostBattlePower));
			}
		}
		else
		{
			SetActive(Components.Attack_Power, false);
		}
		SetActive(Components.Ship_Item_Five, isShipFive);
		SetActive(Components.Ship_Item_Ten, !isShipFive);
		SetShipInfo(_info.User.Ship);
		// Offset 171 is Soldier_Item_01_Ten, so this hides the ten soldier rows.
		for (int i = 0; i < 10; i++)
		{
			SetActive((Components)(171 + i), false);
		}
		// Offset 338 is Contents_01. This runs after SetShipInfo, so upgrade rows it turned on for
		// the last ship are hidden again until a ship is selected or the ship tab is opened.
		for (int j = 0; j < 12; j++)
		{
			GetGameObject((Components)(338 + j)).SetActive(false);
		}
		SetAircraftInfo(_info.User.Squadrons);
	}

	/// <summary>
	/// Shows exactly one of the two side header boxes.
	/// </summary>
	private void SetTitle(bool isEnemy)
	{
		SetActive(Components.Sprite_Enemy_Troops_Box, isEnemy);
		SetActive(Components.Sprite_Our_Forces_Box, !isEnemy);
	}

	/// <summary>
	/// Sets the header name. An empty LordName means a guard entry built from two text keys;
	/// otherwise the text depends on ExtWndIndex: guild plus parsed lord name, a fixed missile
	/// caption, or the carrier's name plus its durability. The carrier branch needs CarrierInfo to
	/// hold an entry for user.Carrier.Kind.
	/// </summary>
	private void SetUserInfo(JsonBattle.BATTLE_RESULT user)
	{
		SetProfileImage(user);
		if (string.IsNullOrEmpty(user.LordName))
		{
			SetText(Components.Label_Lord_Name, PublicUIMethod.MergeGuildAndLordName(NTextManager.Instance.GetText("EMPIRE_GUARD_GUILD"), NTextManager.Instance.GetText("EMPIRE_GUARD")));
		}
		else if (_info.ExtWndIndex == 0)
		{
			SetText(Components.Label_Lord_Name, PublicUIMethod.MergeGuildAndLordName(user.GuildName, AiNameInfo.Parse(user.LordName)));
		}
		else if (_info.ExtWndIndex == 1)
		{
			SetText(Components.Label_Lord_Name, NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_MISSILE_INFO"));
		}
		else if (_info.ExtWndIndex == 2)
		{
			CarrierInfoData carrierInfoData = CarrierInfo.Find(user.Carrier.Kind);
			SetText(Components.Label_Lord_Name, NTextManager.Instance.GetText(carrierInfoData.Name));
			// The localized format receives current durability and maximum repair durability as
			// its first two arguments.
			SetText(Components.Label_Fighting_Power_02, string.Format(NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_DETAIL_CARRIER_DURABILITY"), user.Carrier.CurDurability, user.Carrier.MaxRepairDurability));
		}
	}

	/// <summary>
	/// Loads the portrait asynchronously; both image controls are hidden first so nothing from
	/// earlier data shows while the callback is pending. The callback chooses among the empire
	/// flag, the boss image, a sprite by image ID, or the loaded texture.
	/// </summary>
	private void SetProfileImage(JsonBattle.BATTLE_RESULT user)
	{
		SetActive(Components.Sprite_Lord, false);
		SetActive(Components.Texture_Lord, false);
		ProfileImageManager profileImageManager = new ProfileImageManager();
		ProfileImage profileImage = new ProfileImage();
		profileImage.imageID = user.LordImage;
		profileImage.profilePath = ((user.ProfilePath == null) ? string.Empty : user.ProfilePath);
		profileImageManager.GetOtherProfileImage(profileImage, delegate(ProfileImage profile)
		{
			// Image ID 0 means no profile image, so the choice rests on the lord name.
			if (profile.imageID == 0)
			{
				if (string.IsNullOrEmpty(user.LordName))
				{
					// An empty name shows the empire flag without the portrait background.
					SetSprite(Components.Sprite_Lord, PublicUIMethod.GetEmpireFlagImage());
					SetActive(Components.Sprite_Lord, true);
					SetActive(Components.Sprite_Lordbg, false);
				}
				else
				{
					SetActive(Components.Sprite_Lordbg, true);
					SetActive(Components.Sprite_Lord, true);
					// A name starting with '@' selects the boss image.
					if (user.LordName.IndexOf('@') == 0)
					{
						SetSprite(Components.Sprite_Lord, PublicUIMethod.GetEmpireBossImage());
					}
					else
					{
						SetSprite(Components.Sprite_Lord, Common.GetSmallImageName2(profile.imageID));
					}
				}
			}
			else
			{
				SetActive(Components.Sprite_Lordbg, true);
				// A non-zero ID with no loaded texture falls back to the small sprite for that ID.
				if (profile.profileTexutre == null)
				{
					SetActive(Components.Sprite_Lord, true);
					SetSprite(Components.Sprite_Lord, Common.GetSmallImageName2(profile.imageID));
				}
				else
				{
					GetControl<UITexture>(Components.Texture_Lord).mainTexture = profile.profileTexutre;
					SetActive(Components.Texture_Lord, true);
				}
			}
		});
	}

	/// <summary>
	/// Fills the ship slots of the active layout. Each control group is addressed as its first slot
	/// plus the ship index, so the third ship in the ten-slot layout uses
	/// Sprite_Ship_Portrait_01_Ten + 2. Filled slots show portrait, tier and frames with their
	/// markers cleared; slots past the ship count, up to 5 or 10, are hidden.
	/// </summary>
	private void SetShipInfo(List<JsonBattle.JsonShip> ships)
	{
		Components firstPortrait;
		Components firstTier;
		Components firstItemBox;
		Components firstTierBack;
		Components firstPortraitBw;
		Components firstSinking;
		Components firstDestroy;
		Components firstSelect;
		if (isShipFive)
		{
			firstPortrait = Components.Sprite_Ship_Portrait_01_Five;
			firstTier = Components.Sprite_Ship_Tier_01_Five;
			firstItemBox = Components.Sprite_Ship_ItemBox_01_Five;
			firstTierBack = Components.Sprite_Ship_TierBack_01_Five;
			firstPortraitBw = Components.Sprite_Ship_Portrait_01_Bw_Five;
			firstSinking = Components.Sinking_01_Five;
			firstDestroy = Components.Destroy_01_Five;
			firstSelect = Components.Sprite_Select_01_Five;
		}
		else
		{
			firstPortrait = Components.Sprite_Ship_Portrait_01_Ten;
			firstTier = Components.Sprite_Ship_Tier_01_Ten;
			firstItemBox = Components.Sprite_Ship_ItemBox_01_Ten;
			firstTierBack = Components.Sprite_Ship_TierBack_01_Ten;
			firstPortraitBw = Components.Sprite_Ship_Portrait_01_Bw_Ten;
			firstSinking = Components.Sinking_01;
			firstDestroy = Components.Destroy_01;
			firstSelect = Components.Sprite_Select_01_Ten;
		}
		for (int i = 0; i < ships.Count; i++)
		{
			EnableShip(i, true);
			JsonBattle.JsonShip jsonShip = ships[i];
			ShipInfoData shipInfoData = ShipInfo.Find(jsonShip.Kind);
			// A ship kind with no ShipInfo entry ends the method at once: later ships are not
			// drawn and the blank-slot loop below does not run.
			if (shipInfoData == null)
			{
				return;
			}
			int modelIndex = shipInfoData.ModelIndex;
			SetSprite((Components)((int)firstPortrait + i), PublicUIMethod.GetShipSpriteName(modelIndex));
			SetSprite((Components)((int)firstTier + i), PublicUIMethod.GetTierSpriteName(modelIndex));
			GetGameObject((Components)((int)firstPortrait + i)).SetActive(true);
			GetGameObject((Components)((int)firstTier + i)).SetActive(true);
			GetGameObject((Components)((int)firstItemBox + i)).SetActive(true);
			GetGameObject((Components)((int)firstTierBack + i)).SetActive(true);
			GetGameObject((Components)((int)firstPortraitBw + i)).SetActive(true);
			GetGameObject((Components)((int)firstSinking + i)).SetActive(false);
			GetGameObject((Components)((int)firstDestroy + i)).SetActive(false);
			GetGameObject((Components)((int)firstSelect + i)).SetActive(false);
			// SetShipDetail writes the shared name, durability and upgrade controls, so after this
			// loop they describe the last ship until SelectShip picks another.
			SetShipDetail(jsonShip, i);
		}
		// Hides the remaining slots of the active layout; e.g. 3 ships in the five-slot layout
		// hide slots 4 and 5.
		for (int j = ships.Count; j < (isShipFive ? 5 : 10); j++)
		{
			GetGameObject((Components)((int)firstTier + j)).SetActive(false);
			GetGameObject((Components)((int)firstSinking + j)).SetActive(false);
			GetGameObject((Components)((int)firstDestroy + j)).SetActive(false);
			GetGameObject((Components)((int)firstSelect + j)).SetActive(false);
			EnableShip(j, false);
		}
	}

	/// <summary>
	/// Shows one ship's name, durability and status marker, then its upgrades. Marker offsets 34
	/// and 39 are Sinking_01_Five and Destroy_01_Five; 85 and 95 are Sinking_01 and Destroy_01, the
	/// same bases SetShipInfo uses.
	/// </summary>
	private void SetShipDetail(JsonBattle.JsonShip ship, int index)
	{
		ShipInfoData shipInfoData = ShipInfo.Find(ship.Kind);
		if (shipInfoData == null)
		{
			WDebug.FLogError("shipinfo is null");
			return;
		}
		Components sinkingMarker;
		Components destroyMarker;
		if (isShipFive)
		{
			sinkingMarker = (Components)(34 + index);
			destroyMarker = (Components)(39 + index);
		}
		else
		{
			sinkingMarker = (Components)(85 + index);
			destroyMarker = (Components)(95 + index);
		}
		SetText(Components.Label_Ship_name_01, NTextManager.Instance.GetText(shipInfoData.Name));
		bool isRemoved = _info.User.IsRemovedShip(ship.UID);
		// Reads as (not removed and durability above 0) or (kind from 101 up on a recon report).
		// Otherwise the label is hidden, and a removed ship gets the sinking marker while a ship
		// at zero durability gets the destroyed marker. Markers are only turned on here;
		// SetShipInfo is what clears them.
		if (!isRemoved && ship.Durability > 0 || (ship.Kind >= 101 && _info.IsRecon))
		{
			GetGameObject(Components.Label_Durability_Price_01).SetActive(true);
			// Current and maximum durability are each passed through ThousandSeparateString and
			// joined with '/'.
			SetText(Components.Label_Durability_Price_01, $"{PublicUIMethod.ThousandSeparateString(ship.Durability)}/{PublicUIMethod.ThousandSeparateString(ship.MaxDurability)}");
		}
		else
		{
			GetGameObject(Components.Label_Durability_Price_01).SetActive(false);
			if (isRemoved)
			{
				GetGameObject(sinkingMarker).SetActive(true);
			}
			else
			{
				GetGameObject(destroyMarker).SetActive(true);
			}
		}
		ShowShipUpgradeInof(ship);
	}

	/// <summary>
	/// Shows one soldier row per unit entry and hides the rest of the ten rows; offset 171 is
	/// Soldier_Item_01_Ten.
	/// </summary>
	private void SetUnitInfo(List<JsonBattle.JsonUnit> units)
	{
		for (int i = 0; i < units.Count; i++)
		{
			SetActive((Components)(171 + i), true);
			SetUnitDetail(i, units[i]);
		}
		for (int j = units.Count; j < 10; j++)
		{
			SetActive((Components)(171 + j), false);
		}
	}

	/// <summary>
	/// Fills soldier row index. Offsets: 281 Sprite_Soldier_01_Ten, 271 Sprite_Soldier_Tier_01_Ten,
	/// 251 Label_Medical_History_01_Ten, 231 Label_Injury_01_Ten, 241 Label_Death_01_Ten, 221
	/// Label_Captive_01_Ten, 321 Annihilation_01_Ten.
	/// </summary>
	private void SetUnitDetail(int index, JsonBattle.JsonUnit unit)
	{
		// Kinds above 100 are lowered by 100 for the sprite lookup, e.g. 103 becomes 3 and 3 stays
		// 3.
		int kind = (unit.Kind > 100) ? (unit.Kind - 100) : unit.Kind;
		SetSprite((Components)(281 + index), PublicUIMethod.GetUnitSpriteName(kind));
		SetSprite((Components)(271 + index), PublicUIMethod.GetTierSpriteName(kind));
		GetGameObject((Components)(281 + index)).SetActive(true);
		GetGameObject((Components)(271 + index)).SetActive(true);
		// Recon reports show the unit count and injured count, and "-" for dead and captive; the
		// annihilation marker is left unchanged.
		if (_info.IsRecon)
		{
			SetText((Components)(251 + index), PublicUIMethod.ThousandSeparateString(unit.Count));
			SetText((Components)(231 + index), PublicUIMethod.ThousandSeparateString(unit.InjuredCount));
			SetText((Components)(241 + index), "-");
			SetText((Components)(221 + index), "-");
			return;
		}
		// Survivors include CaveCount, e.g. 40 survived plus 10 in cave shows 50. The captive
		// label is not written on this path.
		int survivorCount = unit.SurvivedCount + unit.CaveCount;
		SetText((Components)(251 + index), PublicUIMethod.ThousandSeparateString(survivorCount));
		SetText((Components)(231 + index), PublicUIMethod.ThousandSeparateString(unit.InjuredCount));
		SetText((Components)(241 + index), PublicUIMethod.ThousandSeparateString(unit.DeadCount));
		// Zero survivors turns the annihilation marker on; any survivor turns it off.
		if (survivorCount < 1)
		{
			SetActive((Components)(321 + index), true);
		}
		else
		{
			SetActive((Components)(321 + index), false);
		}
	}

	/// <summary>
	/// Kinds below 12 are returned as they are; larger kinds keep their last two digits, e.g. 105
	/// gives 5 and 1203 gives 3.
	/// </summary>
	public int GetTier(int shipKind)
	{
		if (shipKind < 12)
		{
			return shipKind;
		}
		return shipKind % 100;
	}

	/// <summary>
	/// Fills the upgrade rows for a ship only when diffLevel is at most 1. Row offsets are 338
	/// Contents_01, 350 Label_Reinforce_Name_01 and 362 Label_Percent_01. At a higher diffLevel
	/// nothing is touched, so the rows stay as SetDataPlayer or an earlier ship left them.
	/// </summary>
	private void ShowShipUpgradeInof(JsonBattle.JsonShip ship)
	{
		if (_info.diffLevel <= 1)
		{
			for (int i = 0; i < ship.Upgrades.Count; i++)
			{
				SetActive((Components)(338 + i), true);
				SetActive((Components)(350 + i), true);
				SetActive((Components)(362 + i), true);
				ShipUpgradeInfoData shipUpgradeInfoData = ShipUpgradeInfo.Find(ship.Upgrades[i].Kind);
				// The stat text is built even when ShipUpgradeInfo has no entry, since
				// getUpgradeStat does its own lookup through ShipUpgradeInfoExtensions.Get.
				string upgradeStat = $"{getUpgradeStat(ship.Kind, ship.Upgrades[i].Kind, ship.Upgrades[i].Level)}";
				SetText((Components)(362 + i), upgradeStat);
				if (shipUpgradeInfoData != null)
				{
					// The "+{0}%" placeholder is stripped from the description because the value
					// is shown in the matching Label_Percent row.
					SetText((Components)(350 + i), NTextManager.Instance.GetText(shipUpgradeInfoData.Desc).Replace("+{0}%", string.Empty));
				}
			}
			for (int j = ship.Upgrades.Count; j < 12; j++)
			{
				SetActive((Components)(338 + j), false);
			}
		}
	}

	/// <summary>
	/// Makes slot index the selected ship: clears every highlight in the active layout, highlights
	/// this one, stores it in _selectShip and redraws the shared detail controls. An index outside
	/// the ship list changes nothing beyond the empty-fleet case.
	/// </summary>
	private void SelectShip(int index)
	{
		int slotCount = 0;
		Components firstSelect;
		if (isShipFive)
		{
			slotCount = 5;
			firstSelect = Components.Sprite_Select_01_Five;
		}
		else
		{
			slotCount = 10;
			firstSelect = Components.Sprite_Select_01_Ten;
		}
		// With no ships every slot is disabled and the name label shows the no-fleet message.
		if (_info.User.Ship.Count == 0)
		{
			for (int i = 0; i < slotCount; i++)
			{
				EnableShip(i, false);
				SetActive(Components.Label_Durability_Price_01, false);
				SetText(Components.Label_Ship_name_01, NTextManager.Instance.GetText("ERROR_NO_FLEET_INFO"));
			}
		}
		if (index >= 0 && index < _info.User.Ship.Count)
		{
			for (int j = 0; j < slotCount; j++)
			{
				SetActive((Components)((int)firstSelect + j), false);
			}
			SetActive((Components)((int)firstSelect + index), true);
			JsonBattle.JsonShip jsonShip = _info.User.Ship[index];
			_selectShip = jsonShip;
			SetShipDetail(jsonShip, index);
		}
	}

	/// <summary>
	/// Shows or hides a slot's tier background and portrait in the active layout; other slot
	/// controls are handled by the callers.
	/// </summary>
	private void EnableShip(int index, bool enable)
	{
		Components firstTierBack;
		Components firstPortrait;
		if (isShipFive)
		{
			firstTierBack = Components.Sprite_Ship_TierBack_01_Five;
			firstPortrait = Components.Sprite_Ship_Portrait_01_Five;
		}
		else
		{
			firstTierBack = Components.Sprite_Ship_TierBack_01_Ten;
			firstPortrait = Components.Sprite_Ship_Portrait_01_Ten;
		}
		GetGameObject((Components)((int)firstTierBack + index)).SetActive(enable);
		GetGameObject((Components)((int)firstPortrait + index)).SetActive(enable);
	}

	/// <summary>
	/// Fills the missile layout, up to ten rows from offset 413 (Missile_Item_01_Ten). A missile
	/// with both Count and TotalCount at 0 gets no row, but its index is still used, so visible
	/// rows can have gaps.
	/// </summary>
	private void SetMissileInfo(List<JsonBattle.JsonMissile> missiles)
	{
		SetActive(Components.Attack_Power, false);
		SetActive(Components.Durability, false);
		if (_info.IsRecon)
		{
			// Recon reports sort by Count, highest first. List.Sort works in place, so
			// User.Missiles itself is reordered.
			missiles.Sort((JsonBattle.JsonMissile first, JsonBattle.JsonMissile second) => second.Count.CompareTo(first.Count));
		}
		for (int i = 0; i < missiles.Count; i++)
		{
			if (missiles[i].Count > 0 || missiles[i].TotalCount > 0)
			{
				SetActive((Components)(413 + i), true);
				SetMissileDetail(i, missiles[i]);
			}
			else
			{
				SetActive((Components)(413 + i), false);
			}
		}
		for (int j = missiles.Count; j < 10; j++)
		{
			SetActive((Components)(413 + j), false);
		}
	}

	/// <summary>
	/// Offsets: 503 Sprite_Missile_01_Ten, 493 Sprite_Missile_Tier_01_Ten, 473
	/// Label_Missile_Medical_History_01_Ten, 463 Label_Missile_Death_01_Ten, 453
	/// Label_Missile_Captive_01_Ten.
	/// </summary>
	private void SetMissileDetail(int index, JsonBattle.JsonMissile missile)
	{
		SetSprite((Components)(503 + index), PublicUIMethod.GetMissileSpriteName(missile.Kind));
		SetSprite((Components)(493 + index), PublicUIMethod.GetTierSpriteName(missile.Kind));
		// Battle reports show attacked, dead and survived counts; recon reports show only Count in
		// the first label and leave the other two as they were.
		if (!_info.IsRecon)
		{
			SetText((Components)(473 + index), PublicUIMethod.ThousandSeparateString(missile.AttackedCount));
			SetText((Components)(463 + index), PublicUIMethod.ThousandSeparateString(missile.DeadCount));
			SetText((Components)(453 + index), PublicUIMethod.ThousandSeparateString(missile.SurvivedCount));
		}
		else
		{
			SetText((Components)(473 + index), PublicUIMethod.ThousandSeparateString(missile.Count));
		}
	}

	/// <summary>
	/// Only three squadron slots are filled, from offset 379 (AirCraft_Item_01_Five). A slot shows
	/// when a squadron exists at that index, has a positive UID and holds at least one aircraft.
	/// </summary>
	private void SetAircraftInfo(List<JsonBattle.JsonSquadron> squadrons)
	{
		for (int i = 0; i < 3; i++)
		{
			if (i < squadrons.Count && 0 < squadrons[i].UID && 0 < squadrons[i].Aircrafts.Count)
			{
				SetActive((Components)(379 + i), true);
				SetAircraftDetail(i, squadrons[i]);
			}
			else
			{
				SetActive((Components)(379 + i), false);
			}
		}
	}

	/// <summary>
	/// The first aircraft's kind and level choose the icon and grade sprite for the whole squadron,
	/// and its AircraftInfo lookup result is used without a check. Offsets: 384
	/// Sprite_AirCraft_01_Five, 389 Sprite_AirCraft_Tier_01_Five, 394
	/// Label_AirCraftMedical_History_01_Five, 399 Label_AirCraftDeath_01_Five, 404
	/// Aircraft_Annihilation_01.
	/// </summary>
	private void SetAircraftDetail(int index, JsonBattle.JsonSquadron squadron)
	{
		AircraftInfoData aircraftInfoData = AircraftInfo.Find(squadron.Aircrafts[0].Kind, (short)squadron.Aircrafts[0].Level);
		SetSprite((Components)(384 + index), aircraftInfoData.Icon);
		SetSprite((Components)(389 + index), PublicUIMethod.GetAircraftRankSpriteName(aircraftInfoData.Grade));
		if (!_info.IsRecon)
		{
			// Aircraft with durability above 0 count as alive and the rest as lost; e.g.
			// durabilities 5, 0 and 12 give 2 alive and 1 lost.
			int aliveCount = 0;
			int lostCount = 0;
			for (int i = 0; i < squadron.Aircrafts.Count; i++)
			{
				if (squadron.Aircrafts[i].Durability > 0)
				{
					aliveCount++;
				}
				else
				{
					lostCount++;
				}
			}
			SetText((Components)(394 + index), PublicUIMethod.ThousandSeparateString(aliveCount));
			SetText((Components)(399 + index), PublicUIMethod.ThousandSeparateString(lostCount));
			// The annihilation marker is only switched on here, never off.
			if (aliveCount < 1)
			{
				SetActive((Components)(404 + index), true);
			}
			return;
		}
		// Recon reports show the first aircraft's level, or " ?" when diffLevel is above 1, plus
		// its durability.
		if (squadron.Aircrafts[0] != null)
		{
			if (_info.diffLevel <= 1)
			{
				string levelText = string.Format(NTextManager.Instance.GetText("UI_AIRCRAFT_INFO_LEVEL"), PublicUIMethod.ThousandSeparateString(squadron.Aircrafts[0].Level));
				SetText((Components)(394 + index), levelText);
			}
			else
			{
				SetText((Components)(394 + index), " ?");
			}
			SetText((Components)(399 + index), PublicUIMethod.ThousandSeparateString(squadron.Aircrafts[0].Durability));
		}
		else
		{
			SetText((Components)(394 + index), " -");
			SetText((Components)(399 + index), " -");
		}
	}

	/// <summary>
	/// Toggles the expandable panel and is ignored for battle-gap rows. In the lord layout it opens
	/// the first non-empty category in the order ships, soldiers, aircraft; with none it resets the
	/// open flag and raises a no-unit alarm. The missile layout only toggles and shows missile
	/// power. The arrow and battle power label then follow isShowExtWnd.
	/// </summary>
	private void Click_Arrow()
	{
		if (_info.IsBattleGap)
		{
			return;
		}
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		isShowExtWnd = !isShowExtWnd;
		if (_info.ExtWndIndex == 0)
		{
			if (isShipFive)
			{
				GetGameObject(Components.Ship_Item_Five).SetActive(true);
			}
			else
			{
				GetGameObject(Components.Ship_Item_Ten).SetActive(true);
			}
			bool hasShips = _info.User.Ship.Count > 0;
			bool hasSoldiers = _info.combineUnit.Count > 0;
			bool hasAircraft = _info.User.Squadrons.Count > 0;
			// Category backgrounds are grayed when that category is empty; each has an own-side
			// and an enemy-side variant, and only the one matching IsEnemy is shown.
			GetControl<UISprite>(Components.Sprite_Ship_Name_Back_03).gray = !hasShips;
			GetControl<UISprite>(Components.Sprite_Ship_Name_Back_03_1).gray = !hasShips;
			GetControl<UISprite>(Components.Sprite_Ship_Name_Back_02).gray = !hasSoldiers;
			GetControl<UISprite>(Components.Sprite_Ship_Name_Back_02_1).gray = !hasSoldiers;
			GetControl<UISprite>(Components.Sprite_Ship_Name_Back_04).gray = !hasAircraft;
			GetControl<UISprite>(Components.Sprite_Ship_Name_Back_04_1).gray = !hasAircraft;
			SetActive(Components.Sprite_Ship_Name_Back_02, !_info.IsEnemy);
			SetActive(Components.Sprite_Ship_Name_Back_02_1, _info.IsEnemy);
			SetActive(Components.Sprite_Ship_Name_Back_03, !_info.IsEnemy);
			SetActive(Components.Sprite_Ship_Name_Back_03_1, _info.IsEnemy);
			SetActive(Components.Sprite_Ship_Name_Back_04, !_info.IsEnemy);
			SetActive(Components.Sprite_Ship_Name_Back_04_1, _info.IsEnemy);
			if (hasShips)
			{
				ToggleExtensionWindow();
				// SelectShip(0) must come before Click_ShipTap, which does nothing until
				// _selectShip is set.
				SelectShip(0);
				Click_ShipTap();
			}
			else if (hasSoldiers)
			{
				ToggleExtensionWindow();
				Click_SoldierTap();
			}
			else if (hasAircraft)
			{
				ToggleExtensionWindow();
				Click_AirCraftTap();
			}
			else
			{
				isShowExtWnd = false;
				PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
				popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_SYSTEM_NOUNIT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
			// Uses BattlePower rather than the LostBattlePower shown in the header.
			string battlePowerText = $"{NTextManager.Instance.GetText("UI_MAIL_COMBAT_POWER")} : {PublicUIMethod.ThousandSeparateString(_info.User.BattlePower)}";
			SetText(Components.Label_Battle_Power, battlePowerText);
		}
		else if (_info.ExtWndIndex == 1)
		{
			ToggleExtensionWindow();
			string missilePowerText = $"{NTextManager.Instance.GetText("UI_MAIL_COMBAT_POWER")} : {PublicUIMethod.ThousandSeparateString(_info.User.GetMissilePower())}";
			SetText(Components.Label_Battle_Power, missilePowerText);
		}
		BattlePowerOnoff(isShowExtWnd);
		ArrowOnOff(isShowExtWnd);
	}

	/// <summary>
	/// Shared by all ship slot buttons: switches to the ship tab colors, shows the upgrade panel
	/// and selects the ship. SelectShip ignores an index past the ship list, so an empty slot
	/// button changes only the tab colors and panel.
	/// </summary>
	private void Click_Ship(int index)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		SetActive(Components.Ship_Reinforce_03, true);
		labelShipTap.color = Color.white;
		labelSoldierTap.color = Color.gray;
		labelAirCraftTap.color = Color.gray;
		SelectShip(index);
	}

	/// <summary>
	/// Each wrapper passes its fixed zero-based slot index, e.g. the third button passes 2.
	/// </summary>
	private void Click_Ship1()
	{
		Click_Ship(0);
	}

	private void Click_Ship2()
	{
		Click_Ship(1);
	}

	private void Click_Ship3()
	{
		Click_Ship(2);
	}

	private void Click_Ship4()
	{
		Click_Ship(3);
	}

	private void Click_Ship5()
	{
		Click_Ship(4);
	}

	/// <summary>
	/// The ten-slot wrappers pass the same indices as the five-slot ones; SelectShip chooses the
	/// highlight set from isShipFive.
	/// </summary>
	private void Click_Ship1_Ten()
	{
		Click_Ship(0);
	}

	private void Click_Ship2_Ten()
	{
		Click_Ship(1);
	}

	private void Click_Ship3_Ten()
	{
		Click_Ship(2);
	}

	private void Click_Ship4_Ten()
	{
		Click_Ship(3);
	}

	private void Click_Ship5_Ten()
	{
		Click_Ship(4);
	}

	private void Click_Ship6_Ten()
	{
		Click_Ship(5);
	}

	private void Click_Ship7_Ten()
	{
		Click_Ship(6);
	}

	private void Click_Ship8_Ten()
	{
		Click_Ship(7);
	}

	private void Click_Ship9_Ten()
	{
		Click_Ship(8);
	}

	private void Click_Ship10_Ten()
	{
		Click_Ship(9);
	}

	/// <summary>
	/// Shows the ship tab only when a ship has been selected and the list is not empty, then
	/// redraws the upgrades for _selectShip. Soldier and aircraft panels are hidden so one tab is
	/// visible at a time.
	/// </summary>
	private void Click_ShipTap()
	{
		if (_selectShip != null && _info.User.Ship.Count > 0)
		{
			SetActive(Components.Ship_Item_01, true);
			SetActive(Components.Ship_Reinforce_03, true);
			labelShipTap.color = Color.white;
			labelSoldierTap.color = Color.gray;
			labelAirCraftTap.color = Color.gray;
			ShowShipUpgradeInof(_selectShip);
			SetActive(Components.Soldier_Item_02, false);
			SetActive(Components.AirCraft_Item_03, false);
		}
	}

	/// <summary>
	/// Shows the soldier panel when combineUnit has entries and hides the ship and aircraft panels;
	/// with no entries nothing changes.
	/// </summary>
	private void Click_SoldierTap()
	{
		if (_info.combineUnit.Count > 0)
		{
			SetActive(Components.Soldier_Item_02, true);
			labelShipTap.color = Color.gray;
			labelSoldierTap.color = Color.white;
			labelAirCraftTap.color = Color.gray;
			SetActive(Components.Ship_Reinforce_03, false);
			SetActive(Components.Ship_Item_01, false);
			SetActive(Components.AirCraft_Item_03, false);
		}
	}

	/// <summary>
	/// Same pattern for squadrons; this count test is on the raw list, while SetAircraftInfo also
	/// skips squadrons with no UID or no aircraft.
	/// </summary>
	private void Click_AirCraftTap()
	{
		if (_info.User.Squadrons.Count > 0)
		{
			SetActive(Components.AirCraft_Item_03, true);
			labelShipTap.color = Color.gray;
			labelSoldierTap.color = Color.gray;
			labelAirCraftTap.color = Color.white;
			SetActive(Components.Ship_Reinforce_03, false);
			SetActive(Components.Ship_Item_01, false);
			SetActive(Components.Soldier_Item_02, false);
		}
	}

	/// <summary>
	/// The battle power label is visible only while the panel is open.
	/// </summary>
	private void BattlePowerOnoff(bool IsShow)
	{
		SetActive(Components.Label_Battle_Power, IsShow);
	}

	/// <summary>
	/// Exactly one arrow sprite shows: On while open, Off while closed.
	/// </summary>
	private void ArrowOnOff(bool IsShow)
	{
		SetActive(Components.Sprite_Arrow_GuildSetting_Off, !IsShow);
		SetActive(Components.Sprite_Arrow_GuildSetting_On, IsShow);
	}

	/// <summary>
	/// Builds the stat text for one upgrade level. No data for the kind and level returns the kind
	/// number itself, e.g. kind 7 gives "7". Otherwise each buff with a BuffInfo entry adds a space
	/// and its formatted quantity; buffs without an entry are skipped.
	/// </summary>
	public string getUpgradeStat(int shipKind, int upgradeKind, int Level)
	{
		ShipUpgradeInfoData shipUpgradeInfoData = ShipUpgradeInfoExtensions.Get(upgradeKind, Level);
		StringBuilder stringBuilder = new StringBuilder();
		string format = string.Empty;
		if (shipUpgradeInfoData == null)
		{
			return upgradeKind.ToString();
		}
		for (int i = 0; i < shipUpgradeInfoData.BuffUidLength; i++)
		{
			int buffUid = shipUpgradeInfoData.GetBuffUid(i);
			BuffInfoData buffInfoData = BuffInfo.Find(buffUid);
			if (buffInfoData == null)
			{
				continue;
			}
			// The quantity is computed for the level stored on the upgrade data row.
			double quantity = BuffInfoDataExtensions.MakeQuantity(buffInfoData, shipUpgradeInfoData.Level);
			if (BuffInfoDataExtensions.IsPercentage(buffInfoData))
			{
				format = NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT_PERCENT");
				// Percentage buffs are divided by 100 before formatting, e.g. 250 becomes 2.5 in
				// the percent format.
				quantity /= 100.0;
			}
			else
			{
				// Flat buffs use the plain format with a leading "+".
				format = $"+{NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT")}";
			}
			stringBuilder.Append(" ");
			stringBuilder.AppendFormat(format, quantity);
		}
		// The result starts with a space when any buff was appended and is empty when none were.
		return stringBuilder.ToString();
	}
}
