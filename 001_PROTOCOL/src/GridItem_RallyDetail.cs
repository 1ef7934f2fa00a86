using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Row data of a rally's member list (AssembleDetailDlg_new): one troop of the rally, with its
/// lord, its ships, squadrons and freight. A row left with UserID 0 is an empty place of the rally.
/// </summary>
public class RallyDetailGiridItemInfo : InfinityGridItemInfo
{
	public long UserID;
	public int armyTotalCount;
	public string UserName = string.Empty;
	public string GuildName = string.Empty;
	public bool Leader;
	public long ShipBattlePower;
	public long UnitBattlePower;
	public short LordImageID;
	public int Level;
	public string profilePath = string.Empty;
	public Dictionary<long, Ship> Ships = new Dictionary<long, Ship>();
	public Dictionary<long, Squadron> Squadrons = new Dictionary<long, Squadron>();
	public Dictionary<int, PROTOCOL.COMMON.ARMY_FREIGHT_INFO> Armys = new Dictionary<int, PROTOCOL.COMMON.ARMY_FREIGHT_INFO>();
	public int TroopShipNum;
	public int TroopSquadronNum;
	public int PanelDepth;
}

/// <summary>
/// A member row of the rally detail: the lord's name, level and guild, a mark for the rally
/// leader, the troop's ship, squadron and army counts and its battle power. An empty place shows
/// only the empty mark.
/// </summary>
public class GridItem_RallyDetail : InfinityGridItem
{
	public enum Components
	{
		Member,
		Empty,
		Label_Name,
		Label_Level,
		Label_GuildName,
		Sprite_Leader,
		Label_ShipNum,
		Label_SquadronNum,
		Label_ArmyNum,
		Label_BattlePower,
	}

	private RallyDetailGiridItemInfo _info;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as RallyDetailGiridItemInfo;
		if (_info == null)
			return;

		bool isMember = _info.UserID != 0;
		SetActive(Components.Member, isMember);
		SetActive(Components.Empty, !isMember);
		if (!isMember)
			return;

		SetText(Components.Label_Name, _info.UserName);
		SetText(Components.Label_Level, string.Format("{0}{1}", PublicUIMethod.GetLevelString(), _info.Level));
		SetText(Components.Label_GuildName, _info.GuildName);
		SetActive(Components.Sprite_Leader, _info.Leader);
		SetText(Components.Label_ShipNum, _info.TroopShipNum.ToString());
		SetText(Components.Label_SquadronNum, _info.TroopSquadronNum.ToString());
		SetText(Components.Label_ArmyNum, PublicUIMethod.ThousandSeparateString(_info.armyTotalCount));
		SetText(Components.Label_BattlePower, PublicUIMethod.ThousandSeparateString(_info.ShipBattlePower + _info.UnitBattlePower));
	}
}
