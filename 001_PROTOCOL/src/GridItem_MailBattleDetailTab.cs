/*
 * Shows one row of four category tabs (ships, aircraft, ground units, missiles) for a battle or
 * recon detail entry. OnData enables a tab's button only when its list has entries. A click on an
 * enabled tab passes the entry's UID and tab type to the supplied handler. ClearTab then resets
 * every tab to its off look before the clicked tab is switched on. BindControls must run before
 * OnData and any click, since both use the GameObjects it caches.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GridItem_MailBattleDetailTab : GridItem_MailBattleDetailBase
{
	private GridData data;

	private GameObject Tab_Ship_On;
	private GameObject Tab_Ship_Off;
	private GameObject Tab_AirCraft_On;
	private GameObject Tab_AirCraft_Off;
	private GameObject Tab_Soldier_On;
	private GameObject Tab_Soldier_Off;
	private GameObject Tab_Missile_On;
	private GameObject Tab_Missile_Off;

	private bool shipEnable;
	private bool airEnable;
	private bool armyEnable;
	private bool missileEnable;

	/// <summary>
	/// Row payload. The four lists are references to the lists inside the result passed in, not
	/// copies, so counts read later reflect that result object.
	/// </summary>
	public class GridData : GridItemData
	{
		public Mail_BattleDetailDlg.DetailTabHandler onClick_DetailTab;
		public	long					UID;

		//	함대정보.
		public List<JsonBattle.JsonShip> ShipList;
		//	편대 정보.
		public List<JsonBattle.JsonSquadron> AirList;
		//	지상군 정보.
		public List<JsonBattle.JsonUnit> ArmyList;
		//	미사일 정보.
		public List<JsonBattle.JsonMissile> MissileList;

		/// <summary>
		/// Recon variant: fills the lists from the recon user's ships, squadrons, units and
		/// missiles.
		/// </summary>
		public GridData(
			long uid, 
			JsonBattle.RECON_USER reconResult, 
			Mail_BattleDetailDlg.DetailTabHandler buttonClick)
		{
			this.UID = uid;
			this.onClick_DetailTab = buttonClick;
			this.ShipList = reconResult.Ships;
			this.AirList = reconResult.Squadrons;
			this.ArmyList = reconResult.Units;
			this.MissileList = reconResult.Missiles;
		}

		/// <summary>
		/// Battle variant: fills the same fields from a battle result, whose ships come from Ship
		/// rather than Ships.
		/// </summary>
		public GridData(
			long UID, 
			JsonBattle.BATTLE_RESULT result, 
			Mail_BattleDetailDlg.DetailTabHandler buttonClick)
		{
			this.UID = UID;
			this.onClick_DetailTab = buttonClick;
			this.ShipList = result.Ship;
			this.AirList = result.Squadrons;
			this.ArmyList = result.Units;
			this.MissileList = result.Missiles;
		}
	}

	public enum Components
	{
		Tab_Ship,
		Tab_AirCraft,
		Tab_Soldier,
		Tab_Missile,
		Tab_Ship_On,
		Tab_Ship_Off,
		Tab_AirCraft_On,
		Tab_AirCraft_Off,
		Tab_Soldier_On,
		Tab_Soldier_Off,
		Tab_Missile_On,
		Tab_Missile_Off,
	}

	public override void BindControls ()
	{
		base.BindControls ();

		BindControl<Components> ();

		Tab_Ship_On = GetGameObject(Components.Tab_Ship_On);
		Tab_Ship_Off = GetGameObject(Components.Tab_Ship_Off);

		Tab_AirCraft_On = GetGameObject(Components.Tab_AirCraft_On);
		Tab_AirCraft_Off = GetGameObject(Components.Tab_AirCraft_Off);

		Tab_Soldier_On = GetGameObject(Components.Tab_Soldier_On);
		Tab_Soldier_Off = GetGameObject(Components.Tab_Soldier_Off);

		Tab_Missile_On = GetGameObject(Components.Tab_Missile_On);
		Tab_Missile_Off = GetGameObject(Components.Tab_Missile_Off);

		// Only the off sprites are switched on here; the on sprites keep their prefab state until
		// a click or ClearTab changes them.
		Tab_Ship_Off.SetActive(true);
		Tab_AirCraft_Off.SetActive(true);
		Tab_Soldier_Off.SetActive(true);
		Tab_Missile_Off.SetActive(true);

		GridHeight = 80.0f;

	}
	protected override void BindEvents ()
	{
		base.BindEvents ();

		BindEvent<UIButton>(Components.Tab_Ship, OnClick_Ship);
		BindEvent<UIButton>(Components.Tab_AirCraft, OnClick_Air);
		BindEvent<UIButton>(Components.Tab_Soldier, OnClick_Army);
		BindEvent<UIButton>(Components.Tab_Missile, OnClick_Missile);
	}

	/// <summary>
	/// data must be a GridData with non-null lists. Any other type leaves this.data null, and the
	/// Count reads below then throw.
	/// </summary>
	protected override void OnData (GridItemData data)
	{
		base.OnData (data);

		this.data = data as GridData;

		// A list with zero entries disables its tab button. For example, a result with ships but
		// no missiles leaves Tab_Missile disabled.
		shipEnable = this.data.ShipList.Count > 0;
		airEnable = this.data.AirList.Count > 0;
		armyEnable = this.data.ArmyList.Count > 0;
		missileEnable = this.data.MissileList.Count > 0;

		GetControl<UIButton>(Components.Tab_Ship).isEnabled = shipEnable;
		GetControl<UIButton>(Components.Tab_AirCraft).isEnabled = airEnable;
		GetControl<UIButton>(Components.Tab_Soldier).isEnabled = armyEnable;
		GetControl<UIButton>(Components.Tab_Missile).isEnabled = missileEnable;
	}

	/// <summary>
	/// Returns all four tabs to the unselected look, so after a click at most one on sprite is
	/// visible.
	/// </summary>
	void ClearTab()
	{
		Tab_Ship_On.SetActive(false);
		Tab_AirCraft_On.SetActive(false);
		Tab_Soldier_On.SetActive(false);
		Tab_Missile_On.SetActive(false);

		Tab_Ship_Off.SetActive(true);
		Tab_AirCraft_Off.SetActive(true);
		Tab_Soldier_Off.SetActive(true);
		Tab_Missile_Off.SetActive(true);
	}

	public void OnClick_Ship()
	{
		// This handler uses the flag cached in OnData, while the other three re-read their list
		// counts. Both give the same answer unless a list changes after OnData.
		if (!shipEnable)
		{
			Tab_Ship_On.SetActive(false);
			return;
		}

		// The owner's handler is called first; the selected-sprite swap follows it.
		data.onClick_DetailTab(this.data.UID, Mail_BattleDetailDlg.eTabType.Ship);

		ClearTab();
		Tab_Ship_Off.SetActive(false);
		Tab_Ship_On.SetActive(true);
	}

	public void OnClick_Air()
	{
		if (data.AirList.Count <= 0)
		{
			Tab_AirCraft_On.SetActive(false);
			return;
		}

		data.onClick_DetailTab(this.data.UID, Mail_BattleDetailDlg.eTabType.Air);

		ClearTab();

		Tab_AirCraft_Off.SetActive(false);
		Tab_AirCraft_On.SetActive(true);
	}

	public void OnClick_Army()
	{
		if (data.ArmyList.Count <= 0)
		{
			Tab_Soldier_On.SetActive(false);
			return;
		}

		data.onClick_DetailTab(this.data.UID, Mail_BattleDetailDlg.eTabType.Army);

		ClearTab();

		Tab_Soldier_Off.SetActive(false);
		Tab_Soldier_On.SetActive(true);

	}

	public void OnClick_Missile()
	{
		if (data.MissileList.Count <= 0)
		{
			Tab_Missile_On.SetActive(false);
			return;
		}

		data.onClick_DetailTab(this.data.UID, Mail_BattleDetailDlg.eTabType.Missile);

		ClearTab();

		Tab_Missile_Off.SetActive(false);
		Tab_Missile_On.SetActive(true);
	}
		
	/// <summary>
	/// The UID comes from the row data, so OnData must have run first.
	/// </summary>
	public override long UID()
	{
		return this.data.UID;
	}
}
