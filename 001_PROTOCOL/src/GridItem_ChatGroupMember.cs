using ValtaNix;

/// <summary>
/// Row data of the members of a group chat room (ChatgroupInformationDlg): the member's user id,
/// lord name and guild name.
/// </summary>
public class GridItem_ChatGroupMemberInfo : InfinityGridItemInfo
{
	public long userID;
	public string lordName;
	public string guildName;

	public GridItem_ChatGroupMemberInfo(long userID, string lordName, string guildName)
	{
		this.userID = userID;
		this.lordName = lordName;
		this.guildName = guildName;
	}
}

/// <summary>
/// A member of a group chat room: the guild and lord name as the chat shows them; the local user's
/// own row is marked.
/// </summary>
public class GridItem_ChatGroupMember : InfinityGridItem
{
	public enum Components
	{
		Label_Lord_NickName,
		Sprite_Me,
	}

	private GridItem_ChatGroupMemberInfo _info;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_ChatGroupMemberInfo;
		if (_info == null)
			return;

		SetText(Components.Label_Lord_NickName, PublicUIMethod.MergeGuildAndLordName(_info.guildName, _info.lordName));
		SetActive(Components.Sprite_Me, _info.userID == NrTSingleton<User>.Instance.UID);
	}
}
