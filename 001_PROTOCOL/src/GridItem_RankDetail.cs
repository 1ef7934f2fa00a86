using UnityEngine;
using ValtaNix;

/// <summary>
/// Row data of a ranking list below its top three (RankDetailDlg): the ranking kind, the entry's
/// ranking as the server sent it, its place in the list, its image, guild, name and value.
/// </summary>
public class GridItem_RankDetailInfo : InfinityGridItemInfo
{
	public int kind;
	public int myRanking;
	public int rank;
	public short imageID;
	public string guildNickName;
	public string name;
	public long value;

	public GridItem_RankDetailInfo(int kind, int myRanking, int rank, short imageID, string guildNickName, string name, long value)
	{
		this.kind = kind;
		this.myRanking = myRanking;
		this.rank = rank;
		this.imageID = imageID;
		this.guildNickName = guildNickName;
		this.name = name;
		this.value = value;
	}
}

/// <summary>
/// A ranking row: the place, the guild and lord name and the ranked value; the viewer's own entry
/// is shown in gold ([ffcd00]) as the top three slots show it.
/// </summary>
public class GridItem_RankDetail : InfinityGridItem
{
	public enum Components
	{
		Label_Rank,
		Label_UserName,
		Label_Num,
	}

	private GridItem_RankDetailInfo _info;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_RankDetailInfo;
		if (_info == null)
			return;

		string rank = _info.rank.ToString();
		string name = PublicUIMethod.MergeGuildAndLordName(_info.guildNickName, _info.name);
		string valueText = PublicUIMethod.ThousandSeparateString(_info.value);

		if (NrTSingleton<RANKING.RankManager>.Instance.GetMyRank(_info.kind) == _info.rank)
		{
			rank = string.Format("[ffcd00]{0}[-]", rank);
			name = string.Format("[ffcd00]{0}[-]", name);
			valueText = string.Format("[ffcd00]{0}[-]", valueText);
		}

		SetText(Components.Label_Rank, rank);
		SetText(Components.Label_UserName, name);
		SetText(Components.Label_Num, valueText);
	}
}
