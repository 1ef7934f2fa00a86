/*
 * Keeps a client-side copy of trade-city state. QuotesTradeCity holds one city's position, tax and
 * item quotes keyed by item kind, and turns those quotes into price differences and sell ratios,
 * including the taxes charged on a sale. TradeCityTroopInfo merges one user's ships, ship
 * upgrades, squadrons and freight from a TROOP_USER message. TradeCity copies a city's occupation
 * state from a TRADECITY message, then recomputes the guild's occupation buff from the most
 * populous occupied city that shares the same buff uid. TradeCityAlarmStateNoticeInfo builds
 * localized notice text for each notice state.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameLogic.BuffEx;
using static DEFINE.GameDefine;

public class QuotesTradeCity
{
	private int m_i64CityKind;
	private short m_i16Position_X;
	private short m_i16Position_Y;
	private float m_fTradingTax;
	private string m_stUploadUserName = string.Empty;

	/// <summary>
	/// Keyed by TradeItemKind. Both SetQuotesTradeItemInfo overloads change an existing entry in
	/// place, so a reference returned by GetQuotesTradeItem sees later updates.
	/// </summary>
	public Dictionary<int, PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO> m_dicTradeItemInfo = new Dictionary<int, PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO>();
	public Datas.TradecityInfoData TradeCityDataInfo;
	/// <summary>
	/// Set only by CalcDistance, as a truncated whole number; it stays 0 until that method runs.
	/// </summary>
	public int m_fDistance;

	public QuotesTradeCity()
	{
	}

	/// <summary>
	/// Overwrites the scalar fields and looks up the table row again, but leaves m_dicTradeItemInfo
	/// alone, so quotes already stored remain after this call.
	/// </summary>
	public void SetQuotesTradingCityInfo(int cityKind, short position_X, short position_Y, float tradingTax,long guildID = 0, string userName = "")
	{
		m_i64CityKind = cityKind;
		m_i16Position_X = position_X;
		m_i16Position_Y = position_Y;
		m_fTradingTax = tradingTax;
		m_stUploadUserName = userName;

		TradeCityDataInfo = Datas.TradecityInfo.Find(cityKind);
	}
	public void SetQuotesTradeItemInfo(PROTOCOL.FLATBUFFERS.QUOTES_TRADEITEM tradeItemInfo)
	{
		if (tradeItemInfo == null)
		{
			return;
		}

		// Items with kind 0 or below never reach the table.
		if (tradeItemInfo.TradeItemKind <= 0)
		{
			return;
		}

		PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO store = null;
		// Copying into the stored object instead of replacing it keeps references taken earlier
		// valid.
		if (m_dicTradeItemInfo.TryGetValue(tradeItemInfo.TradeItemKind, out store) == true)
		{
			store.CityKind = tradeItemInfo.CityKind;
			store.CurPricePerUnit = tradeItemInfo.CurPricePerUnit;
			store.CurRemainAmount = tradeItemInfo.CurRemainAmount;
			store.TradeItemKind = tradeItemInfo.TradeItemKind;
            store.Tax = tradeItemInfo.Tax;
		}
		else
		{
			store = new PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO();
			store.CityKind = tradeItemInfo.CityKind;
			store.CurPricePerUnit = tradeItemInfo.CurPricePerUnit;
			store.CurRemainAmount = tradeItemInfo.CurRemainAmount;
			store.TradeItemKind = tradeItemInfo.TradeItemKind;
            store.Tax = tradeItemInfo.Tax;

			m_dicTradeItemInfo.Add(tradeItemInfo.TradeItemKind, store);
		}
	}

    /// <summary>
    /// Same insert-or-update as the overload above, but with no null or kind check, so kind 0 or
    /// below can be stored here.
    /// </summary>
    public void SetQuotesTradeItemInfo(int CityKind, int TradeItemKind, long CurRemainAmount, long CurPricePerUnit,int Tax)
    {
        PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO store = null;
        if (m_dicTradeItemInfo.TryGetValue(TradeItemKind, out store) == true)
        {
            store.CityKind = CityKind;
            store.CurPricePerUnit = CurPricePerUnit;
            store.CurRemainAmount = CurRemainAmount;
            store.TradeItemKind = TradeItemKind;
            store.Tax = Tax;
        }
        else
        {
            store = new PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO();
            store.CityKind = CityKind;
            store.CurPricePerUnit = CurPricePerUnit;
            store.CurRemainAmount = CurRemainAmount;
            store.TradeItemKind = TradeItemKind;
            store.Tax = Tax;

            m_dicTradeItemInfo.Add(store.TradeItemKind, store);
        }
    }

    public int GetCityKind()
	{
		return m_i64CityKind;
	}
	public short GetPosition_X()
	{
		return m_i16Position_X;
	}
	public short GetPosition_Y()
	{
		return m_i16Position_Y;
	}
	public float GetTradingTax()
	{
		return m_fTradingTax;
	}

	public string GetUploadUserName()
	{
		return m_stUploadUserName;
	}

	/// <summary>
    /// 이윤(이윤율) : (판매가격 - 구매가격) = 이익 / (구매가격) -> 판매가격 / 구매가격
	/// </summary>
	public long GetTradeItem_BuySell_Price_Diff(int tradeItemKind, long tradeItemBuyPrice)
	{
		// Returns the current quote minus the buy price; for example, a quote of 150 and a buy
		// price of 100 give 50. An unknown kind returns 0, the same as break-even.
		PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO store = null;
		if(m_dicTradeItemInfo.TryGetValue(tradeItemKind, out store) == true)
		{
			return store.CurPricePerUnit - tradeItemBuyPrice;
		}

		return 0;
	}

	/// <summary>
	/// Returns the quote divided by the buy price, with the cast making it float division; for
	/// example, 150 / 100 gives 1.5. An unknown kind returns 0.
	/// </summary>
	public float GetTradeItemProfit(int tradeItemKind, long tradeItemBuyPrice)
	{
		PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO store = null;
		if (m_dicTradeItemInfo.TryGetValue(tradeItemKind, out store) == true)
		{
			return store.CurPricePerUnit / (float)tradeItemBuyPrice;
		}     

		return 0;
	}

    /// <summary>
    /// Returns a ratio like GetTradeItemProfit, but first takes two taxes off the quote: the table
    /// tax, adjusted by the player's buff, and the occupation tax, which applies only while a guild
    /// holds the city.
    /// </summary>
    public float GetTradeItemProfit_OnSell(int tradeItemKind, long tradeItemBuyPrice)
    {
        PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO store = null;
        if (m_dicTradeItemInfo.TryGetValue(tradeItemKind, out store) == true)
        {
            Datas.TradecityInfoData tradecityInfodata = Datas.TradecityInfo.Find(m_i64CityKind);
            // The table tax goes through GetTotal for the tax-control buff, and the result is read
            // as a percent. For example, a quote of 1000 with a total of 5 gives 1000 * 0.05 = 50.
            int taxMoney = (int)Mathf.Round(store.CurPricePerUnit * (float)(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((int)DEFINE.GameDefine.eBUFF_STAT_KIND.BUFF_TAX_CONTROL_0100, tradecityInfodata.Tax) * 1e-2f));
            int taxOccupation = 0;

            TradeCity city = NrTSingleton<User>.Instance.GetTradeCity(m_i64CityKind);
            if (city != null)
            {
                // The occupation percent is the city's OccupationTax plus this item's Tax. For
                // example, 3 + 2 on a quote of 1000 gives 50.
                taxOccupation = (int)Mathf.Round(store.CurPricePerUnit * (float)city.GetOccupationTax(store.Tax) * 1e-2f);
                // If no guild holds the city, the occupation share is dropped even though it was
                // already computed.
                if (city.OccupationGuildID <= 0)
                {
                    taxOccupation = 0;
                }
            }

            // For example, 1000 - (50 + 50) = 900. With a buy price of 600, the method returns
            // 1.5.
            long diff = (long)Mathf.Round(store.CurPricePerUnit - (taxOccupation + taxMoney));

            // This check runs after the taxes are computed, and a buy price of 0 or below returns
            // 0.
            if (tradeItemBuyPrice <= 0)
            {
                return 0;
            }

            return diff / (float)tradeItemBuyPrice;
        }

        return 0;
    }

	/// <summary>
	/// Compares the quote with the price stored on a warehouse item. A null item or an unknown kind
	/// returns 0.
	/// </summary>
	public float GetTradeItemProfit(PROTOCOL.COMMON.WAREHOUSE_TRADEITEM wareHouseTradeItem)
	{
		if (wareHouseTradeItem == null)
		{
			return 0;
		}

		PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO store = null;
		if (m_dicTradeItemInfo.TryGetValue(wareHouseTradeItem.TradeItemKind, out store) == true)
		{
			return store.CurPricePerUnit / (float)wareHouseTradeItem.BuyPrice;
		}

		return 0;
	}

	/// <summary>
	/// Compares this city's quote with another quote for the same kind; for example, 120 here
	/// against 100 elsewhere gives 1.2.
	/// </summary>
	public float GetTradeItemProfit(PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO quotesTradeItem)
	{
		if (quotesTradeItem == null)
		{
			return 0;
		}

		PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO store = null;
		if (m_dicTradeItemInfo.TryGetValue(quotesTradeItem.TradeItemKind, out store) == true)
		{
			return store.CurPricePerUnit / (float)quotesTradeItem.CurPricePerUnit;
		}

		return 0;
	}

	/// <summary>
	/// Returns the stored object itself, so changes made by the caller also change this table.
	/// </summary>
	public PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO GetQuotesTradeItem(int itemKind)
	{
		PROTOCOL.COMMON.QUOTES_TRADEITEM_INFO store = null;
		if (m_dicTradeItemInfo.TryGetValue(itemKind, out store) == true)
		{
			return store;
		}

		return null;
	}

	public void CalcDistance()
	{
		// 현재 필드에서 도시까지의 거리를 제곱을 벗겨 검출	
		Vector2 quotesTradeCityPos = new Vector2(m_i16Position_X, m_i16Position_Y);
		Vector2 myCityPos = new Vector2(NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type), NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type));

		// Straight-line distance, truncated to an int; for example, an offset of (3, 4) gives 5.
		m_fDistance = (int)Vector2.Distance(quotesTradeCityPos, myCityPos);
	}
}

/// <summary>
/// Merged state for one user's troop. The collections only grow or get overwritten; nothing here
/// removes entries.
/// </summary>
public class TradeCityTroopInfo
{
	public long UserID;
	public string UserName = string.Empty;
	public string GuildName = string.Empty;
	public bool Leader;
	public long ShipBattlePower;
	public long UnitBattlePower;
	public int LordImageID;
	public Dictionary<long, Ship> Ships = new Dictionary<long, Ship>(); 
	public Dictionary<long, Squadron> Squadrons = new Dictionary<long, Squadron>(); 
	/// <summary>
	/// Keyed by freight kind.
	/// </summary>
	public Dictionary<int, PROTOCOL.COMMON.ARMY_FREIGHT_INFO> Armys = new Dictionary<int, PROTOCOL.COMMON.ARMY_FREIGHT_INFO>(); 

	public TradeCityTroopInfo()
	{
	}

	/// <summary>
	/// Insert-or-update by ship id; both paths fill the ship through SetShipInfo.
	/// </summary>
	public void SetTroopShip(long shipID, int shipKind, int shipDuability, long shipGroupID, long carrierID, short shipPosInndex, short Status)
	{
		Ship store = null;

		if (Ships.TryGetValue(shipID, out store) == true)
		{
			store.SetShipInfo(shipID, shipKind, shipDuability, shipGroupID, carrierID, shipPosInndex, Status);
		}
		else
		{
			store = new Ship();
			store.SetShipInfo(shipID, shipKind, shipDuability, shipGroupID, carrierID, shipPosInndex, Status);
			Ships.Add(shipID, store);
		}
	}

	public Ship GetTroopShip(long shipID)
	{
		Ship data = null;

		if (Ships.TryGetValue(shipID, out data))
			return data;

		return null;
	}

	/// <summary>
	/// Merges one message into this troop. Names are overwritten only when the message carries
	/// bytes, so an empty name keeps the old value. Ships are updated, squadrons are added only
	/// when new, and freight entries are replaced.
	/// </summary>
	public void SetTradeCityTroopInfo(PROTOCOL.FLATBUFFERS.TROOP_USER troopUser)
	{
		UserID = troopUser.UserID;

		if (troopUser.UserNameLength > 0)
		{
			UserName = TKString.BytesString(troopUser.GetUserNameBytes());
		}

		if (troopUser.GuildNameLength > 0)
		{
			GuildName = TKString.BytesString(troopUser.GetGuildNameBytes());
		}
		Leader = troopUser.Leader;
		ShipBattlePower = troopUser.ShipBattlePower;
		UnitBattlePower = troopUser.UnitBattlePower;
		LordImageID = troopUser.LordImageID;

		for (int i = 0; i < troopUser.ShipLength; ++i)
		{
			var flatShip = troopUser.GetShip(i);
			if (flatShip == null)
			{
				continue;
			}

			// Ships with an id of 0 or below, or a negative kind, are skipped together with their
			// upgrades.
			if (flatShip.ShipID <= 0 || flatShip.ShipKind < 0)
			{
				continue;
			}

			SetTroopShip(flatShip.ShipID, flatShip.ShipKind, flatShip.ShipDuarbility, flatShip.ShipGroupID, flatShip.CarrierID, (short)flatShip.ShipPositionIndex, flatShip.ShipStatus);

			// Fetches the stored instance again so that the upgrades attach to the object kept in
			// Ships.
			Ship ship = GetTroopShip(flatShip.ShipID);
			if (ship == null)
			{
				continue;
			}

			for (int j = 0; j < flatShip.ShipUpgradeLength; ++j)
			{
				var flatShip_Upgrade = flatShip.GetShipUpgrade(j);
				if (flatShip_Upgrade == null)
				{
					continue;
				}

				// Upgrades with a negative kind or level are ignored.
				if (flatShip_Upgrade.UpgradeKind < 0 || flatShip_Upgrade.UpgradeLevel < 0)
				{
					continue;
				}

				ship.SetShipUpgradeInfo(flatShip.ShipID, flatShip_Upgrade.UpgradeKind, flatShip_Upgrade.UpgradeLevel);
			}
		}

		for (int i = 0; i < troopUser.SquadronLength; ++i)
		{
			var flatSquadron = troopUser.GetSquadron(i);
			if (flatSquadron == null)
			{
				continue;
			}

			if (flatSquadron.SquadronID <= 0 || flatSquadron.AircraftKind < 0)
			{
				continue;
			}

			Squadron store = null;
			// A squadron that is already stored is left unchanged; SetSquadronData runs only for
			// new ids.
			if (Squadrons.TryGetValue(flatSquadron.SquadronID, out store) == false)
			{
				store = new Squadron();
				store.SetSquadronData(flatSquadron);
				Squadrons.Add(store.m_lSquadronID, store);
			}
		}

		for (int i = 0; i < troopUser.ArmyFreightLength; ++i)
		{
			var flatArmyFreight = troopUser.GetArmyFreight(i);
			if (flatArmyFreight == null)
			{
				continue;
			}

			// Keyed by freight kind; a kind already in Armys is replaced with the new values.
			Armys[flatArmyFreight.FreightKind] = new PROTOCOL.COMMON.ARMY_FREIGHT_INFO
				(
					flatArmyFreight.ShipGroupID,
					flatArmyFreight.FreightType,
					flatArmyFreight.FreightKind,
					flatArmyFreight.CurLodage,
					flatArmyFreight.MaxLodage
				);
		}
	}

	public int GetTroopShipNum()
	{
		int ret = Ships.Count;
		return ret;
	}

	public int GetTroopSquadronNum()
	{
		return Squadrons.Count;
	}

	/// <summary>
	/// Sums curLodage over all freight entries; for example, 30 + 20 gives 50, and an empty Armys
	/// gives 0.
	/// </summary>
	public int GetTroopUnitNum()
	{
		int ret = 0;
		foreach(KeyValuePair<int, PROTOCOL.COMMON.ARMY_FREIGHT_INFO> pair in Armys)
		{
			PROTOCOL.COMMON.ARMY_FREIGHT_INFO armyFreightInfo = pair.Value;
			ret += armyFreightInfo.curLodage;
		}
		return ret;
	}
}

public class TradeCity
{
	// Which trade city data a GS_TRADECITY_GET_REQ asks for; the other senders pass 1 for the guild tax buff.
	public enum BUFF_DATA_TYPE { GUILD_TAX_BUFF = 1, }

	public int CityKind;
	public DEFINE.GameDefine.eTRADECITY_OCCUPATION eOccupationState;
	public long OccupationGuildID;
	public long OccupationTryGuildID;
	public long StateStartTime;
	public long RallyID;

	public string OccupationGuildName = string.Empty;
	public string OccupationTryGuildName = string.Empty;
	public string OccupationGuildMasterName = string.Empty;
	/// <summary>
	/// Clamped to 0 or above in SetTradeCity and read only through GetOccupationTax.
	/// </summary>
	private int OccupationTax;
    public int OccupationGuildFlag;
	/// <summary>
	/// Keyed by user id; filled by SetTradeCityTroopInfo and emptied by ClearTradeCityTroopInfo.
	/// </summary>
	public Dictionary<long, TradeCityTroopInfo> _DicTroopInfo = new Dictionary<long, TradeCityTroopInfo>();
	public long PopulationNum;

	/// <summary>
	/// Keyed by guild id; entries are created or refreshed by SetTradeCityOccupationTimeInfo.
	/// </summary>
	public Dictionary<long, PROTOCOL.COMMON.TRADECITY_OCCUPATION_TIME_INFO> m_DicOccupationTimeInfo = new Dictionary<long, PROTOCOL.COMMON.TRADECITY_OCCUPATION_TIME_INFO>();
	public long buffedPeaceTime;

    public short OccupationGuildFlagSymbol;
	public string OccupationGuildNickName = string.Empty;
	public string OccupationTryGuildNickName = string.Empty;
	public long AirStrikeDefenceFailTime;
	public int AirStrikeDefenceFailCount;
	public int MissileCountSlot1;
	public int MissileCountSlot2;
	public int OccupationFlag;
	public int OccupationTryGuildFlag;
	public short OccupationTryGuildFlagSymbol;

	public TradeCity()
	{
	}

	/// <summary>
	/// Finds every city the local guild occupies whose table BuffUid matches this city's, and picks
	/// the one with the highest PopulationNum. It then re-adds that city's buff to the guild's
	/// TRADE_CITY_OCCUPATION section and refreshes ship stats. If any lookup fails, it returns
	/// without changing buffs.
	/// </summary>
	public void UpdateBuffData()
	{
		Datas.TradecityInfoData tradeCityInfoData = Datas.TradecityInfo.Find(this.CityKind);
		if (tradeCityInfoData == null)
		{
			return ;
		}

		Guild guildData = NrTSingleton<GuildManager>.Instance.GetGuild();
		if (guildData == null)
		{
			return;
		}

		List<TradeCity> tradeCityList = new List<TradeCity>();
		{
			// 현재 같은 버프 Uid를 가지고 점령한 도시들
			if (guildData.GetOccupationCityList().Count <= 0)
			{
				return;
			}

			for (int i = 0; i < guildData.GetOccupationCityList().Count; ++i)
			{
				// Kinds of 0 or below, kinds without a table row and cities not loaded in User are
				// skipped.
				if (guildData._occupationCityKindList[i] <= 0)
				{
					continue;
				}

				Datas.TradecityInfoData occupationTradecityInfodata = Datas.TradecityInfo.Find(guildData._occupationCityKindList[i]);
				if (occupationTradecityInfodata == null)
				{
					continue;
				}

				TradeCity tradecity = NrTSingleton<User>.Instance.GetTradeCity(guildData._occupationCityKindList[i]);
				if (tradecity == null)
				{
					continue;
				}

				// Cities with the same BuffUid share one buff, so only one of them can supply it.
				if (tradeCityInfoData.BuffUid == occupationTradecityInfodata.BuffUid)
				{
					tradeCityList.Add(tradecity);
				}
			}
			// Sorts in descending population order; for example, 500, 800, 300 puts 800 first.
			// List.Sort does not keep the order of ties.
			tradeCityList.Sort((TradeCity a, TradeCity b) => { return b.PopulationNum.CompareTo(a.PopulationNum); });

			if (tradeCityList.Count <= 0)
			{
				return;
			}
		}

		if (tradeCityList[0] == null)
		{
			return ;
		}

		Datas.TradecityInfoData maxPopulationTradeCityInfoData = Datas.TradecityInfo.Find(tradeCityList[0].CityKind);
		if (maxPopulationTradeCityInfoData == null)
		{
			return ;
		}

		TradeCity maxPopulationTradeCity = NrTSingleton<User>.Instance.GetTradeCity(tradeCityList[0].CityKind);
		if (maxPopulationTradeCity == null)
		{
			return;
		}

		BuffTable guildBuffTable = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuffStatManager()[(int)DEFINE.GameDefine.GUILD_BUFFSECTION.TRADE_CITY_OCCUPATION];
		
		Datas.BuffInfoData buffInfodata = Datas.BuffInfo.Find(maxPopulationTradeCityInfoData.BuffUid);
		if (buffInfodata != null)
		{
			// The uid is deleted before AddBuff, so the add starts with no entry for that uid in
			// this section.
			guildBuffTable.DeleteBuff(maxPopulationTradeCityInfoData.BuffUid);
			guildBuffTable.AddBuff(maxPopulationTradeCityInfoData.BuffUid, maxPopulationTradeCity.GetRewardBuffLevel());
		}

		// Runs even when buffInfodata was null and nothing was re-added.
		NrTSingleton<User>.Instance.RefreshShipStat();
	}

	/// <summary>
	/// Returns the buff amount at GetRewardBuffLevel. Percentage buffs are divided by 100, so 15
	/// becomes 0.15. The absolute value is returned, and 0 is returned when a lookup fails.
	/// </summary>
	public double GetBuffQuantity()
	{
		Datas.TradecityInfoData tradeCityInfoData = Datas.TradecityInfo.Find(this.CityKind);
		if (tradeCityInfoData == null)
		{
			return 0;
		}
			
		Datas.BuffInfoData buffInfodata = Datas.BuffInfo.Find(tradeCityInfoData.BuffUid);
		if (buffInfodata == null)
		{
			return 0;
		}

		double returnValue = 0;
		if (buffInfodata.IsPercentage())
		{
			returnValue = (double)buffInfodata.MakeQuantity(this.GetRewardBuffLevel(), false) / 100;
		}
		else
		{
			returnValue = (double)buffInfodata.MakeQuantity(this.GetRewardBuffLevel(), false);
		}

		return System.Math.Abs(returnValue);
	}

	/// <summary>
	/// Removes this city's buff uid from the guild section. It does nothing unless this city is
	/// loaded in User, and it does not refresh ship stats.
	/// </summary>
	public void DeleteBuffData()
	{
		Datas.TradecityInfoData tradeCityInfoData = Datas.TradecityInfo.Find(this.CityKind);
		if (tradeCityInfoData == null)
		{
			return;
		}

		TradeCity tradecity = NrTSingleton<User>.Instance.GetTradeCity(this.CityKind);
		if (tradecity == null)
		{
			return;
		}

		BuffTable guildBuffTable = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuffStatManager()[(int)DEFINE.GameDefine.GUILD_BUFFSECTION.TRADE_CITY_OCCUPATION];
        
        Datas.BuffInfoData buffInfodata = Datas.BuffInfo.Find(tradeCityInfoData.BuffUid);
		if (buffInfodata != null)
		{
			guildBuffTable.DeleteBuff(buffInfodata.Uid);
		}
	}

	public void SetTradeCity(PROTOCOL.FLATBUFFERS.TRADECITY tradecity)
	{
		CityKind = tradecity.CityKind;
		PopulationNum = tradecity.PopulationNum;
		// Plain cast of the server value; there is no range check.
		eOccupationState = (DEFINE.GameDefine.eTRADECITY_OCCUPATION)tradecity.OccupationState;
		OccupationGuildID = tradecity.OccupationGuildID;
		OccupationTryGuildID = tradecity.OccupationTryGuildID;
		StateStartTime = tradecity.StateStartTime;		
		RallyID = tradecity.RallyID;

		// Name strings below are replaced only when their length is above 0, so an empty field
		// keeps the previous name.
		OccupationTax = tradecity.OccupationTax;
		// 음수가 올수도 있다.
		if (OccupationTax <= 0)
		{
			OccupationTax = 0;
		}

		// 성 점령 길드의 Name
		if (tradecity.OccupationGuildNameLength > 0)
		{
			OccupationGuildName = TKString.BytesString(tradecity.GetOccupationGuildNameBytes());
		}

		// 성 점령 시도 길드의 Name
		if (tradecity.OccupationTryGuildNameLength > 0)
		{
			OccupationTryGuildName = TKString.BytesString(tradecity.GetOccupationTryGuildNameBytes());
		}

		// 길드장의 Name
		if (tradecity.OccupationGuildMasterNameLength > 0)
		{
			OccupationGuildMasterName = TKString.BytesStringDiscard0(tradecity.GetOccupationGuildMasterNameBytes());
		}

		OccupationGuildFlag = tradecity.OccupationGuildFlag;
        OccupationGuildFlagSymbol = tradecity.OccupationGuildFlagSymbol;

		buffedPeaceTime = tradecity.BuffedPeaceTime;

		this.OccupationFlag = tradecity.OccupationFlag;
		this.OccupationTryGuildFlag = tradecity.OccupationTryGuildFlag;
        this.OccupationTryGuildFlagSymbol = tradecity.OccupationTryGuildFlagSymbol;

		// 성 점령 길드의 NickNmae
		if (tradecity.OccupationGuildNickNameLength > 0)
		{
			OccupationGuildNickName = TKString.BytesString(tradecity.GetOccupationGuildNickNameBytes());
		}

		// 성 점령 시도 길드의 NickNmae
		if (tradecity.OccupationTryGuildNickNameLength > 0)
		{
			OccupationTryGuildNickName = TKString.BytesString(tradecity.GetOccupationTryGuildNickNameBytes());
		}

		AirStrikeDefenceFailTime = tradecity.AirStrikeDefenceFailTime;
		AirStrikeDefenceFailCount = tradecity.AirStrikeDefenceFailCount;
		MissileCountSlot1 = tradecity.MissileCountSlot1;
		MissileCountSlot2 = tradecity.MissileCountSlot2;

		// Runs after every field has been copied, so the population sort inside it uses the new
		// PopulationNum.
		UpdateBuffData();
	}

	/// <summary>
	/// Insert-or-update by the message's UserID; an existing entry merges through
	/// TradeCityTroopInfo.SetTradeCityTroopInfo.
	/// </summary>
	public void SetTradeCityTroopInfo(PROTOCOL.FLATBUFFERS.TROOP_USER troopUser)
	{
		TradeCityTroopInfo store = null;
		if(_DicTroopInfo.TryGetValue(troopUser.UserID, out store) == true)
		{
			store.SetTradeCityTroopInfo(troopUser);
		}
		else
		{
			store = new TradeCityTroopInfo();
			store.SetTradeCityTroopInfo(troopUser);
			_DicTroopInfo.Add(troopUser.UserID, store);
		}
	}

	public void ClearTradeCityTroopInfo()
	{
		if (_DicTroopInfo.Count > 0)
		{
			_DicTroopInfo.Clear();
		}
	}

	public int GetRewardBuffLevel()
	{
		return 1;
	}

	/// <summary>
	/// Returns a percent that GetTradeItemProfit_OnSell applies to the quote; for example, 3 + 2
	/// gives 5.
	/// </summary>
	public int GetOccupationTax(int TradeItemTax)
	{
		return OccupationTax + TradeItemTax;
	}

	public void ClearTradeCityOccupationTimeInfos()
	{
		m_DicOccupationTimeInfo.Clear();
	}

	public void SetTradeCityOccupationTimeInfo(PROTOCOL.FLATBUFFERS.TRADECITY_OCCUPATION_TIME_INFO_GS info)
	{
		// Information for another city is ignored.
		if (info.CityKind != CityKind)
		{
			return;
		}

		// The current UTC due day is stored with each entry, whether the entry is new or updated.
		long Curtime = PublicMethod.GetUTCDueDay();

		PROTOCOL.COMMON.TRADECITY_OCCUPATION_TIME_INFO data = null;
		m_DicOccupationTimeInfo.TryGetValue(info.GuildID, out data);

		if (data == null)
		{
			m_DicOccupationTimeInfo.Add(info.GuildID, new PROTOCOL.COMMON.TRADECITY_OCCUPATION_TIME_INFO(info,Curtime));
		}
		else
		{
			data.SetData(info, Curtime);
		}
	}

	public int GetPossibleAirStrikeCount()
	{
		// If the reset time (fail time plus reset interval) has passed, the full limit is
		// available again.
		if (0 >= PublicMethod.leftUTCDueDay(AirStrikeDefenceFailTime + Datas.ConstInfo.AirstrikeCityAttackLimitResetTime))
		{
			return Datas.ConstInfo.AirstrikeCityAttackLimitCount;
		}
		else
		{
			// Otherwise the result is the limit minus the failures, clamped between 0 and the
			// limit; for example, a limit of 3 with 1 failure gives 2, and with 5 failures gives
			// 0.
			int count = Datas.ConstInfo.AirstrikeCityAttackLimitCount - this.AirStrikeDefenceFailCount;
			if (count < 0)
			{
				count = 0;
			}
			else if (count > Datas.ConstInfo.AirstrikeCityAttackLimitCount)
			{
				count = Datas.ConstInfo.AirstrikeCityAttackLimitCount;
			}

			return count;
		}
	}

	public bool IsFullAirStrikeLimitCount()
	{
		// True only when the whole limit is available, either because the reset time has passed or
		// because there were no failures.
		return GetPossibleAirStrikeCount() == Datas.ConstInfo.AirstrikeCityAttackLimitCount;
	}

	public string GetResetAirStrikeLimitTime()
	{
		return PublicMethod.leftGameTimeToUTCString(this.AirStrikeDefenceFailTime + Datas.ConstInfo.AirstrikeCityAttackLimitResetTime);
	}

	public bool IsCanTradeState()
	{
		// Trading is allowed only in the OWN and NONE states.
		return eOccupationState == DEFINE.GameDefine.eTRADECITY_OCCUPATION.OWN || eOccupationState == DEFINE.GameDefine.eTRADECITY_OCCUPATION.NONE;
	}
}

public class TradeCityAlarmStateNoticeInfo
{
	public eTRADECITY_STATE_NOTICE eTRADECITY_STATE_NOTICE;
	public long alarmStartTime;
	public string alarmText = string.Empty;

	public TradeCityAlarmStateNoticeInfo()
	{
		InitTradeCityAlarmStateNoticeInfo();
	}
	private void InitTradeCityAlarmStateNoticeInfo()
	{
		Clear();
	}

	private void Clear()
	{
		alarmStartTime = 0;
		alarmText = string.Empty;
	}

	public void SetTradeCityAlarmStateNoticeInfo(	eTRADECITY_STATE_NOTICE eState, long startTime, string stparam1, string stparam2, string stparam3, string stparam4, string stparam5
													, int iparam1, int iparam2, int iparam3, int iparam4, int iparam5)
													
	{
		this.eTRADECITY_STATE_NOTICE = eState;
		alarmStartTime = startTime;

		// stparam1 is itself a text key and is translated before formatting. A state not listed
		// here leaves alarmText as it was, because Clear runs only in the constructor.
		switch (eState)
		{
			case eTRADECITY_STATE_NOTICE.OCCUPY_RELAY_SUCCESS_ATTACK:
				{
					alarmText = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_TRADE_CITY_OCCUPY_RELAY_SUCCESS_ATTACK"), stparam2, stparam3, stparam4);
				}
				break;
			case eTRADECITY_STATE_NOTICE.OCCUPY_RELAY_SUCCESS_OCCUPY:
				{
					alarmText = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_TRADE_CITY_OCCUPY_RELAY_SUCCESS_OCCUPY"), stparam2, stparam3, ValtaNix.NTextManager.Instance.GetText(stparam1)); 
				}
				break;
			case eTRADECITY_STATE_NOTICE.OCCUPY_RELAY_SUCCESS_DEFEND:
				{
					alarmText = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_TRADE_CITY_OCCUPY_RELAY_SUCCESS_DEFEND"), stparam2, stparam3, stparam4);
				}
				break;

			case eTRADECITY_STATE_NOTICE.OCCUPY_RELAY_SUCCESS_DEFEND_CONSECUTIVELY:
				{
					alarmText = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_TRADE_CITY_OCCUPY_RELAY_SUCCESS_DEFEND_CONSECUTIVELY"), ValtaNix.NTextManager.Instance.GetText(stparam1), stparam2);
				}
				break;
			case eTRADECITY_STATE_NOTICE.OCCUPY_RELAY_WIN:
				{
					alarmText = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_TRADE_CITY_OCCUPY_RELAY_WIN"), stparam2, stparam3, ValtaNix.NTextManager.Instance.GetText(stparam1)); 
				}
				break;
			case eTRADECITY_STATE_NOTICE.OCCUPY_RELAY_END:
				{
					alarmText = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_TRADE_CITY_OCCUPY_RELAY_END"), ValtaNix.NTextManager.Instance.GetText(stparam1)); 
				}
				break;
			case eTRADECITY_STATE_NOTICE.OCCUPY_RELAY_SUCCESS_STRIKE_ATTACK:
				{
					alarmText = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_TRADE_CITY_AIRSTRIKE_RELAY_OFFENSE_SUCCESS"), stparam2, stparam3, stparam4, stparam5, ValtaNix.NTextManager.Instance.GetText(stparam1));
				}
				break;
			case eTRADECITY_STATE_NOTICE.OCCUPY_RELAY_SUCCESS_STRIKE_DEFEND:
				{
					alarmText = string.Format(ValtaNix.NTextManager.Instance.GetText("UI_TRADE_CITY_AIRSTRIKE_RELAY_DEFENSE_SUCCESS"), stparam2, stparam3, stparam4, stparam5, ValtaNix.NTextManager.Instance.GetText(stparam1));
				}
				break;
		}
	}
}
