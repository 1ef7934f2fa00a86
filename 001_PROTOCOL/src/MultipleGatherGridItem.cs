using GameLogic.Field;
using ValtaNix;

/// <summary>
/// Row data of the gatherers list of a resource island (MultipleGatherDlg): one fleet on the
/// island and the island it gathers on.
/// </summary>
public class MultipleGatherGridItemInfo : InfinityGridItemInfo
{
	public FieldFleetBuilder fleet;
	public FieldResource fieldResource;

	public MultipleGatherGridItemInfo(FieldFleetBuilder fleet, FieldResource fieldResource)
	{
		this.fleet = fleet;
		this.fieldResource = fieldResource;
	}
}

/// <summary>
/// A gatherer of a resource island: the lord and guild of the fleet, its ship count and the time
/// left until its gathering ends. The player's own fleet is marked.
/// </summary>
public class MultipleGatherGridItem : InfinityGridItem
{
	public enum Components
	{
		Label_LordName,
		Label_GuildName,
		Label_ShipCount,
		Label_Time,
		Sprite_Mine,
	}

	private MultipleGatherGridItemInfo _info;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as MultipleGatherGridItemInfo;
		if (_info == null)
			return;

		FieldFleetBuilder fleet = _info.fleet;
		SetText(Components.Label_LordName, fleet.NickName ?? string.Empty);
		SetText(Components.Label_GuildName, fleet.guildName ?? string.Empty);
		SetText(Components.Label_ShipCount, PublicUIMethod.ThousandSeparateString(fleet.ShipCnt));
		SetText(Components.Label_Time, PublicMethod.leftUTCString(fleet.CompleteTime));
		SetActive(Components.Sprite_Mine, fleet.UserId == NrTSingleton<User>.Instance.UID);
	}
}
