/*
 * Fills one recycled row of a battle-report detail grid from the GridItem_BattleDetailNItem passed
 * at obj[1] to SetGridData. A title row only shows the friendly or enemy heading. A data row draws
 * the commander portrait and name, then picks a panel by ExtWndIndex: 0 is a commander panel with
 * ship, soldier and aircraft tabs, 1 is a missile panel and 2 is a carrier durability panel. The
 * Set*Info methods fill the leaf widgets and store the pixel height each tab needs in shipHeight,
 * airHeight and armyHeight; the tab handlers pass that height to SetExtWndHeight before
 * SetExtensionWindow. Widgets are reached as a first enum member plus an index, so the order of
 * Components is part of the logic.
 */
using System;
using System.Collections.Generic;
using ValtaNix;
using Datas;
using JsonBattle;
using DG.Tweening;
using UnityEngine;
using NDream;
using UserProfile;
using Vector3 = UnityEngine.Vector3;

public class GridItem_BattleDetailN2 : InfinityGridItem
{
	/// <summary>
	/// Many lookups add an offset to the first member of a run, as in Ship_Leaf_01 + i or
	/// Label_Percent_01 + j * 2. Each numbered run must therefore stay contiguous and ascending.
	/// Inserting, removing or reordering members moves every such lookup onto the wrong widget.
	/// </summary>
	enum Components
	{
		Sprite_Tittle,
		Label_Our_Forces,
		Label_Enemy_Troops,
		List_01,
		Button_Arrow_GuildMenu,
		Sprite_Arrow_GuildSetting_Off,
		Sprite_Arrow_GuildSetting_On,
		Lord,
		Texture_Lord,
		Sprite_Lord,
		Label_Lord_Name,
		Missile,
		Label_Missile_Name,
		Carrier,
		Label_Tier,
		Sprite_Carrier_Back,
		Sprite_Carrier_OurBack,
		Label_Carrier_Name,
		Attack_Power,
		Sprite_Fighting_Power_Icon_01,
		Label_Fighting_Power_01,
		Durability,
		Sprite_Fighting_Power_Icon_02,
		Label_Fighting_Power_02,
		Sprite_Our_Forces_Box,
		Sprite_Enemy_Troops_Box,
		ExtensionWindow0,
		Item_01,
		Tab_main,
		Tab_Ship,
		Tab_Ship_On,
		Tab_Ship_Off,
		Tab_AirCraft,
		Tab_AirCraft_On,
		Tab_AirCraft_Off,
		Tab_Soldier,
		Tab_Soldier_On,
		Tab_Soldier_Off,
		/// <summary>
		/// Ship_Slot_01 to 03 are rows of four ship leaves each, turned on by SetShipInfo according
		/// to the ship count. The twelve-entry runs that follow are indexed by a ship's position in
		/// the list.
		/// </summary>
		Ship_Item_01,
		Ship_Slot_01,
		Ship_Slot_02,
		Ship_Slot_03,
		Ship_Leaf_01,
		Ship_Leaf_02,
		Ship_Leaf_03,
		Ship_Leaf_04,
		Ship_Leaf_05,
		Ship_Leaf_06,
		Ship_Leaf_07,
		Ship_Leaf_08,
		Ship_Leaf_09,
		Ship_Leaf_10,
		Ship_Leaf_11,
		Ship_Leaf_12,
		Label_Sinking_Ship_01,
		Label_Sinking_Ship_02,
		Label_Sinking_Ship_03,
		Label_Sinking_Ship_04,
		Label_Sinking_Ship_05,
		Label_Sinking_Ship_06,
		Label_Sinking_Ship_07,
		Label_Sinking_Ship_08,
		Label_Sinking_Ship_09,
		Label_Sinking_Ship_10,
		Label_Sinking_Ship_11,
		Label_Sinking_Ship_12,
		Ship_Leaf_01_Sink,
		Ship_Leaf_02_Sink,
		Ship_Leaf_03_Sink,
		Ship_Leaf_04_Sink,
		Ship_Leaf_05_Sink,
		Ship_Leaf_06_Sink,
		Ship_Leaf_07_Sink,
		Ship_Leaf_08_Sink,
		Ship_Leaf_09_Sink,
		Ship_Leaf_10_Sink,
		Ship_Leaf_11_Sink,
		Ship_Leaf_12_Sink,
		Ship_Leaf_01_Select,
		Ship_Leaf_02_Select,
		Ship_Leaf_03_Select,
		Ship_Leaf_04_Select,
		Ship_Leaf_05_Select,
		Ship_Leaf_06_Select,
		Ship_Leaf_07_Select,
		Ship_Leaf_08_Select,
		Ship_Leaf_09_Select,
		Ship_Leaf_10_Select,
		Ship_Leaf_11_Select,
		Ship_Leaf_12_Select,
		Ship_Leaf_01_Label_Tier,
		Ship_Leaf_02_Label_Tier,
		Ship_Leaf_03_Label_Tier,
		Ship_Leaf_04_Label_Tier,
		Ship_Leaf_05_Label_Tier,
		Ship_Leaf_06_Label_Tier,
		Ship_Leaf_07_Label_Tier,
		Ship_Leaf_08_Label_Tier,
		Ship_Leaf_09_Label_Tier,
		Ship_Leaf_10_Label_Tier,
		Ship_Leaf_11_Label_Tier,
		Ship_Leaf_12_Label_Tier,
		Ship_Leaf_01_Unit,
		Ship_Leaf_02_Unit,
		Ship_Leaf_03_Unit,
		Ship_Leaf_04_Unit,
		Ship_Leaf_05_Unit,
		Ship_Leaf_06_Unit,
		Ship_Leaf_07_Unit,
		Ship_Leaf_08_Unit,
		Ship_Leaf_09_Unit,
		Ship_Leaf_10_Unit,
		Ship_Leaf_11_Unit,
		Ship_Leaf_12_Unit,
		Ship_Leaf_01_Type,
		Ship_Leaf_02_Type,
		Ship_Leaf_03_Type,
		Ship_Leaf_04_Type,
		Ship_Leaf_05_Type,
		Ship_Leaf_06_Type,
		Ship_Leaf_07_Type,
		Ship_Leaf_08_Type,
		Ship_Leaf_09_Type,
		Ship_Leaf_10_Type,
		Ship_Leaf_11_Type,
		Ship_Leaf_12_Type,
		Ship_Leaf_01_Gauge,
		Ship_Leaf_02_Gauge,
		Ship_Leaf_03_Gauge,
		Ship_Leaf_04_Gauge,
		Ship_Leaf_05_Gauge,
		Ship_Leaf_06_Gauge,
		Ship_Leaf_07_Gauge,
		Ship_Leaf_08_Gauge,
		Ship_Leaf_09_Gauge,
		Ship_Leaf_10_Gauge,
		Ship_Leaf_11_Gauge,
		Ship_Leaf_12_Gauge,
		Ship_Reinforce_03,
		/// <summary>
		/// Percent and Reinforce_Name labels alternate, so upgrade j uses Label_Percent_01 + j * 2
		/// and Label_Reinforce_Name_01 + j * 2. The pairs must stay interleaved.
		/// </summary>
		Label_Percent_01,
		Label_Reinforce_Name_01,
		Label_Percent_02,
		Label_Reinforce_Name_02,
		Label_Percent_03,
		Label_Reinforce_Name_03,
		Label_Percent_04,
		Label_Reinforce_Name_04,
		Label_Percent_05,
		Label_Reinforce_Name_05,
		Label_Percent_06,
		Label_Reinforce_Name_06,
		Label_Percent_07,
		Label_Reinforce_Name_07,
		Label_Percent_08,
		Label_Reinforce_Name_08,
		Label_Percent_09,
		Label_Reinforce_Name_09,
		Label_Percent_10,
		Label_Reinforce_Name_10,
		Label_Percent_11,
		Label_Reinforce_Name_11,
		Label_Percent_12,
		Label_Reinforce_Name_12,
		Explanation_01,
		Label_Durability_Price_01,
		Label_Ship_name_01,
		Sprite_Ship_Name_Ourbg,
		Sprite_Ship_Name_Enemybg,
		Soldier_Item_02,
		Soldier_Item,
		Soldier_Leaf_01,
		Soldier_Leaf_02,
		Soldier_Leaf_03,
		Soldier_Leaf_04,
		Soldier_Leaf_05,
		Soldier_Leaf_06,
		Soldier_Leaf_07,
		Soldier_Leaf_08,
		Soldier_Leaf_09,
		Soldier_Leaf_10,
		Soldier_Leaf_11,
		Soldier_Leaf_12,
		Destroyed_01,
		Destroyed_02,
		Destroyed_03,
		Destroyed_04,
		Destroyed_05,
		Destroyed_06,
		Destroyed_07,
		Destroyed_08,
		Destroyed_09,
		Destroyed_10,
		Destroyed_11,
		Destroyed_12,
		Soldier_Leaf_01_Item,
		Soldier_Leaf_02_Item,
		Soldier_Leaf_03_Item,
		Soldier_Leaf_04_Item,
		Soldier_Leaf_05_Item,
		Soldier_Leaf_06_Item,
		Soldier_Leaf_07_Item,
		Soldier_Leaf_08_Item,
		Soldier_Leaf_09_Item,
		Soldier_Leaf_10_Item,
		Soldier_Leaf_11_Item,
		Soldier_Leaf_12_Item,
		Soldier_Leaf_01_Medical_History,
		Soldier_Leaf_02_Medical_History,
		Soldier_Leaf_03_Medical_History,
		Soldier_Leaf_04_Medical_History,
		Soldier_Leaf_05_Medical_History,
		Soldier_Leaf_06_Medical_History,
		Soldier_Leaf_07_Medical_History,
		Soldier_Leaf_08_Medical_History,
		Soldier_Leaf_09_Medical_History,
		Soldier_Leaf_10_Medical_History,
		Soldier_Leaf_11_Medical_History,
		Soldier_Leaf_12_Medical_History,
		Soldier_Leaf_01_Injury,
		Soldier_Leaf_02_Injury,
		Soldier_Leaf_03_Injury,
		Soldier_Leaf_04_Injury,
		Soldier_Leaf_05_Injury,
		Soldier_Leaf_06_Injury,
		Soldier_Leaf_07_Injury,
		Soldier_Leaf_08_Injury,
		Soldier_Leaf_09_Injury,
		Soldier_Leaf_10_Injury,
		Soldier_Leaf_11_Injury,
		Soldier_Leaf_12_Injury,
		Soldier_Leaf_01_Death,
		Soldier_Leaf_02_Death,
		Soldier_Leaf_03_Death,
		Soldier_Leaf_04_Death,
		Soldier_Leaf_05_Death,
		Soldier_Leaf_06_Death,
		Soldier_Leaf_07_Death,
		Soldier_Leaf_08_Death,
		Soldier_Leaf_09_Death,
		Soldier_Leaf_10_Death,
		Soldier_Leaf_11_Death,
		Soldier_Leaf_12_Death,
		Soldier_Leaf_01_Tier,
		Soldier_Leaf_02_Tier,
		Soldier_Leaf_03_Tier,
		Soldier_Leaf_04_Tier,
		Soldier_Leaf_05_Tier,
		Soldier_Leaf_06_Tier,
		Soldier_Leaf_07_Tier,
		Soldier_Leaf_08_Tier,
		Soldier_Leaf_09_Tier,
		Soldier_Leaf_10_Tier,
		Soldier_Leaf_11_Tier,
		Soldier_Leaf_12_Tier,
		Soldier_Leaf_01_Port,
		Soldier_Leaf_02_Port,
		Soldier_Leaf_03_Port,
		Soldier_Leaf_04_Port,
		Soldier_Leaf_05_Port,
		Soldier_Leaf_06_Port,
		Soldier_Leaf_07_Port,
		Soldier_Leaf_08_Port,
		Soldier_Leaf_09_Port,
		Soldier_Leaf_10_Port,
		Soldier_Leaf_11_Port,
		Soldier_Leaf_12_Port,
		Soldier_Leaf_01_Annihilation,
		Soldier_Leaf_02_Annihilation,
		Soldier_Leaf_03_Annihilation,
		Soldier_Leaf_04_Annihilation,
		Soldier_Leaf_05_Annihilation,
		Soldier_Leaf_06_Annihilation,
		Soldier_Leaf_07_Annihilation,
		Soldier_Leaf_08_Annihilation,
		Soldier_Leaf_09_Annihilation,
		Soldier_Leaf_10_Annihilation,
		Soldier_Leaf_11_Annihilation,
		Soldier_Leaf_12_Annihilation,
		AirCraft_Item_03,
		/// <summary>
		/// The aircraft runs hold six entries each, matching K_MAX_LEAF_SQUADRON, and are indexed
		/// by squadron position.
		/// </summary>
		AirCraft_Leaf_01,
		AirCraft_Leaf_02,
		AirCraft_Leaf_03,
		AirCraft_Leaf_04,
		AirCraft_Leaf_05,
		AirCraft_Leaf_06,
		Label_Bunker_Squadron_Grade01,
		Label_Bunker_Squadron_Grade02,
		Label_Bunker_Squadron_Grade03,
		Label_Bunker_Squadron_Grade04,
		Label_Bunker_Squadron_Grade05,
		Label_Bunker_Squadron_Grade06,
		AirCraft_Leaf_01_Port,
		AirCraft_Leaf_02_Port,
		AirCraft_Leaf_03_Port,
		AirCraft_Leaf_04_Port,
		AirCraft_Leaf_05_Port,
		AirCraft_Leaf_06_Port,
		AirCraft_Leaf_01_Medical_History,
		AirCraft_Leaf_02_Medical_History,
		AirCraft_Leaf_03_Medical_History,
		AirCraft_Leaf_04_Medical_History,
		AirCraft_Leaf_05_Medical_History,
		AirCraft_Leaf_06_Medical_History,
		AirCraft_Leaf_01_Injury,
		AirCraft_Leaf_02_Injury,
		AirCraft_Leaf_03_Injury,
		AirCraft_Leaf_04_Injury,
		AirCraft_Leaf_05_Injury,
		AirCraft_Leaf_06_Injury,
		AirCraft_Leaf_01_Sinking,
		AirCraft_Leaf_02_Sinking,
		AirCraft_Leaf_03_Sinking,
		AirCraft_Leaf_04_Sinking,
		AirCraft_Leaf_05_Sinking,
		AirCraft_Leaf_06_Sinking,
		Label_AirCraft_Sinking_01_01,
		Label_AirCraft_Sinking_02_01,
		Label_AirCraft_Sinking_03_01,
		Label_AirCraft_Sinking_04_01,
		Label_AirCraft_Sinking_05_01,
		Label_AirCraft_Sinking_06_01,
		Sprite_Air_Kind_01,
		Sprite_Air_Kind_02,
		Sprite_Air_Kind_03,
		Sprite_Air_Kind_04,
		Sprite_Air_Kind_05,
		Sprite_Air_Kind_06,
		Label_Air_Level_01,
		Label_Air_Level_02,
		Label_Air_Level_03,
		Label_Air_Level_04,
		Label_Air_Level_05,
		Label_Air_Level_06,
		Sprite_Background_00_Ten,
		Sprite_Background_03,
		ExtensionWindow1,
		/// <summary>
		/// The missile runs hold nine entries each, matching K_MAX_LEAF_MISSILE.
		/// </summary>
		Missile_Leaf_01,
		Missile_Leaf_02,
		Missile_Leaf_03,
		Missile_Leaf_04,
		Missile_Leaf_05,
		Missile_Leaf_06,
		Missile_Leaf_07,
		Missile_Leaf_08,
		Missile_Leaf_09,
		Missile_Leaf_01_Medical_History,
		Missile_Leaf_02_Medical_History,
		Missile_Leaf_03_Medical_History,
		Missile_Leaf_04_Medical_History,
		Missile_Leaf_05_Medical_History,
		Missile_Leaf_06_Medical_History,
		Missile_Leaf_07_Medical_History,
		Missile_Leaf_08_Medical_History,
		Missile_Leaf_09_Medical_History,
		Missile_Leaf_01_Injury,
		Missile_Leaf_02_Injury,
		Missile_Leaf_03_Injury,
		Missile_Leaf_04_Injury,
		Missile_Leaf_05_Injury,
		Missile_Leaf_06_Injury,
		Missile_Leaf_07_Injury,
		Missile_Leaf_08_Injury,
		Missile_Leaf_09_Injury,
		Missile_Leaf_01_Death,
		Missile_Leaf_02_Death,
		Missile_Leaf_03_Death,
		Missile_Leaf_04_Death,
		Missile_Leaf_05_Death,
		Missile_Leaf_06_Death,
		Missile_Leaf_07_Death,
		Missile_Leaf_08_Death,
		Missile_Leaf_09_Death,
		Missile_Leaf_01_Tier,
		Missile_Leaf_02_Tier,
		Missile_Leaf_03_Tier,
		Missile_Leaf_04_Tier,
		Missile_Leaf_05_Tier,
		Missile_Leaf_06_Tier,
		Missile_Leaf_07_Tier,
		Missile_Leaf_08_Tier,
		Missile_Leaf_09_Tier,
		Missile_Leaf_01_Port,
		Missile_Leaf_02_Port,
		Missile_Leaf_03_Port,
		Missile_Leaf_04_Port,
		Missile_Leaf_05_Port,
		Missile_Leaf_06_Port,
		Missile_Leaf_07_Port,
		Missile_Leaf_08_Port,
		Missile_Leaf_09_Port,
		Label_Survival_02,
		Label_Death_02,
		Label_Damage_02,
	}
	/// <summary>
	/// Leaf counts per section. Each must equal the length of its numbered run in Components,
	/// because the hide loops walk that many members from the first one.
	/// </summary>
	static int K_MAX_LEAF_SHIP = 12;
	static int K_MAX_LEAF_SQUADRON = 6; // 2012.09.12 Max 대형이 7대형에서 6대형으로 변경되었음.
	static int K_MAX_LEAF_ARMY = 12;
	static int K_MAX_LEAF_MISSILE = 9;

	/// <summary>
	/// Row data set by SetGridData. Every other method reads it without a null check.
	/// </summary>
	GridItem_BattleDetailNItem _info;
	/// <summary>
	/// Whether the extension window should be open. OnClick_Arrow flips it, SetTabInfos forces it
	/// false when there are no units, and the tab handlers and SetMissileInfo pass it to
	/// SetExtensionWindow.
	/// </summary>
	bool isShowExtWnd = false;
	const int m_ciMaxShipUpgradeKind = 12;
	const int npcShipStartIndex = 101; // 이 값 보다 크다면 NPC 함선
	/// <summary>
	/// Heights computed by SetShipInfo, SetAircraftInfo and SetUnitInfo and read by the matching
	/// tab handler. They are written only during SetDataPlayer, so a tab sized before that call
	/// uses the value left by this instance's previous fill, which is 0 on a fresh item.
	/// </summary>
	uint shipHeight = 0;
	uint airHeight = 0;
	uint armyHeight = 0;

	/// <summary>
	/// Last ship picked through OnClick_SelectShip. It stays -1 until the first valid pick on this
	/// instance and is not reset when the row is refilled.
	/// </summary>
	int selectShipIndex = -1;


	/// <summary>
	/// Wires the arrow, the twelve ship leaves and the three tabs. Ship leaves bind by the method
	/// name string "OnClick_SelectShip" with fixed arguments 0 to 11. Renaming that method is
	/// therefore not caught at compile time, and each argument must match its leaf's position.
	/// </summary>
	protected override void BindEvents()
	{
		base.BindEvents();

		BindEvent<UIButton>( Components.Button_Arrow_GuildMenu, new EventDelegate.Callback( OnClick_Arrow ) );

		BindEvent<UIButton>( Components.Ship_Leaf_01, new EventDelegate( this, "OnClick_SelectShip" ), 0 );
		BindEvent<UIButton>( Components.Ship_Leaf_02, new EventDelegate( this, "OnClick_SelectShip" ), 1 );
		BindEvent<UIButton>( Components.Ship_Leaf_03, new EventDelegate( this, "OnClick_SelectShip" ), 2 );
		BindEvent<UIButton>( Components.Ship_Leaf_04, new EventDelegate( this, "OnClick_SelectShip" ), 3 );
		BindEvent<UIButton>( Components.Ship_Leaf_05, new EventDelegate( this, "OnClick_SelectShip" ), 4 );
		BindEvent<UIButton>( Components.Ship_Leaf_06, new EventDelegate( this, "OnClick_SelectShip" ), 5 );
		BindEvent<UIButton>( Components.Ship_Leaf_07, new EventDelegate( this, "OnClick_SelectShip" ), 6 );
		BindEvent<UIButton>( Components.Ship_Leaf_08, new EventDelegate( this, "OnClick_SelectShip" ), 7 );
		BindEvent<UIButton>( Components.Ship_Leaf_09, new EventDelegate( this, "OnClick_SelectShip" ), 8 );
		BindEvent<UIButton>( Components.Ship_Leaf_10, new EventDelegate( this, "OnClick_SelectShip" ), 9 );
		BindEvent<UIButton>( Components.Ship_Leaf_11, new EventDelegate( this, "OnClick_SelectShip" ), 10 );
		BindEvent<UIButton>( Components.Ship_Leaf_12, new EventDelegate( this, "OnClick_SelectShip" ), 11 );

		BindEvent<UIButton>( Components.Tab_Ship, new EventDelegate.Callback( OnClick_ShipTab ) );
		BindEvent<UIButton>( Components.Tab_AirCraft, new EventDelegate.Callback( OnClick_AirCraftTab ) );
		BindEvent<UIButton>( Components.Tab_Soldier, new EventDelegate.Callback( OnClick_SoldierTab ) );

	}

	/// <summary>
	/// Hands the Components enum to the base class; the GetControl, GetGameObject, SetActive,
	/// SetText and SetSprite calls below all take its members.
	/// </summary>
	public override void BindControls()
	{
		base.BindControls();

		BindControl<GridItem_BattleDetailN2.Components>();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData( obj );

		// Only obj[1] is read. If it is not a GridItem_BattleDetailNItem, the method returns after
		// the base call and the widgets keep whatever the previous row left on them.
		_info = obj[1] as GridItem_BattleDetailNItem;

		if ( _info == null )
			return;

		// Title rows hide the whole list and show one heading chosen by IsEnemy.
		if ( _info.IsTitle ) {
			SetActive( Components.List_01, false );
			SetActive( Components.Sprite_Tittle , true );
			SetActive( Components.Label_Our_Forces, !_info.IsEnemy );
			SetActive( Components.Label_Enemy_Troops, _info.IsEnemy );
		}
		else {
			SetActive( Components.List_01, true );
			SetActive( Components.Sprite_Tittle , false );
			SetActive( Components.Sprite_Enemy_Troops_Box , _info.IsEnemy );
			SetActive( Components.Sprite_Our_Forces_Box , !_info.IsEnemy );

			// Runs for every data row before the panel switch, because it also writes the
			// panel-specific labels for ExtWndIndex 1 and 2.
			SetUserInfo( _info.User );

			if ( _info.ExtWndIndex == 0 ) {
				SetActive( Components.Lord, true );
				SetActive( Components.Missile, false );
				SetActive( Components.Carrier, false );
				SetActive( Components.Button_Arrow_GuildMenu, true );

				// SetTabInfos opens and sizes a tab before SetDataPlayer fills the leaves and
				// recomputes the three heights, so this first sizing uses the heights from the
				// previous fill.
				SetTabInfos();
				SetDataPlayer();
			}
			else if ( _info.ExtWndIndex == 1 ) {
				SetActive( Components.Lord, false );
				SetActive( Components.Missile, true );
				SetActive( Components.Carrier, false );
				SetActive( Components.Button_Arrow_GuildMenu, true );

				// The missile panel sizes and opens its window at the end of SetMissileInfo, so no
				// tab logic runs here.
				SetMissileInfo( _info.User.Missiles );
			}
			else if ( _info.ExtWndIndex == 2 ) {
				SetActive( Components.Lord, false );
				SetActive( Components.Missile, false );
				SetActive( Components.Carrier, true );

				// The carrier panel has no extension window. The arrow is hidden and only the
				// durability line, written in SetUserInfo, is shown.
				SetActive( Components.Button_Arrow_GuildMenu, false );

				SetActive( Components.Attack_Power, false );
				SetActive( Components.Durability, true );
			}
		}
	}

	// 유저정보
	void SetUserInfo(JsonBattle.BATTLE_RESULT user)
	{
		// 이미지
		SetActive( Components.Sprite_Lord, false );
		// Both portrait widgets start hidden, and the profile callback turns on one of them, so
		// the branch it takes decides what shows.
		SetActive( Components.Texture_Lord, false );

		// A new manager and request are made on every call. The request carries the lord image id
		// and a non-null path, with null turned into an empty string.
		UserProfile.ProfileImageManager sProfileImageManager = new UserProfile.ProfileImageManager();
		UserProfile.ProfileImage gotProfileImage = new UserProfile.ProfileImage();

		gotProfileImage.imageID = user.LordImage;
		gotProfileImage.profilePath = user.ProfilePath == null ? string.Empty : user.ProfilePath;

		// The callback picks the portrait. Id 0 with no lord name gives the empire flag, and id 0
		// with a name starting with '@' gives the boss image. Any other id without a texture gives
		// the small sprite for that id, and a loaded texture goes into Texture_Lord.
		sProfileImageManager.GetOtherProfileImage( gotProfileImage, delegate( UserProfile.ProfileImage profile )
		{
			if ( profile.imageID == 0 ) {
				if ( string.IsNullOrEmpty( user.LordName ) ) {
					SetSprite( Components.Sprite_Lord, PublicUIMethod.GetEmpireFlagImage(), false );

					SetActive( Components.Sprite_Lord, true );
				}
				else {
					SetActive( Components.Sprite_Lord, true );

					if ( user.LordName.IndexOf( '@' ) == 0 ) {
						SetSprite( Components.Sprite_Lord, PublicUIMethod.GetEmpireBossImage (), false );
					}
					else {
						// Reached only with imageID 0 and a name not starting with '@', so it asks
						// for the small image of id 0.
						SetSprite( Components.Sprite_Lord, UserProfile.Common.GetSmallImageName2( profile.imageID ), false );
					}
				}
			}
			else if ( profile.profileTexutre == null ) {
				SetActive( Components.Sprite_Lord, true );

				SetSprite( Components.Sprite_Lord, UserProfile.Common.GetSmallImageName2( profile.imageID ), false );
			}
			else {
				GetControl<UITexture>( Components.Texture_Lord ).mainTexture = profile.profileTexutre;

				SetActive( Components.Texture_Lord, true );
			}
		});

		// An empty lord name takes this branch except on a carrier row. The missile label below is
		// then not written.
		if ( string.IsNullOrEmpty( user.LordName ) && _info.ExtWndIndex != 2 ) {
			SetText( Components.Label_Lord_Name, PublicUIMethod.MergeGuildAndLordName( NTextManager.Instance.GetText( "EMPIRE_GUARD_GUILD" ), NTextManager.Instance.GetText( "EMPIRE_GUARD" ) ) );
		}
		else if ( _info.ExtWndIndex == 0 ) {
			// Commander panel: the guild name is merged with the lord name after the lord name
			// passes through AiNameInfo.Parse.
			SetText( Components.Label_Lord_Name, PublicUIMethod.MergeGuildAndLordName( user.GuildName, Datas.AiNameInfo.Parse( user.LordName ) ) );
		}
		else if ( _info.ExtWndIndex == 1 ) {
			// Missile panel: the label gets fixed text from the text table instead of the user's
			// name.
			string characterNum = NTextManager.Instance.GetText( "UI_MAIL_BATTLE_REPORT_MISSILE_INFO" );
			SetText( Components.Label_Missile_Name, characterNum );
		}
		else if ( _info.ExtWndIndex == 2 ) {
			// Carrier panel: the Find result is used without a check, so the carrier kind must
			// exist in CarrierInfo.
			CarrierInfoData carrierInfo = Datas.CarrierInfo.Find( user.Carrier.Kind );
			SetText( Components.Label_Tier, PublicUIMethod.GetTierString( carrierInfo.Kind ) );

			SetActive( Components.Sprite_Carrier_Back, _info.IsEnemy );
			SetActive( Components.Sprite_Carrier_OurBack, !_info.IsEnemy );

			SetText( Components.Label_Carrier_Name, NTextManager.Instance.GetText( carrierInfo.Name ) );
			// The HP format gets CurDurability as {0} and MaxRepairDurability as {1}.
			SetText( Components.Label_Fighting_Power_02, string.Format( NTextManager.Instance.GetText( "UI_BATTLEREPORT_CARRIER_HP" ), user.Carrier.CurDurability, user.Carrier.MaxRepairDurability ) );
		}
	}

	/// <summary>
	/// Grays each tab's off-sprite when its list is empty, then opens the first non-empty tab in
	/// the order ships, soldiers, aircraft. The window is toggled before the tab handler sizes it.
	/// Soldier data comes from combineUnit, not from the user record.
	/// </summary>
	void SetTabInfos()
	{
		bool isShowTab01 = _info.User.Ship.Count > 0;
		bool isShowTab02 = _info.combineUnit.Count > 0;
		bool isShowTab03 = _info.User.Squadrons.Count > 0;

		GetControl<UISprite>( Components.Tab_Ship_Off ).color = isShowTab01 ? Color.white : Color.gray;
		GetControl<UISprite>( Components.Tab_Soldier_Off ).color = isShowTab02 ? Color.white : Color.gray;
		GetControl<UISprite>( Components.Tab_AirCraft_Off ).color = isShowTab03 ? Color.white : Color.gray;

		// 현재는 함선이 제일
		if ( isShowTab01 == true ) {
			ToggleExtensionWindow();

			OnClick_ShipTab();
		}
		else if ( isShowTab02 == true ) {
			ToggleExtensionWindow();

			OnClick_SoldierTab();
		}
		else if ( isShowTab03 == true ) {
			ToggleExtensionWindow();

			OnClick_AirCraftTab();
		}
		else {
			// With no ships, soldiers or squadrons, the window is marked closed and an
			// ERROR_SYSTEM_NOUNIT alarm popup opens instead. This also happens each time
			// OnClick_Arrow re-runs this method on such a row.
			isShowExtWnd = false;
			PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg", "UI Root", true );
			alarmDlg.Set( NTextManager.Instance.GetText( "ERROR_SYSTEM_NOUNIT" ), "Round_Alarm",
				UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty );
		}
	}

	/// <summary>
	/// Fills every section of the commander panel. The lost-power line shows only outside recon.
	/// Each section's leaves are hidden in full before its Set*Info call turns on the used ones, so
	/// leaves from an earlier row don't linger.
	/// </summary>
	void SetDataPlayer()
	{
		SetActive( Components.Durability, false );

		if ( _info.IsRecon == false ) {
			SetActive( Components.Attack_Power, true );

			// The comparison is made after an int cast, so any value that casts to 0 prints "-"
			// instead of a number.
			if ( (int)_info.User.LostBattlePower == 0 ) {
				SetText( Components.Label_Fighting_Power_01, "-" );
			}
			else {
				SetText( Components.Label_Fighting_Power_01, PublicUIMethod.ThousandSeparateString( _info.User.LostBattlePower ) );
			}
		}
		else {
			SetActive( Components.Attack_Power, false );
		}

		for ( int index = 0; index < K_MAX_LEAF_SHIP; index++ ) {
			SetActive( Components.Ship_Leaf_01 + index, false );
		}

		SetShipInfo( _info.User.Ship );

		for ( int index = 0; index < K_MAX_LEAF_SQUADRON; index++ ) {
			SetActive( Components.AirCraft_Leaf_01 + index, false );
		}

		SetAircraftInfo( _info.User.Squadrons );

		for ( int index = 0; index < K_MAX_LEAF_ARMY; index++ )
			SetActive( Components.Soldier_Leaf_01 + index, false );

		SetUnitInfo( _info.combineUnit );
	}

	/// <summary>
	/// Writes one ship's upgrade lines into the shared reinforce labels, only when diffLevel is 1
	/// or less. Upgrade j goes to the j-th Percent/Name pair, and labels past the upgrade count are
	/// not cleared. A name label is updated only when ShipUpgradeInfo knows the kind; otherwise it
	/// keeps earlier text.
	/// </summary>
	void ShowShipUpgradeInof( JsonBattle.JsonShip ship )
	{
		if ( _info.diffLevel <= 1 ) {
			for ( int j = 0; j < ship.Upgrades.Count; ++j ) {
                Datas.ShipUpgradeInfoData upgradeInfo = Datas.ShipUpgradeInfo.Find( ship.Upgrades[ j ].Kind );

				string valueString = string.Format( "{0}", getUpgradeStat(ship.Kind - 1, ship.Upgrades[ j ].Kind, ship.Upgrades[ j ].Level ) );
				SetText( Components.Label_Percent_01 + j * 2, valueString );

				if ( upgradeInfo != null ) {
					SetActive( Components.Label_Reinforce_Name_01 + j * 2, true );
					// The "+{0}%" placeholder is stripped from the description because the value
					// already shows in the paired percent label.
					SetText( Components.Label_Reinforce_Name_01 + j * 2, NTextManager.Instance.GetText( upgradeInfo.Desc ).Replace( "+{0}%", string.Empty ) );
				}
			}
		}
	}

	//업그레이드 증가 버프 수치 값을 받아와 스트링으로 변환한다.
	string getUpgradeStat(int curShipTierIndex, int upgradeKind, int Level)
	{
		// Builds one text by appending a space plus one formatted value per buff of this kind and
		// level. If the kind and level have no data, the kind number itself is returned. Buffs
		// missing from BuffInfo are skipped, so the result can be empty.
		ShipUpgradeInfoData upgradeData = ShipUpgradeInfoExtensions.Get( upgradeKind, Level );
		string value = String.Empty;
		string result = string.Empty;

		if ( upgradeData == null ) {
			return upgradeKind.ToString();
		}

		for ( int buffIndex = 0; buffIndex < upgradeData.BuffUidLength; ++buffIndex ) {
			int buffUID = upgradeData.GetBuffUid( buffIndex );
			Datas.BuffInfoData buffInfo = Datas.BuffInfo.Find( buffUID );

			if ( buffInfo == null ) {
				continue;
			}

			double Quantity = buffInfo.MakeQuantity(upgradeData.Level, false );

			// Percentage buffs are divided by 100 before formatting, so a quantity of 1500 is
			// formatted as 15. Other buffs get "+" in front of their format text, so two such
			// buffs give " +a +b".
			if ( buffInfo.IsPercentage() ) {
				value = NTextManager.Instance.GetText( "SHIP_UPGRADE_FORMAT_PERCENT" );
				Quantity = Quantity / 100.0;
			}
			else {
				value = string.Format( "+{0}", NTextManager.Instance.GetText( "SHIP_UPGRADE_FORMAT" ) );
			}

			result += " ";
			result += string.Format( value, Quantity );
		}
		return result;
	}

	void SetShipInfo(List<JsonShip> ships)
	{
		int i;
		// Four leaves per row, using integer division that truncates toward zero. For example, 0
		// ships gives (-1)/4 + 1 = 1 row, 4 ships give 1, 5 give 2 and 12 give 3.
		int rowCount = ( ships.Count - 1 ) / 4 + 1;

		// The background grows 111 px per row plus 20, so 2 rows give 242.
		GetControl<UISprite>( Components.Sprite_Background_00_Ten ).height = rowCount * 111 + 20;

		for ( i = 0; i < rowCount; i++ ) {
			GetGameObject( Components.Ship_Slot_01 + i ).SetActive( true );
		}

		// Slots after the last ship in the final row are hidden.
		for ( i = 0; i < rowCount * 4; i++ ) {
			if ( ships.Count <= i ) {
				GetGameObject( Components.Ship_Leaf_01 + i ).SetActive( false );
			}
			else {
				JsonShip ship = ships[ i ];
				ShipInfoData shipInfo = ShipInfo.Find( ship.Kind );
				// A missing ShipInfo ends the whole method. Later leaves stay unset, and
				// shipHeight and the reinforce panel position are not updated.
				if ( shipInfo == null ) {
					return;
				}

				int modelIndex = shipInfo.ModelIndex;
				SetSprite( Components.Ship_Leaf_01_Unit + i, PublicUIMethod.GetShipSpriteName( modelIndex ), false );
				SetText( Components.Ship_Leaf_01_Label_Tier + i, PublicUIMethod.GetTierString( modelIndex ) );

				// 원래 보이는 상태
				GetGameObject( Components.Ship_Leaf_01 + i ).SetActive( true );

				// 안보이는 상태
				GetGameObject( Components.Ship_Leaf_01_Sink + i ).SetActive( false );
				GetGameObject( Components.Ship_Leaf_01_Select + i ).SetActive( false );

				ShipInfoData info = ShipInfo.Find( ship.Kind );
				if ( info == null ) {
					NDream.WDebug.FLogError( "shipinfo is null" );
					return;
				}

				SetSprite( Components.Ship_Leaf_01_Type + i, PublicUIMethod.GetShipUnitClassString( info.Type ), false );
				// 함선 파괴 가능성을 판단.
				bool isRemovedShip = _info.User.IsRemovedShip( ship.UID );

				// Fill fraction of the gauge; for example, 300 of 1200 durability gives 0.25.
				GetControl<UIProgressBar>( Components.Ship_Leaf_01_Gauge + i ).value = ship.Durability / ( float )ship.MaxDurability;

				// A ship counts as lost when IsRemovedShip reports it or its durability is 1 or
				// less. Lost ships with durability above 0 read FULLYDESTROYED; durability 0 or
				// below reads SINK.
				if ( IsRemoveShip( isRemovedShip , ship.Durability , ship.Kind) ) {
					GetGameObject( Components.Label_Durability_Price_01 ).SetActive( false );
					GetGameObject( Components.Ship_Leaf_01_Sink + i ).SetActive( true );

					if ( ship.Durability > 0 ) {
						SetText( Components.Label_Sinking_Ship_01 + i, NTextManager.Instance.GetText( "UI_MAIL_BATTLE_REPORT_SHIP_STATUS_FULLYDESTROYED" ) );
					}
					else {
						SetText( Components.Label_Sinking_Ship_01 + i, NTextManager.Instance.GetText( "UI_MAIL_BATTLE_REPORT_SHIP_STATUS_SINK" ) );
					}
				}
				else {
					// Label_Durability_Price_01 is one shared label, so each pass overwrites it.
					// After the loop, it and the upgrade labels show the last ship drawn.
					GetGameObject( Components.Label_Durability_Price_01 ).SetActive( true );
					SetText( Components.Label_Durability_Price_01, string.Format( "{0}/{1}", PublicUIMethod.ThousandSeparateString( ship.Durability ), PublicUIMethod.ThousandSeparateString( ship.MaxDurability ) ) );
				}

				ShowShipUpgradeInof( ship );

				// Only ship 0 sets the name label here, during the first pass. OnClick_SelectShip
				// redraws the whole detail area for the picked ship.
				if ( i == 0 ) {
					SetShipDetail( ship, 0 );
				}
			}
		}

		// Layout at 115 px per row. For 2 rows, the reinforce panel sits at y = -370 and
		// shipHeight is 230 + 530 = 760.
		int height = rowCount * 115;

		GetGameObject( Components.Ship_Reinforce_03 ).transform.localPosition = new Vector3( 0, -( height + 140 ) );

		shipHeight = ( uint )( height + 150 + 380 );
	}

	bool IsRemoveShip(bool _removeShip , int durability, int shipKind)
	{
		// True when the ship is listed as removed or has durability 1 or below.
		if ( _removeShip || durability <= 1 )
			return true;

		return false;
	}

	void SetAircraftInfo( List<JsonSquadron> squadrons)
	{
		// Same four-per-row count as ships. The background is 230 px per row plus 20, so 5
		// squadrons (2 rows) give 480.
		int rowCount = ( squadrons.Count - 1 ) / 4 + 1;

		GetControl<UISprite>( Components.Sprite_Background_03 ).height = ( rowCount ) * 230 + 20;

		// All six leaves, kind icons and level labels start hidden. Sinking overlays are reset
		// only for squadrons in the list, and grade labels are not reset.
		for ( int i = 0; i < K_MAX_LEAF_SQUADRON; ++i ) {
			GetGameObject( Components.AirCraft_Leaf_01 + i ).SetActive( false );
			SetActive( Components.Sprite_Air_Kind_01 + i, false );
			SetActive( Components.Label_Air_Level_01 + i, false );
		}

		for ( int i = 0; i < squadrons.Count; ++i ) {
			// 파괴되었는가...
			SetActive( Components.AirCraft_Leaf_01_Sinking + i, false );

			// A leaf shows only for a squadron with a positive UID and at least one aircraft. Its
			// icon, grade and level come from the first aircraft's kind and level.
			if ( i < squadrons.Count && squadrons[ i ].UID > 0 && squadrons[ i ].Aircrafts .Count > 0) {
				SetActive( Components.AirCraft_Leaf_01 + i, true );
				JsonSquadron squadron = squadrons[ i ];

				// Find is keyed by kind and level, and the result is used without a check, so that
				// pair must exist in AircraftInfo.
				AircraftInfoData aircraft = AircraftInfo.Find( squadron.Aircrafts[ 0 ].Kind, (short)squadron.Aircrafts[ 0 ].Level );

				SetSprite( Components.AirCraft_Leaf_01_Port + i, aircraft.Icon, false );

				SetActive( Components.Label_Bunker_Squadron_Grade01 + i, true );
				SetText( Components.Label_Bunker_Squadron_Grade01 + i, PublicUIMethod.GetSquadronGradeStringKey( aircraft.Grade ) );
				SetTextColor( Components.Label_Bunker_Squadron_Grade01 + i, PublicUIMethod.GetColorAircraftGrade( aircraft.Grade ) );

				// CC Ui;
				// 다음번 대형 스킬 아이콘에 있는 정보를 뺏어옴. GridItem_BattleAirIconItem();
				if ( squadron.CCList != null && squadron.CCList.Count > 0 ) {
					CrowdControlUiInfoData info = Datas.CrowdControlUiInfo.Find( squadron.CCList[ 0 ].CrowdKind );
					SetActive( Components.Sprite_Air_Kind_01 + i, true );
					SetSprite( Components.Sprite_Air_Kind_01 + i, info.Icon, false );
				}

				SetActive( Components.Label_Air_Level_01 + i, true );
				SetText( Components.Label_Air_Level_01 + i, PublicUIMethod.GetLevelString(aircraft.Level) );

				if ( _info.IsRecon == false ) {
					int existCount = 0;
					int lostCount = 0;

					// Aircraft with durability above 0 count as alive. For example, durabilities
					// 50, 0 and 10 give 2 alive and 1 lost. When none are alive, the sinking
					// overlay shows the DIE text.
					for ( int k = 0; k < squadron.Aircrafts.Count; k++ ) {
						if ( squadron.Aircrafts[ k ].Durability > 0 ) {
							existCount++;
						}
						else {
							lostCount++;
						}
					}

					SetText( Components.AirCraft_Leaf_01_Medical_History + i, PublicUIMethod.ThousandSeparateString( existCount ) );
					SetText( Components.AirCraft_Leaf_01_Injury + i, PublicUIMethod.ThousandSeparateString( lostCount ) );

					if ( existCount < 1 ) {
						SetActive( Components.AirCraft_Leaf_01_Sinking + i, true );
						SetText( Components.Label_AirCraft_Sinking_01_01 + i, NTextManager.Instance.GetText( "UI_MAIL_COMBAT_AIRCRAFT_STATUS_DIE" ) );
					}
				} else if ( squadron.Aircrafts[ 0 ] != null ) {
					if ( _info.diffLevel <= 1 ) {
						string qt = string.Format( NTextManager.Instance.GetText( "UI_AIRCRAFT_INFO_LEVEL" ), PublicUIMethod.ThousandSeparateString(squadron.Aircrafts[0].Level) );
						SetText( Components.AirCraft_Leaf_01_Medical_History + i, qt );
					} else {
						SetText( Components.AirCraft_Leaf_01_Medical_History + i, " ?" );
					}
					SetText( Components.AirCraft_Leaf_01_Injury + i, PublicUIMethod.ThousandSeparateString( squadron.Aircrafts[ 0 ].Durability ) );
				} else {
					SetText( Components.AirCraft_Leaf_01_Medical_History + i, " -" );
					SetText( Components.AirCraft_Leaf_01_Injury + i, " -" );
				}
			}
			else {
				SetActive( Components.AirCraft_Leaf_01 + i, false );
			}
		}

		// The window height is 200 px per row plus 150, so 2 rows give 550.
		airHeight = ( uint )( rowCount * 200 + 150 );
	}

	/// <summary>
	/// Fills one soldier leaf per unit in list order. Leaves past the list stay hidden from
	/// SetDataPlayer's loop.
	/// </summary>
	void SetUnitInfo(List<JsonUnit> units)
	{
		for ( int i = 0; i < units.Count; i++ ) {
			SetActive( Components.Soldier_Leaf_01 + i, true );

			JsonUnit unit = units[ i ];

			// Kinds above 100 drop by 100 for sprite and tier, so 103 and 3 share art, while 100
			// stays 100.
			int modelIndex = unit.Kind > 100 ? unit.Kind - 100 : unit.Kind;

			SetSprite( Components.Soldier_Leaf_01_Port + i, PublicUIMethod.GetUnitSpriteName( modelIndex ), false );
			SetText( Components.Soldier_Leaf_01_Tier + i, PublicUIMethod.GetTierString( modelIndex ) );

			GetGameObject( Components.Soldier_Leaf_01_Port + i ).SetActive( true );
			GetGameObject( Components.Soldier_Leaf_01_Tier + i ).SetActive( true );

			// Recon shows the reported count and injured count, with "-" for deaths. The
			// annihilation mark is not touched in this branch.
			if ( _info.IsRecon == true ) {
				SetText( Components.Soldier_Leaf_01_Medical_History + i, PublicUIMethod.ThousandSeparateString( unit.Count ) );
				SetText( Components.Soldier_Leaf_01_Injury + i, PublicUIMethod.ThousandSeparateString( unit.InjuredCount ) );
				SetText( Components.Soldier_Leaf_01_Death + i, "-" );
			}
			else {
				// Survivors include CaveCount; for example, 40 survived plus 10 in caves shows 50.
				// The annihilation mark appears only when that sum is below 1.
				int survived = unit.SurvivedCount + unit.CaveCount;

				SetText( Components.Soldier_Leaf_01_Medical_History + i, PublicUIMethod.ThousandSeparateString( survived ) );
				SetText( Components.Soldier_Leaf_01_Injury + i, PublicUIMethod.ThousandSeparateString( unit.InjuredCount ) );
				SetText( Components.Soldier_Leaf_01_Death + i, PublicUIMethod.ThousandSeparateString( unit.DeadCount ) );
				SetActive( Components.Soldier_Leaf_01_Annihilation + i, ( survived < 1 ));
			}
		}

		int lineCount = ( units.Count - 1 ) / 4 + 1;
		// Four leaves per line at 240 px plus 150. For example, 5 units give 2 lines and 630; an
		// empty list still counts as 1 line, giving 390.
		armyHeight = ( uint )( lineCount * 240 + 150 );
	}

	/// <summary>
	/// Draws the missile panel and opens its window itself.
	/// </summary>
	void SetMissileInfo(List<JsonMissile> missiles)
	{
		SetActive( Components.Attack_Power, false );
		SetActive( Components.Durability, false );

		// List.Sort works in place, so in recon _info.User.Missiles stays reordered by Count,
		// largest first, for any later call.
		if ( _info.IsRecon ) {
			missiles.Sort((JsonMissile first, JsonMissile second)=>{
				return second.Count.CompareTo( first.Count );
			});
		}

		for ( int i = 0; i < missiles.Count; i++ ) {
			// A leaf shows when Count or TotalCount is above 0. Its three labels are first reset
			// to 0.
			if ( missiles[ i ].Count > 0 || missiles[i].TotalCount > 0 ) {
				SetActive( Components.Missile_Leaf_01 + i, true );
				JsonMissile missile = missiles[ i ];

				SetSprite( Components.Missile_Leaf_01_Port + i, PublicUIMethod.GetMissileSpriteName( missile.Kind ), false );
				SetText( Components.Missile_Leaf_01_Tier + i, PublicUIMethod.GetTierString( missile.Kind ) );

				SetText( Components.Missile_Leaf_01_Medical_History + i, PublicUIMethod.ThousandSeparateString(0) );
				SetText( Components.Missile_Leaf_01_Injury + i, PublicUIMethod.ThousandSeparateString( 0 ) );
				SetText( Components.Missile_Leaf_01_Death + i, PublicUIMethod.ThousandSeparateString( 0 ) );

				// Outside recon, the three labels take AttackedCount, DeadCount and SurvivedCount
				// in that order. Recon writes only Count to the first label and leaves the other
				// two at 0.
				if ( _info.IsRecon == false ) {
					SetText( Components.Missile_Leaf_01_Medical_History + i, PublicUIMethod.ThousandSeparateString( missile.AttackedCount ) );
					SetText( Components.Missile_Leaf_01_Injury + i, PublicUIMethod.ThousandSeparateString( missile.DeadCount ) );
					SetText( Components.Missile_Leaf_01_Death + i, PublicUIMethod.ThousandSeparateString( missile.SurvivedCount ) );
				} else {
					SetText( Components.Missile_Leaf_01_Medical_History + i, PublicUIMethod.ThousandSeparateString( missile.Count ) );
				}
			}
			else {
				SetActive( Components.Missile_Leaf_01 + i, false );
			}
		}

		// Leaves past the list end are hidden here; leaves inside the list with zero counts were
		// hidden above.
		for ( int i = missiles.Count; i < K_MAX_LEAF_MISSILE; ++i ) {
			SetActive( Components.Missile_Leaf_01 + i, false );
		}

		// Four leaves per row, so 9 missiles give 3 rows and a height of 3 * 220 + 50 = 710.
		int rowCount = ( missiles.Count - 1 ) / 4 + 1;

		SetExtWndHeight( ( uint )( rowCount * 220 + 50 ) );
		SetExtensionWindow( isShowExtWnd, _selectExtWndIndex );
	}

	/// <summary>
	/// Writes the shared detail area for one ship: its name, durability text and upgrade lines. The
	/// index picks the leaf that a removed ship switches back on.
	/// </summary>
	void SetShipDetail(JsonShip ship, int index)
	{
		ShipInfoData info = ShipInfo.Find( ship.Kind );
		if ( info== null ) {
			NDream.WDebug.FLogError( "shipinfo is null" );
			return;
		}

		Components cmp =  Components.Ship_Leaf_01 + index;

		SetText( Components.Label_Ship_name_01, NTextManager.Instance.GetText( info.Name ) );

		// 함선 파괴 가능성을 판단.
		bool isRemovedShip = _info.User.IsRemovedShip( ship.UID );

		//내구도 값을 넣는다
		if ( ( isRemovedShip == false && ship.Durability > 0 ) ||
				( ship.Kind >= npcShipStartIndex && _info.IsRecon == true ) ) {

			GetGameObject( Components.Label_Durability_Price_01 ).SetActive( true );
			SetText( Components.Label_Durability_Price_01, string.Format( "{0}/{1}", PublicUIMethod.ThousandSeparateString( ship.Durability ),
				PublicUIMethod.ThousandSeparateString( ship.MaxDurability ) ) );
		}
		else {
			GetGameObject( Components.Label_Durability_Price_01 ).SetActive( false );

			if ( isRemovedShip ) {
				GetGameObject( cmp ).SetActive( true );
			}
		}

		ShowShipUpgradeInof( ship );
	}

	/// <summary>
	/// Ignored while IsBattleGap is set. Otherwise it flips isShowExtWnd and syncs the two arrow
	/// sprites to it. Commander rows re-run SetTabInfos, which toggles the window and reopens the
	/// first non-empty tab; missile rows only toggle.
	/// </summary>
	void OnClick_Arrow()
	{
		if ( _info.IsBattleGap )
			return;

		AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE );

		isShowExtWnd = !isShowExtWnd;

		if ( _info.ExtWndIndex == 0 ) {
			SetTabInfos();
		}
		else if ( _info.ExtWndIndex == 1 ) {
			ToggleExtensionWindow();
		}

		SetActive( Components.Sprite_Arrow_GuildSetting_Off, !isShowExtWnd );
		SetActive( Components.Sprite_Arrow_GuildSetting_On, isShowExtWnd );
	}

	/// <summary>
	/// Returns when its list is empty. Otherwise it applies the height cached by SetShipInfo,
	/// applies isShowExtWnd, swaps the On/Off sprites and shows only the ship panel. It then picks
	/// ship 0 through OnClick_SelectShip, which plays the click sound.
	/// </summary>
	void OnClick_ShipTab()
	{
		if ( _info.User.Ship.Count <= 0 ) {
			return;
		}

		SetExtWndHeight( shipHeight );
		SetExtensionWindow( isShowExtWnd, _selectExtWndIndex );

		SetActive( Components.Tab_Ship_On, true );
		SetActive( Components.Tab_AirCraft_On, false );
		SetActive( Components.Tab_Soldier_On, false );

		SetActive( Components.Tab_Ship_Off, false );
		SetActive( Components.Tab_AirCraft_Off, true );
		SetActive( Components.Tab_Soldier_Off, true );

		SetActive( Components.Ship_Item_01, true );
		SetActive( Components.Ship_Reinforce_03, true );
		SetActive( Components.Soldier_Item_02, false );
		SetActive( Components.AirCraft_Item_03, false );

		OnClick_SelectShip();
	}

	/// <summary>
	/// Same steps as the ship tab using airHeight. It hides Ship_Reinforce_03, which only the ship
	/// tab and ship selection show.
	/// </summary>
	void OnClick_AirCraftTab()
	{
		if ( _info.User.Squadrons.Count <= 0 )
			return;

		SetExtWndHeight( airHeight );
		SetExtensionWindow( isShowExtWnd, _selectExtWndIndex );

		SetActive( Components.Tab_Ship_On, false );
		SetActive( Components.Tab_AirCraft_On, true );
		SetActive( Components.Tab_Soldier_On, false );

		SetActive( Components.Tab_Ship_Off, true );
		SetActive( Components.Tab_AirCraft_Off, false );
		SetActive( Components.Tab_Soldier_Off, true );

		SetActive( Components.AirCraft_Item_03, true );
		SetActive( Components.Ship_Reinforce_03, false );
		SetActive( Components.Ship_Item_01, false );
		SetActive( Components.Soldier_Item_02, false );
	}

	/// <summary>
	/// Same steps using armyHeight, checked against combineUnit rather than the user record.
	/// </summary>
	void OnClick_SoldierTab()
	{
		if ( _info.combineUnit.Count <= 0 )
			return;

		SetExtWndHeight( armyHeight );
		SetExtensionWindow( isShowExtWnd, _selectExtWndIndex );

		SetActive( Components.Tab_Ship_On, false );
		SetActive( Components.Tab_AirCraft_On, false );
		SetActive( Components.Tab_Soldier_On, true );

		SetActive( Components.Tab_Ship_Off, true );
		SetActive( Components.Tab_AirCraft_Off, true );
		SetActive( Components.Tab_Soldier_Off, false );

		SetActive( Components.Soldier_Item_02, true );
		SetActive( Components.Ship_Reinforce_03, false );
		SetActive( Components.Ship_Item_01, false );
		SetActive( Components.AirCraft_Item_03, false );
	}

	/// <summary>
	/// Called by the ship leaves with their index and by OnClick_ShipTab with the default 0. With
	/// no ships, it clears the selection marks and puts ERROR_NO_FLEET_INFO in the name label, and
	/// the range check then returns.
	/// </summary>
	void OnClick_SelectShip( int index = 0 )
	{
		AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE );
		SetActive( Components.Ship_Reinforce_03, true );
		if ( _info.User.Ship.Count == 0 ) {
			for ( int j = 0; j < K_MAX_LEAF_SHIP; ++ j ) {
				GetGameObject( Components.Ship_Leaf_01_Select + j ).SetActive( false );
				SetActive( Components.Label_Durability_Price_01, false );
	    		SetText( Components.Label_Ship_name_01, NTextManager.Instance.GetText( "ERROR_NO_FLEET_INFO" ) );//함대정보가 없습니다.
			}
		}

		// An index outside the ship list returns after the sound and panel activation, leaving the
		// marks unchanged.
		if ( index < 0 || index >= _info.User.Ship.Count ) {
			return;
        }

		// Exactly one selection mark stays on: all twelve are cleared, then the picked one is set
		// before the detail area is redrawn.
		for ( int i = 0; i < K_MAX_LEAF_SHIP; ++i ) {
			SetActive( Components.Ship_Leaf_01_Select + i, false );
	   }

		SetActive( Components.Ship_Leaf_01_Select + index, true );

		JsonShip ship = _info.User.Ship[ index ];
		selectShipIndex = index;
		SetShipDetail( ship, index );
	}

}
