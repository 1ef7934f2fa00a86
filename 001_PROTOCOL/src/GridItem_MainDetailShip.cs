using UnityEngine;
using DEFINE;

/// <summary>
/// Row data of GridItem_MainDetailShip: one line of a ship's status (its name and value, as the
/// ship's status detail gives them) with the ship and its table row, and the buff stat the line
/// stands for (NONE for a plain status line).
/// </summary>
public class GridItem_MainDetailShipInfo : InfinityGridItemInfo
{
	public int _index;
	public Ship _ship;
	public Datas.ShipInfoData _shipData;
	public string _title = string.Empty;
	public string _value = string.Empty;
	public GameDefine.eBUFF_STAT_KIND _statKind;

	public GridItem_MainDetailShipInfo(int index, Ship ship, Datas.ShipInfoData shipData, string title, string value, GameDefine.eBUFF_STAT_KIND statKind)
	{
		_index = index;
		_ship = ship;
		_shipData = shipData;
		_title = title;
		_value = value;
		_statKind = statKind;
	}
}

/// <summary>
/// A status row of the ship detail dialog: the status name and its value.
/// </summary>
public class GridItem_MainDetailShip : InfinityGridItem
{
	public enum Components
	{
		Label_KindInfo01,
		Label_Contetns01,
	}

	private GridItem_MainDetailShipInfo _info;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_MainDetailShipInfo;
		if (_info == null)
			return;

		SetText(Components.Label_KindInfo01, _info._title);
		SetText(Components.Label_Contetns01, _info._value);
	}
}
