/*
 * Holds up to four ship-upgrade entries for one grid line, along with per-slot lock and
 * unselectable flags and the line's index. Slots are filled through SetData and SetLock, and both
 * ignore indexes of 4 or more. Unfilled slots stay null and are skipped by IsUpgradeMaster and
 * GetLowestPoint.
 */
using UnityEngine;

public class GridItem_ShipUpgradeInfo2 : InfinityGridItemInfo
{

	// 그룹 4개의 데이터
	public Datas.ShipUpgradeInfoData[]	shipUpgradeData = new Datas.ShipUpgradeInfoData[4];
	// 그룹의 레벨을 초과하여 업그레이드 불가
	public bool[]				isLock = new bool[4];
	// 선택할 수 없음.
	public bool[] 				isUnSelected = new bool[4];

	public int linenumber = 0;

	public GridItem_ShipUpgradeInfo2()
	{}

	public void SetData(int index, Datas.ShipUpgradeInfoData shipUpgradeDataInfo)
	{
		if( index >= 4 )
		{
			return;
		}

		shipUpgradeData[index] = shipUpgradeDataInfo;
	}

	public void SetLock(int index, bool isLock)
	{
		if( index < 4 )
		{
			this.isLock[index] = isLock;
		}
	}

	public void SetLineNumber(int line)
	{
		linenumber = line;
	}

	// 모든 업그레이드의 레벨이 만렙이면 true 반환한다
	public bool IsUpgradeMaster(long shipID)
	{
		// Each filled slot's group level is compared with the ship type's single UpgradeMaxLv. Any
		// slot below that level gives false, and so does a missing ship or ship-info record. A
		// line with no filled slots gives true.
		for( int i = 0 ; i < 4 ; ++i )
		{
			if(null == shipUpgradeData[i])
			{
				continue;
			}
			Ship ship = NrTSingleton<User>.Instance.GetSearchShipInfo(shipID);

			if(null == ship)
			{
				return false;
			}

			Datas.ShipInfoData shipInfoData = Datas.ShipInfo.Find(ship.ShipKind);

			if(null == shipInfoData)
			{
				return false;
			}

			PROTOCOL.COMMON.SHIP_UPGRADEINFO shipUpgradeGroupInfo = ship.GetShipUpgradeInfo_FromKindGroup(shipUpgradeData[i].Group);
			int currentlevel = 0;
			int maxlevel = 0;

			if(null != shipUpgradeGroupInfo)
			{
				currentlevel = shipUpgradeGroupInfo.UpgradeLevel;
			}

			maxlevel = shipInfoData.UpgradeMaxLv;
			bool isMax = (currentlevel >= maxlevel);
			
			if(!isMax)
			{
				return false;
			}
		}
		
		return true;
	}

	public int GetLowestPoint()
	{
		bool					isLowPoint = false;
		int						lowestSpendPoint = 2147483647;

		for( int i = 0 ; i < 4 ; ++i )
		{
			if(null == shipUpgradeData[i])
			{
				continue;
			}

			// isLowPoint forces the first filled slot to be taken. With costs 30, empty, 10, 20
			// the result is 10. With every slot empty, int.MaxValue is returned.
			if(shipUpgradeData[i].SpendEnchantPoint < lowestSpendPoint || isLowPoint == false)
			{
				isLowPoint = true;
				lowestSpendPoint = shipUpgradeData[i].SpendEnchantPoint;
			}
		}
		return lowestSpendPoint;
	}
}
