/*
 * Shows one ship in a grid row: BindControls caches the tier sprite and soldier label, then
 * SetGridData reads the row's WatchShipInfo from obj[1] and sets the tier sprite from the upgrade
 * level.
 */
using UnityEngine;

public class WatchShipInfo : InfinityGridItemInfo
{
	public PROTOCOL.COMMON.SHIP_INFO _ship;
	public PROTOCOL.COMMON.SHIP_UPGRADEINFO _upgrade;
}

#region 함선 정보 GridItem
public class GridItem_WatchShip : InfinityGridItem {

	#region Public 변수

	public enum Components
	{
		Sprite_Ship,
		Sprite_Tier,
		Label_ShipPower,
		Label_Soldier,
	}
	#endregion

	#region Private 변수
	WatchShipInfo _info = null;
	UISprite _tier = null;
	UILabel _soldierCount = null;
	#endregion

	#region Private 러프
	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();

		_tier = GetControl<UISprite>(Components.Sprite_Tier);
		_soldierCount = GetControl<UILabel>(Components.Label_Soldier);
	}
	protected override void BindEvents()
	{
		base.BindEvents();
	}

	#endregion

	#region 리프레쉬 . 그리드 구성
	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as WatchShipInfo;
		// If obj[1] is not a WatchShipInfo, the row keeps whatever it showed before.
		if (_info == null)
		{
			return;
		}

		if(_info._upgrade == null)
		{
			_tier.spriteName = string.Format("{0}", "01");
		}
		else
		{
			// The {0:00} format pads to two digits, so upgrade level 3 gives sprite "03"; with no
			// upgrade record the tier is "01".
			_tier.spriteName = string.Format("{0:00}", _info._upgrade.UpgradeLevel);
		}

		// The soldier label is set to 0 here whatever the ship.
		int soldier = 0;
		_soldierCount.text = string.Format("{0}", soldier);
	}

	#endregion
}
#endregion
