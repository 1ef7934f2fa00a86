/*
 * Data record for one city row of a field map grid, carrying trade city kind, population, peace
 * and occupation state, guild details, times and the linked TradeCity.
 */
using UnityEngine;
using PROTOCOL;
using Datas;

public class FieldMapCityGridItemInfo : InfinityGridItemInfo
{
	public int TradeCityKind;
	public long Population;
	public bool PeaceState;
	public long CompleteUTCTime;
	public int guildFlag;
	public string GuildName = string.Empty;
	public string StateTime = string.Empty;
	public short guildFlagSymbol;
	public bool IsNextOccupation;
	public int iOccupationStateValue;

	public TradeCity m_TradeCity;


	public FieldMapCityGridItemInfo()
	{
	}

}
