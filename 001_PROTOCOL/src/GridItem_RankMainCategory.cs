using System;
using System.Collections.Generic;
using ValtaNix;

/// <summary>
/// Row data of the ranking menu (RankMainDlg): the category's place (0 guild, 1 lord) and the
/// text key of its title.
/// </summary>
public class GridItem_RankMainCategoryInfo : InfinityGridItemInfo
{
	public int CategoryIndex;
	public string TitleKey;

	public GridItem_RankMainCategoryInfo(int categoryIndex, string titleKey)
	{
		CategoryIndex = categoryIndex;
		TitleKey = titleKey;
	}
}

/// <summary>
/// A category of the ranking menu: its title and a button for each ranking of the category
/// (the guild rankings for the first, the lord rankings for the second, as RANK_TYPE names
/// them), named by the ranking's tab name with the player's own place. A tap asks the server
/// for that ranking list, whose answer opens the ranking detail dialog.
/// </summary>
public class GridItem_RankMainCategory : InfinityGridItem
{
	public const int MAX_RANK_BUTTON = 7;

	public enum Components
	{
		Label_Title,
		Button_Rank_0,
		Button_Rank_1,
		Button_Rank_2,
		Button_Rank_3,
		Button_Rank_4,
		Button_Rank_5,
		Button_Rank_6,
		Label_Rank_0,
		Label_Rank_1,
		Label_Rank_2,
		Label_Rank_3,
		Label_Rank_4,
		Label_Rank_5,
		Label_Rank_6,
	}

	private GridItem_RankMainCategoryInfo _info = null;
	private List<RANKING.RANK_TYPE> _rankTypes = new List<RANKING.RANK_TYPE>();

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		for (int i = 0; i < MAX_RANK_BUTTON; ++i)
		{
			int slot = i;
			BindEvent<UIButton>(Components.Button_Rank_0 + i, () => OnClick_Rank(slot));
		}
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_RankMainCategoryInfo;
		if (_info == null)
			return;

		SetText(Components.Label_Title, NTextManager.Instance.GetText(_info.TitleKey));

		string prefix = _info.CategoryIndex == 0 ? "RANK_GUILD" : "RANK_LORD";
		_rankTypes.Clear();
		foreach (RANKING.RANK_TYPE type in Enum.GetValues(typeof(RANKING.RANK_TYPE)))
		{
			if (type.ToString().StartsWith(prefix))
				_rankTypes.Add(type);
		}

		for (int i = 0; i < MAX_RANK_BUTTON; ++i)
		{
			bool shown = i < _rankTypes.Count;
			SetActive(Components.Button_Rank_0 + i, shown);
			if (!shown)
				continue;

			int kind = (int)_rankTypes[i];
			string name = NTextManager.Instance.GetText(NrTSingleton<RANKING.RankManager>.Instance.GetRankTapName(kind));
			int myRank = NrTSingleton<RANKING.RankManager>.Instance.GetMyRank(kind);
			SetText(Components.Label_Rank_0 + i, myRank > 0 ? string.Format("{0} ({1})", name, myRank) : name);
		}
	}

	private void OnClick_Rank(int slot)
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (slot >= _rankTypes.Count)
			return;

		NrTSingleton<RANKING.RankManager>.Instance.Send_Rankinfo_Get_Req(_rankTypes[slot]);
	}
}
