/*
 * Shows one side's summary row in a mail battle report: ship name and durability, air survival and
 * injury, army survival and death, and missile survival, use and damage. BindControls must run
 * first to resolve the widgets from Components entries. OnData then casts the row data to
 * GridData, writes its numbers into the labels and picks the friendly or enemy name background.
 * Afterwards, callers can use SetShipInfo to replace the ship name and durability with a ship
 * chosen by index. SetTab shows the explanation or reconnaissance panel for a tab, and SetBgHeight
 * stretches the background.
 */
using Datas;
using ValtaNix;
using System.Collections.Generic;
using UnityEngine;

public class GridItem_MailBattleDetailDesc : GridItem_MailBattleDetailBase
{
	public override void BindControls()
	{
		base.BindControls();
		// Must come before the lookups below, since every one of them names a Components entry.
		base.BindControl<GridItem_MailBattleDetailDesc.Components>();
		this.Explanation_Ship = base.GetGameObject(GridItem_MailBattleDetailDesc.Components.Explanation_Ship);
		this.Explanation_Air = base.GetGameObject(GridItem_MailBattleDetailDesc.Components.Explanation_Air);
		this.Explanation_Army = base.GetGameObject(GridItem_MailBattleDetailDesc.Components.Explanation_Army);
		this.Explanation_Missile = base.GetGameObject(GridItem_MailBattleDetailDesc.Components.Explanation_Missile);
		this.Reconnoiter_Ship = base.GetGameObject(GridItem_MailBattleDetailDesc.Components.Explanation_Ship);
		this.Reconnoiter_Air = base.GetGameObject(GridItem_MailBattleDetailDesc.Components.Reconnoiter_Air);
		this.Reconnoiter_Army = base.GetGameObject(GridItem_MailBattleDetailDesc.Components.Reconnoiter_Army);
		this.Reconnoiter_Missile = base.GetGameObject(GridItem_MailBattleDetailDesc.Components.Reconnoiter_Missile);
		this.labelShipName = base.GetControl<UILabel>(GridItem_MailBattleDetailDesc.Components.Label_Ship_name_01);
		this.labelShipPrice = base.GetControl<UILabel>(GridItem_MailBattleDetailDesc.Components.Label_Durability_Price_01);
		this.labelAirSurvival = base.GetControl<UILabel>(GridItem_MailBattleDetailDesc.Components.Label_Survival_02);
		this.labelAirInjury = base.GetControl<UILabel>(GridItem_MailBattleDetailDesc.Components.Label_Injury_02);
		this.labelArmySurvival = base.GetControl<UILabel>(GridItem_MailBattleDetailDesc.Components.Label_Survival_03);
		this.labelArmyDeath = base.GetControl<UILabel>(GridItem_MailBattleDetailDesc.Components.Label_Death_03);
		this.labelMissileSurvival = base.GetControl<UILabel>(GridItem_MailBattleDetailDesc.Components.Label_Survival_04);
		this.labelMissileUse = base.GetControl<UILabel>(GridItem_MailBattleDetailDesc.Components.Label_Death_04);
		this.labelMissileSurvivalDamage = base.GetControl<UILabel>(GridItem_MailBattleDetailDesc.Components.Label_Damage_04);
		this.Sprite_Background = base.GetControl<UISprite>(GridItem_MailBattleDetailDesc.Components.Sprite_Background);
		this.Sprite_Name_Ourbg = base.GetGameObject(GridItem_MailBattleDetailDesc.Components.Sprite_Name_Ourbg);
		this.Sprite_Name_Enemybg = base.GetGameObject(GridItem_MailBattleDetailDesc.Components.Sprite_Name_Enemybg);
		base.GridHeight = 48f;
	}

	protected override void BindEvents()
	{
		base.BindEvents();
	}

	protected override void OnData(GridItemData data)
	{
		base.OnData(data);
		// An "as" cast, so data of any other type leaves gridData null and the next line throws.
		this.gridData = (data as GridItem_MailBattleDetailDesc.GridData);
		this.labelShipName.text = this.gridData.shipName;
		// Shown as current over maximum: 300 and 500 give "300/500".
		this.labelShipPrice.text = string.Format("{0}/{1}", this.gridData.shipCurPrice, this.gridData.shipMaxPrice);
		this.labelAirSurvival.text = string.Format("{0}", this.gridData.airSurvival);
		this.labelAirInjury.text = string.Format("{0}", this.gridData.airInjury);
		this.labelArmySurvival.text = string.Format("{0}", this.gridData.armySurvival);
		this.labelArmyDeath.text = string.Format("{0}", this.gridData.armyDeath);
		this.labelMissileSurvival.text = string.Format("{0}", this.gridData.missileSurvival);
		this.labelMissileUse.text = string.Format("{0}", this.gridData.missileUse);
		this.labelMissileSurvivalDamage.text = string.Format("{0}", this.gridData.missileDamaged);
		// Exactly one of the two name backgrounds ends up active: the friendly one when friend is
		// true, the enemy one otherwise.
		this.Sprite_Name_Ourbg.SetActive(this.gridData.friend);
		this.Sprite_Name_Enemybg.SetActive(!this.gridData.friend);
	}

	/// <summary>
	/// Overwrites the name and durability that OnData wrote with those of the ship at shipIndex in
	/// GridData's ship list. The index must be within that list. The name is found from the ship's
	/// Kind through ShipInfo and localized through NTextManager.
	/// </summary>
	internal void SetShipInfo(int shipIndex)
	{
		JsonBattle.JsonShip ship = this.gridData.GetShip(shipIndex);
		ShipInfoData shipInfoData = ShipInfo.Find(ship.Kind);
		this.labelShipName.text = NTextManager.Instance.GetText(shipInfoData.Name);
		this.labelShipPrice.text = string.Format("{0}/{1}", ship.Durability, ship.MaxDurability);
	}

	internal void SetBgHeight(float height)
	{
		// The cast truncates toward zero and then five is added: a height of 43.7 gives 43 + 5 =
		// 48.
		this.Sprite_Background.height = (int)height + 5;
	}

	internal void SetTab(Mail_BattleDetailDlg.eTabType type)
	{
		// Every panel is hidden first so that only the one chosen below stays visible; a tab value
		// outside the four cases leaves all of them hidden.
		this.Explanation_Ship.SetActive(false);
		this.Explanation_Air.SetActive(false);
		this.Explanation_Army.SetActive(false);
		this.Explanation_Missile.SetActive(false);
		this.Reconnoiter_Ship.SetActive(false);
		this.Reconnoiter_Air.SetActive(false);
		this.Reconnoiter_Army.SetActive(false);
		this.Reconnoiter_Missile.SetActive(false);
		// IsRecon is fixed by the GridData constructor that was used, and it picks between the
		// explanation set and the reconnaissance set.
		if (!this.gridData.IsRecon)
		{
			switch (type)
			{
			case Mail_BattleDetailDlg.eTabType.Ship:
				this.Explanation_Ship.SetActive(true);
				return;
			case Mail_BattleDetailDlg.eTabType.Air:
				this.Explanation_Air.SetActive(true);
				return;
			case Mail_BattleDetailDlg.eTabType.Army:
				this.Explanation_Army.SetActive(true);
				return;
			case Mail_BattleDetailDlg.eTabType.Missile:
				this.Explanation_Missile.SetActive(true);
				break;
			default:
				return;
			}
		}
		else
		{
			switch (type)
			{
			case Mail_BattleDetailDlg.eTabType.Ship:
				this.Reconnoiter_Ship.SetActive(true);
				return;
			case Mail_BattleDetailDlg.eTabType.Air:
				this.Reconnoiter_Air.SetActive(true);
				return;
			case Mail_BattleDetailDlg.eTabType.Army:
				this.Reconnoiter_Army.SetActive(true);
				return;
			case Mail_BattleDetailDlg.eTabType.Missile:
				this.Reconnoiter_Missile.SetActive(true);
				break;
			default:
				return;
			}
		}
	}

	public override long UID()
	{
		// Reads gridData, so OnData must have run before this is called.
		return this.gridData.uid;
	}

	private GridItem_MailBattleDetailDesc.GridData gridData;

	private GameObject Explanation_Ship;

	private GameObject Explanation_Air;

	private GameObject Explanation_Army;

	private GameObject Explanation_Missile;

	private GameObject Reconnoiter_Ship;

	private GameObject Reconnoiter_Air;

	private GameObject Reconnoiter_Army;

	private GameObject Reconnoiter_Missile;

	private UILabel labelShipName;

	private UILabel labelShipPrice;

	private UILabel labelAirSurvival;

	private UILabel labelAirInjury;

	private UILabel labelArmySurvival;

	private UILabel labelArmyDeath;

	private UILabel labelMissileSurvival;

	private UILabel labelMissileUse;

	private UILabel labelMissileSurvivalDamage;

	private UISprite Sprite_Background;

	private GameObject Sprite_Name_Ourbg;

	private GameObject Sprite_Name_Enemybg;

	private Mail_BattleDetailDlg.eTabType unitType;

	private enum Components
	{
		Explanation_Ship,
		Explanation_Air,
		Explanation_Army,
		Explanation_Missile,
		Reconnoiter_Air,
		Reconnoiter_Army,
		Reconnoiter_Missile,
		Label_Ship_name_01,
		Label_Durability_Price_01,
		Label_Survival_02,
		Label_Injury_02,
		Label_Survival_03,
		Label_Death_03,
		Label_Survival_04,
		Label_Death_04,
		Label_Damage_04,
		Sprite_Background,
		Sprite_Name_Ourbg,
		Sprite_Name_Enemybg
	}

	/// <summary>
	/// Carries both the display numbers that OnData shows and the ship list that SetShipInfo
	/// indexes; which constructor is used fixes IsRecon.
	/// </summary>
	public class GridData : GridItemData
	{
		public GridData(long uid, bool friend, JsonBattle.BATTLE_RESULT battleResult)
		{
			this.uid = uid;
			this.friend = friend;
			this.battleResult = battleResult;
			// AddRange puts the result's ships into this row's own list, so adding or removing
			// entries in the result's list afterwards doesn't change JsonShipList.
			this.JsonShipList.AddRange(battleResult.Ship);
			this.isRecon = false;
		}

		/// <summary>
		/// Same as the battle form, but takes ships from the reconnaissance result and marks the
		/// row as recon, which makes SetTab show the Reconnoiter panels.
		/// </summary>
		public GridData(long uid, bool friend, JsonBattle.RECON_USER reconResult)
		{
			this.uid = uid;
			this.friend = friend;
			this.reconResult = reconResult;
			this.JsonShipList.AddRange(reconResult.Ships);
			this.isRecon = true;
		}

		public bool IsRecon
		{
			get
			{
				return this.isRecon;
			}
		}

		public JsonBattle.JsonShip GetShip(int index)
		{
			// Direct index with no check: an index past the end throws
			// ArgumentOutOfRangeException.
			return this.JsonShipList[index];
		}

		/// <summary>
		/// The constructors don't set this field or the counts below, so they stay empty and zero
		/// until the caller fills them.
		/// </summary>
		public string shipName = string.Empty;

		public int shipCurPrice;

		public int shipMaxPrice;

		public List<JsonBattle.JsonShip> JsonShipList = new List<JsonBattle.JsonShip>();

		public int airSurvival;

		public int airInjury;

		public int armySurvival;

		public int armyDeath;

		public int missileSurvival;

		public int missileUse;

		public int missileDamaged;

		public long uid;

		public bool friend;

		private JsonBattle.RECON_USER reconResult;

		private JsonBattle.BATTLE_RESULT battleResult;

		private bool isRecon;
	}
}
