/*
 * Row data for one lord in a battle: the name, portrait id and side. It also holds the phase power
 * and the BattleInfo entries listed in that row's extension window.
 */
using UnityEngine;
using System.Collections.Generic;
using ValtaNix;

public class GridItem_BattleLordInfo : InfinityGridItemInfo
{
	public string _loardName = string.Empty;
	public int _lordImgId;
	public bool _isAlly;
	public int _maxAircraftCnt;
	public int _maxShipCnt;
	public int _maxUnitCnt;
	public List<BattleInfo> listBattleInfo = new List<BattleInfo>();
	public long _phaseBattlePower;
}
