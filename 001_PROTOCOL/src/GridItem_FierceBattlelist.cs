/// <summary>
/// One reward of a fierce battle, the same item's counts added up: its name key, icon and atlas.
/// </summary>
public class FierceBattleItemInfo : BattleRewardItemInfo
{
}

/// <summary>
/// A reward row of FierceBattleDlg. Shown as the battle reward row: icon and "name x count".
/// </summary>
public class GridItem_FierceBattlelist : GridItem_BattleRewardItemlist
{
	public FierceBattleItemInfo _info = null;

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as FierceBattleItemInfo;
	}
}
