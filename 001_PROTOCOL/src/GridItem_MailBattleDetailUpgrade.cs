/*
 * Shows one ship's upgrades in up to twelve slot rows, plus a passive-type badge. GridData takes
 * its ship list from either a battle result or a recon result. OnData picks the friendly or enemy
 * background and hides every slot; ShowShipUpgradeInof then fills the slots for the ship at a
 * given index. For each upgrade it sums the enchant points spent on levels 1 through the current
 * level, split into primary and secondary totals, and uses those totals to look up the passive
 * type shown in the badge.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ValtaNix;

public class GridItem_MailBattleDetailUpgrade : GridItem_MailBattleDetailBase
{

	/// <summary>
	/// The constructor replaces the empty initial shipList with the result's own ship list.
	/// </summary>
	internal class GridData : GridItemData
	{
		public long				uid;
		public bool friend;

		private JsonBattle.BATTLE_RESULT battleResult;
		private JsonBattle.RECON_USER reconResult;

		public List<JsonBattle.JsonShip> shipList = new List<JsonBattle.JsonShip>();

		public GridData(long uid, JsonBattle.BATTLE_RESULT battleResult, bool friend)
		{
			this.uid = uid;
			this.friend = friend;
			this.battleResult = battleResult;

			shipList = battleResult.Ship;
		}

		public GridData(long uid, JsonBattle.RECON_USER reconResult, bool friend)
		{
			this.uid = uid;
			this.friend = friend;
			this.reconResult = reconResult;

			shipList = reconResult.Ships;
		}
	}

	GridData mData;

	GameObject Upgrade_Type;
	UILabel Label_Upgrade_Type;

	List<GameObject> contents = new List<GameObject>();
	List<UILabel> Label_Reinforce_Name = new List<UILabel>();
	List<UILabel> Label_Percent =new List<UILabel>();

	private enum Components
	{
		Sprite_Ship_Reinforce_Name_OurBack_03,
		Sprite_Ship_Reinforce_Name_EnemyBack_03,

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
		Label_Percent_Name_01,
		Label_Percent_Name_02,
		Label_Percent_Name_03,
		Label_Percent_Name_04,
		Label_Percent_Name_05,
		Label_Percent_Name_06,
		Label_Percent_Name_07,
		Label_Percent_Name_08,
		Label_Percent_Name_09,
		Label_Percent_Name_10,
		Label_Percent_Name_11,
		Label_Percent_Name_12,
		Upgrade_Type,
		Label_Upgrade_Type,
	}

	public override void BindControls ()
	{
		base.BindControls ();

		BindControl<Components> ();

		GridHeight = 400.0f;
		Label_Upgrade_Type = GetControl<UILabel> (Components.Label_Upgrade_Type);
		Upgrade_Type = GetGameObject(Components.Upgrade_Type);

		// Enum members are consecutive, so Contents_01 + i names slot i+1; for example, i = 2
		// gives Contents_03. The three lists stay index-aligned.
		for(int i = 0; i < 12; i++)
		{
			contents.Add(GetGameObject(Components.Contents_01 + i));
			Label_Reinforce_Name.Add(GetControl<UILabel>(Components.Label_Reinforce_Name_01 + i));
			Label_Percent.Add(GetControl<UILabel>(Components.Label_Percent_Name_01 + i));
		}
	}

	protected override void OnData (GridItemData data)
	{
		base.OnData (data);
		mData = data as GridData;

		GetGameObject(Components.Sprite_Ship_Reinforce_Name_OurBack_03).SetActive(mData.friend);
		GetGameObject(Components.Sprite_Ship_Reinforce_Name_EnemyBack_03).SetActive(!mData.friend);

		// All slots start hidden and appear only once ShowShipUpgradeInof fills them.
		for(int i = 0 ; i < contents.Count ; i++)
		{
			contents[i].SetActive(false);
		}
	}

	/// <summary>
	/// shipIndex must be a valid index into mData.shipList, and OnData must have run first.
	/// </summary>
	public void ShowShipUpgradeInof (int shipIndex)
	{
		JsonBattle.JsonShip shipinfo = mData.shipList[shipIndex];
		int primaryEnchatPoint = 0;
		int secondaryEnchatPoint = 0;

		for(int i = 0 ; i < contents .Count ; i++)
		{
			// Slots past the ship's upgrade count are hidden, and upgrades beyond the twelfth have
			// no slot.
			if(shipinfo.Upgrades.Count <= i)
			{
				contents[i].SetActive(false);
				continue;
			}

			Datas.ShipUpgradeInfoData upgradeInfo = Datas.ShipUpgradeInfo.Find (shipinfo.Upgrades [i].Kind);

			// An unknown upgrade kind skips the slot without changing its visibility and adds
			// nothing to the point totals.
			if (upgradeInfo == null)
				continue;
			
			int upgradeType = upgradeInfo.UpgradeType;

			// Cost is cumulative: an upgrade at level 3 adds the SpendEnchantPoint of level rows
			// 1, 2 and 3 to the total for its type. Types other than primary and secondary add
			// nothing.
			for (int now_level = 1; now_level <= shipinfo.Upgrades [i].Level; now_level++) {
				
				int curGroup = upgradeInfo.Group;
				Datas.ShipUpgradeInfoData upgradeData = ShipUpgradeInfoExtensions.Get (upgradeInfo.Kind, now_level);

				switch ((Datas.ShipUpgradeInfo.eUpgradeType)upgradeData.UpgradeType) {
				
					case Datas.ShipUpgradeInfo.eUpgradeType.ET_PRIMARY:

							primaryEnchatPoint += upgradeData.SpendEnchantPoint;

						break;

					case Datas.ShipUpgradeInfo.eUpgradeType.ET_SECONDARY:

						secondaryEnchatPoint += upgradeData.SpendEnchantPoint;

						break;
				}
			}

			contents [i].SetActive (true);

			// The ship kind minus one is passed as the tier index.
			Label_Percent[i].text = string.Format("{0}", getUpgradeStat(shipinfo.Kind - 1, shipinfo.Upgrades[i].Kind, shipinfo.Upgrades[i].Level));

			if (upgradeInfo != null)
				Label_Reinforce_Name[i].text = NTextManager.Instance.GetText (upgradeInfo.DescShort).Replace ("+{0}%", string.Empty);
		}

		// GetScoreType picks the passive entry for this ship kind from the two point totals. A
		// null result hides the badge.
		Datas.ShipUpgradePassiveInfoData passiveData = Datas.ShipUpgradePassiveInfoExtensions.GetScoreType(Datas.ShipUpgradePassiveInfoExtensions.GetDatas(shipinfo.Kind), primaryEnchatPoint, secondaryEnchatPoint);

		if (passiveData != null) {
			Upgrade_Type.SetActive(true);
			Label_Upgrade_Type.text = NTextManager.Instance.GetText (passiveData.Name);
			Label_Upgrade_Type.color = PublicUIMethod.GetShipUpgradePassiveColor (passiveData);
		} else {
			Upgrade_Type.SetActive(false);
		}
	}

	/// <summary>
	/// Builds the stat text for one upgrade at one level from its buffs. If there is no upgrade
	/// row, the kind number itself is returned.
	/// </summary>
	private string getUpgradeStat(int curShipTierIndex, int upgradeKind, int Level)
	{
		float[] quantity_list = new float[3];
		Datas.ShipUpgradeInfoData upgradeData = ShipUpgradeInfoExtensions.Get(upgradeKind, Level);
		System.Text.StringBuilder stat_value_list = new System.Text.StringBuilder();
		string format = string.Empty;
		if (upgradeData == null)
			return upgradeKind.ToString();

		// Each buff that has data appends a space and then its formatted quantity, so two buffs
		// give " A B" with a leading space. Buffs without BuffInfo data are skipped.
		for (int i = 0; i < upgradeData.BuffUidLength; i++)
		{
			int buffUid = upgradeData.GetBuffUid(i);

			Datas.BuffInfoData buffData = Datas.BuffInfo.Find(buffUid);

			if (buffData == null)
				continue;

			double quantity = buffData.MakeQuantity(upgradeData.Level, false);

			// Percentage buffs are divided by 100 before formatting, so a quantity of 1500 goes
			// through the percent format as 15.
			if (buffData.IsPercentage())
			{
				format = NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT_PERCENT");
				quantity = quantity / 100.0;
			}
			else
			{
				format = string.Format("+{0}", NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT"));
			}

			stat_value_list.Append(" ");
			stat_value_list.AppendFormat(format, quantity);
		}

		return stat_value_list.ToString();
	}

	public override long UID ()
	{
		return mData.uid;
	}
}
