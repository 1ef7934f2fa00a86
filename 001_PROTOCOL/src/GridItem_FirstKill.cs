/// <summary>
/// One reward of a first kill, the same item's counts added up: its name key, icon and atlas.
/// </summary>
public class FirstKillItemInfo : BattleRewardItemInfo
{
}

/// <summary>
/// A reward row of FirstKillDlg, under a Contents object that the dialog reveals row by row. Shown as the battle reward row: icon and "name x count".
/// </summary>
public class GridItem_FirstKill : GridItem_BattleRewardItemlist
{
	public FirstKillItemInfo _info = null;

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as FirstKillItemInfo;
	}
}
