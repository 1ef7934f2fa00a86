using UnityEngine;
using ValtaNix;

/// <summary>
/// A row of the guild cooperation lists (GuildCooperationDlg): a rank header of the donation tab,
/// whose tap opens or closes the members of that rank, or a member: its level and name, today's
/// supports against the day's limit, the requested amount on the request tab, and the time left of
/// its field work. The player's own request is marked.
/// </summary>
public class GridItem_RessptRequest : DynamicGridItem
{
	public enum Components
	{
		Rank,
		Label_Rank,
		Button_RankList,
		Sprite_ListOpen,
		Sprite_ListClose,
		Member,
		Label_Name,
		Label_Count,
		Label_Asset,
		Label_LeftTime,
		Sprite_Me,
	}

	private GridItem_RessptRequestInfo _info;
	private bool _bound = false;
	private bool _listEnable = false;

	private void Bind()
	{
		if (_bound)
			return;
		_bound = true;
		BindControl<Components>();
		BindEvent<UIButton>(Components.Button_RankList, OnClick_RankList);
	}

	public void SetGridItemInfo(GridItem_RessptRequestInfo info)
	{
		_info = info;
	}

	public override void UpdateItem(int index)
	{
		Bind();
		if (_info == null)
			return;

		bool isRank = _info.gridType == GridItem_RessptRequestInfo.infoType.Rank;
		SetActive(Components.Rank, isRank);
		SetActive(Components.Member, !isRank);

		if (isRank)
		{
			SetText(Components.Label_Rank, _info.mLabelStr);
			return;
		}

		bool isRequest = _info.gridType == GridItem_RessptRequestInfo.infoType.MemberRequestUser || _info.gridType == GridItem_RessptRequestInfo.infoType.MemberRequestMe;
		SetText(Components.Label_Name, _info.mLabelStr);
		SetText(Components.Label_Count, string.Format("{0}/{1}", _info.mCurAssetValue, _info.mMaxAssetValue));
		SetActive(Components.Label_Asset, isRequest);
		if (isRequest)
			SetText(Components.Label_Asset, _info.mAssetLabel);
		SetActive(Components.Label_LeftTime, _info.mIsFieldWork);
		if (_info.mIsFieldWork)
			SetText(Components.Label_LeftTime, PublicMethod.leftUTCString(_info.mLeftTime));
		SetActive(Components.Sprite_Me, _info.gridType == GridItem_RessptRequestInfo.infoType.MemberRequestMe);
	}

	/// <summary>
	/// The header's list button: enable shows it as "open the list" (the rank is closed).
	/// </summary>
	public void SetRankListEnable(bool enable)
	{
		Bind();
		_listEnable = enable;
		SetActive(Components.Sprite_ListOpen, enable);
		SetActive(Components.Sprite_ListClose, !enable);
	}

	private void OnClick_RankList()
	{
		if (_info == null || _info.gridType != GridItem_RessptRequestInfo.infoType.Rank)
			return;

		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		GuildCooperationDlg dlg = UIFormManager.Instance.FindUIForm<GuildCooperationDlg>(GuildCooperationDlg.DLG_NAME);
		if (dlg != null)
			dlg.SetOpen(_info.mRank, _listEnable);
	}

	public override float GetItemSize()
	{
		return NGUIMath.CalculateRelativeWidgetBounds(transform).size.y;
	}
}
