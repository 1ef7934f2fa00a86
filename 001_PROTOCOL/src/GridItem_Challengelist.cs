/// <summary>
/// One reward of a lord level-up, the same item's counts added up: its name key, icon and atlas.
/// </summary>
public class LordLevelUpItemInfo : BattleRewardItemInfo
{
}

/// <summary>
/// A reward row of LordLevelUpDlg, under a Contents object that the dialog reveals row by row. Shown as the battle reward row: icon and "name x count".
/// </summary>
public class GridItem_Challengelist : GridItem_BattleRewardItemlist
{
	public LordLevelUpItemInfo _info = null;

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as LordLevelUpItemInfo;
	}
}
