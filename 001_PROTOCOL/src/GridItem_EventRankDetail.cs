/// <summary>
/// Shows one row of an event ranking: the rank number through a localized format, the score with
/// thousand separators, and the guild-and-lord name. When the row's rank equals the local player's
/// rank for that event kind, as reported by RankManager, the name and score are wrapped in a
/// highlight colour tag. obj[1] must be a GridItem_EventRankDetailInfo, or nothing is set.
/// </summary>
public class GridItem_EventRankDetail : InfinityGridItem
{
	public GridItem_EventRankDetailInfo _info;

	public enum Components
	{
		Label_RankNum_NowRanking,
		Label_MyNum_NowRanking,
		Label_UserName_NowRanking
	}

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_EventRankDetailInfo;
		if (_info == null)
			return;

		SetActive(Components.Label_RankNum_NowRanking, true);
		SetText(Components.Label_RankNum_NowRanking, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_EVENT_RANK"), _info.setRank));

		string strMyValue = PublicUIMethod.ThousandSeparateString(_info.setValue);

		int iMyRank = NrTSingleton<RANKING.RankManager>.Instance.GetMyEventRank(_info.setKind);
		if (iMyRank == _info.setRank)
		{
			SetText(Components.Label_UserName_NowRanking, string.Format("[ffcd00]{0}[-]", PublicUIMethod.MergeGuildAndLordName(_info.setGuildNickName, _info.setName)));
			SetText(Components.Label_MyNum_NowRanking, string.Format("[ffcd00]{0}[-]", strMyValue));
		}
		else
		{
			SetText(Components.Label_UserName_NowRanking, PublicUIMethod.MergeGuildAndLordName(_info.setGuildNickName, _info.setName));
			SetText(Components.Label_MyNum_NowRanking, strMyValue);
		}
	}

}
