/*
 * Displays one supporting player from a reconnaissance report and opens a ship detail dialog for
 * them. ReconSupportDetailInfo pairs the reported user with their list of ships. SetGridData fills
 * the portrait, level, name, ship count and troop labels from it. OnClick_Detail turns the same
 * ship list into Ship objects for WatchtowerDetail3Dlg.
 */
using System.Collections.Generic;

public class ReconSupportDetailInfo : InfinityGridItemInfo
	{
		public JsonBattle.RECON_USER reconUser;

		public List<JsonBattle.JsonShip> reconUserShips;

		public ReconSupportDetailInfo()
		{
		}
	}

	public class GridItem_ReconSupportDetail : InfinityGridItem
	{
		public enum Components
		{
			Sprite_EachLord,
			Label_Level,
			Label_UserName,
			Sprite_LordPortrait,
			Label_ShipCount,
			Label_Troops,
			Button_Item_Details_02
		}

		private ReconSupportDetailInfo _info;

		public override void BindControls()
		{
			base.BindControls();
			BindControl<GridItem_ReconSupportDetail.Components>();
		}

		protected override void BindEvents()
		{
			base.BindEvents();
			BindEvent<UIButton>(GridItem_ReconSupportDetail.Components.Button_Item_Details_02, OnClick_Detail);
		}

		public override void SetGridData(params object[] obj)
		{
			base.SetGridData(obj);
			_info = (obj[1] as ReconSupportDetailInfo);
			// A missing or mistyped info leaves every label unchanged. When info is present,
			// reconUser and reconUserShips are dereferenced without checks.
			if (_info == null)
			{
				return;
			}
			SetSprite(GridItem_ReconSupportDetail.Components.Sprite_LordPortrait, UserProfile.Common.GetSmallImageName2(_info.reconUser.LordImage), false);
			SetText(GridItem_ReconSupportDetail.Components.Label_Level, $"{_info.reconUser.LordLevel}");
			// A player in a guild gets the guild name in brackets before the parsed lord name, so
			// guild Alpha gives "[Alpha]" followed by the name. A null or empty guild name shows
			// the name alone.
			SetText(GridItem_ReconSupportDetail.Components.Label_UserName, string.IsNullOrEmpty(_info.reconUser.GuildName) ? Datas.AiNameInfo.Parse(_info.reconUser.LordName) : $"[{_info.reconUser.GuildName}]{Datas.AiNameInfo.Parse(_info.reconUser.LordName)}");
			SetText(GridItem_ReconSupportDetail.Components.Label_ShipCount, $"{_info.reconUserShips.Count}");
			SetText(GridItem_ReconSupportDetail.Components.Label_Troops, string.Format("{0:###,###}", GetArmyCount()));
		}

		/// <summary>
		/// Does nothing until info is set. Null entries and entries with a UID of 0 or less are
		/// skipped. Each remaining entry becomes a Ship carrying only the UID, kind and durability,
		/// with zeros for the other SetShipInfo values. The dialog is filled only if OpenUIForm
		/// returned it.
		/// </summary>
		private void OnClick_Detail()
		{
			if (_info != null)
			{
				WatchtowerDetail3Dlg watchtowerDetail3Dlg = UIFormManager.Instance.OpenUIForm<WatchtowerDetail3Dlg>("WatchtowerDetail3Dlg", "UI Root", true);
				List<JsonBattle.JsonShip> reconUserShips = _info.reconUserShips;
				List<Ship> shipList = new List<Ship>();
				for (int i = 0; i < reconUserShips.Count; i++)
				{
					if (reconUserShips[i] != null && reconUserShips[i].UID > 0)
					{
						JsonBattle.JsonShip jsonShip = reconUserShips[i];
						Ship ship = new Ship();
						ship.SetShipInfo(jsonShip.UID, jsonShip.Kind, jsonShip.Durability, 0L, 0L, 0, 0);
						ship.m_Soldiers = GetArmyCount();
						shipList.Add(ship);
					}
				}
				if (watchtowerDetail3Dlg != null)
				{
					watchtowerDetail3Dlg.SetDetailInfo(shipList, null, null, 0L, false);
				}
			}
		}

		public int GetArmyCount()
		{
			int armyCount = 0;
			List<JsonBattle.JsonShip> reconUserShips = _info.reconUserShips;
			if (reconUserShips == null || reconUserShips.Count <= 0)
			{
				return armyCount;
			}
			return armyCount;
		}
	}
