/*
 * Provides the data and rows of the occupation-time ranking. Each info holds a guild's identity,
 * rank, progress and remaining times, and the copy constructor and SetInfo both copy every field.
 * The row shows guild widgets, remaining time, a bar and a rank icon; a placeholder row with no
 * guild shows only the rank icon. Update runs only for the row whose guild is the dialog's current
 * occupation guild. It takes the dialog's remaining time, writes the progress back into the
 * dialog's cached record, and asks the dialog to swap ranks once this row's remaining time drops
 * below the row above.
 */
using UnityEngine;
using ValtaNix;
using FlatBuffers;
using DEFINE;
using PROTOCOL;

public class TradeCityOccupationTimeGridItemInfo : InfinityGridItemInfo
{
	/// <summary>
	/// Must be set, because Update reads the dialog's mode and remaining time through it.
	/// </summary>
	public TradeCityDetailDlg pPrentDlg;
	public int CityKind;
	public string UserName = string.Empty;
	public string GuildName = string.Empty;
	public string GuildNickName = string.Empty;
	public short m_sGuildSymbol;
	public short m_sGuildFlag;
	/// <summary>
	/// A value above 0 marks a real guild; placeholder rows use -1.
	/// </summary>
	public long m_lOccupationGuildID;
	public long OccupationEndTime;

	public int m_iMyRank;
	/// <summary>
	/// Progress defaults to the full capture time. Remaining time is always derived as capture time
	/// minus progress.
	/// </summary>
	public long m_iOccupationProgressTime = Datas.ConstInfo.TradecityCaptureKeepMinute * 60;
	/// <summary>
	/// Remaining time of the row ranked directly above. A value of 0 or less means there is nothing
	/// to compare against.
	/// </summary>
	public long m_lUpRankOccupationRemainTime = 0;
	public long m_lCurOccupationRemainTime = 0;

	public TradeCityOccupationTimeGridItemInfo()
	{
		pPrentDlg = null;
		CityKind = 0;
		UserName = string.Empty;
		GuildName = string.Empty;
		GuildNickName = string.Empty;
		m_sGuildSymbol = 0;
		m_sGuildFlag = 0;
		m_lOccupationGuildID = 0;
		OccupationEndTime = 0;

		m_iMyRank = 0;
		m_iOccupationProgressTime = Datas.ConstInfo.TradecityCaptureKeepMinute * 60;
		m_lUpRankOccupationRemainTime = 0;
		m_lCurOccupationRemainTime = 0;
	}

	/// <summary>
	/// Snapshot copy, used by OccupationTimeRankUp before two rows are rewritten.
	/// </summary>
	public TradeCityOccupationTimeGridItemInfo(TradeCityOccupationTimeGridItemInfo data)
	{
		pPrentDlg = data.pPrentDlg;
		CityKind = data.CityKind;
		UserName = data.UserName;
		GuildName = data.GuildName;
		GuildNickName = data.GuildNickName;
		m_sGuildSymbol = data.m_sGuildSymbol;
		m_sGuildFlag = data.m_sGuildFlag;
		m_lOccupationGuildID = data.m_lOccupationGuildID;
		OccupationEndTime = data.OccupationEndTime;

		m_iMyRank = data.m_iMyRank;
		m_iOccupationProgressTime = data.m_iOccupationProgressTime;
		m_lUpRankOccupationRemainTime = data.m_lUpRankOccupationRemainTime;
		m_lCurOccupationRemainTime = data.m_lCurOccupationRemainTime;
	}

	/// <summary>
	/// Copies into the existing object, so anything else holding that object sees the new values
	/// too.
	/// </summary>
	public void SetInfo(TradeCityOccupationTimeGridItemInfo data)
	{
		pPrentDlg = data.pPrentDlg;
		CityKind = data.CityKind;
		UserName = data.UserName;
		GuildName = data.GuildName;
		GuildNickName = data.GuildNickName;
		m_sGuildSymbol = data.m_sGuildSymbol;
		m_sGuildFlag = data.m_sGuildFlag;
		m_lOccupationGuildID = data.m_lOccupationGuildID;

		OccupationEndTime = data.OccupationEndTime;
		m_iMyRank = data.m_iMyRank;
		m_iOccupationProgressTime = data.m_iOccupationProgressTime;
		m_lUpRankOccupationRemainTime = data.m_lUpRankOccupationRemainTime;
		m_lCurOccupationRemainTime = data.m_lCurOccupationRemainTime;
	}
}

public class GridItem_TradeCityOccupationTime : InfinityGridItem
{
	public enum Components
	{
		Sprite_OccupyList_GuildSymbol = 0,
		Label_OccupyList_GuildName,
		Progress_OccupyList,
		Label_OccupyList_Time,
		Sprite_OccupyList_Rank,
		Sprite_OccupyList_GuildFalg,
	}

	private TradeCityOccupationTimeGridItemInfo info;

	private UISprite m_SpriteGuildSymbol = null;
	private UISprite m_SpriteGuildFlag = null;
	private UILabel m_LabelGuildName = null;
	private UIProgressBar m_ProgressdOccupy = null;
	private UILabel m_LabelOccupyTime = null;
	private UISprite m_SpriteOccupyRank = null;
	private GameObject m_GuildFlag = null;
	

	public GridItem_TradeCityOccupationTime() { }

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();

		m_SpriteGuildSymbol = GetControl<UISprite>((int)Components.Sprite_OccupyList_GuildSymbol);
		m_LabelGuildName = GetControl<UILabel>((int)Components.Label_OccupyList_GuildName);
		m_ProgressdOccupy = GetControl<UIProgressBar>((int)Components.Progress_OccupyList);
		m_LabelOccupyTime = GetControl<UILabel>((int)Components.Label_OccupyList_Time);
		m_SpriteOccupyRank = GetControl<UISprite>((int)Components.Sprite_OccupyList_Rank);
		m_GuildFlag = GetGameObject((int)Components.Sprite_OccupyList_GuildFalg);
		m_SpriteGuildFlag = GetControl<ArtUiMasking>((int)Components.Sprite_OccupyList_GuildFalg);
	}

	public override void SetGridData(params object[] obj)
	{
		base.SetGridData(obj);

		info = obj[1] as TradeCityOccupationTimeGridItemInfo;

		SetGridItem(info);
	}

	public void SetGridItem(TradeCityOccupationTimeGridItemInfo itemInfo)
	{
		// From SetGridData, itemInfo is the same object as info. From OccupationTimeRankUp, this
		// replaces the row's contents with another guild's copy.
		info.SetInfo(itemInfo);

		if (itemInfo.m_lOccupationGuildID > 0)
		{// 유효한 길드아이디가 있으면 설정한다.
			m_GuildFlag.SetActive(true);
			m_SpriteGuildSymbol.gameObject.SetActive(true);
			m_LabelGuildName.gameObject.SetActive(true);

			{
				Datas.GuildFlagSymbolData pGuildFlagSymbol = Datas.GuildFlagSymbol.Find(itemInfo.m_sGuildSymbol);
				if (pGuildFlagSymbol != null)
				{
					m_SpriteGuildSymbol.spriteName = pGuildFlagSymbol.SprName;
				}
			}

			{
				Datas.GuildFlagData pGuildFlag = Datas.GuildFlag.Find(itemInfo.m_sGuildFlag);
				if (pGuildFlag != null)
				{
					m_SpriteGuildFlag.spriteName = pGuildFlag.SprName;
				}
			}

			m_LabelGuildName.text = string.Format("[{0}]{1}", itemInfo.GuildNickName, itemInfo.GuildName);

			if (itemInfo.m_lOccupationGuildID == NrTSingleton<User>.Instance.GUILDID)
			{
				m_LabelGuildName.color = new Color32(255, 210, 76, 255);
			}
			else
			{
				m_LabelGuildName.color = new Color32(255, 255, 255, 255);
			}


			if (m_LabelOccupyTime != null)
			{
				m_LabelOccupyTime.gameObject.SetActive(true);
				// Remaining time is recomputed from progress rather than taken as stored, and
				// written back to itemInfo. For example, 1800 − 600 gives 1200.
				long lLeftTime = (Datas.ConstInfo.TradecityCaptureKeepMinute * 60) - itemInfo.m_iOccupationProgressTime;
				itemInfo.m_lCurOccupationRemainTime = lLeftTime;
				m_LabelOccupyTime.text = PublicMethod.TimeToString(itemInfo.m_lCurOccupationRemainTime);
			}

			m_ProgressdOccupy.gameObject.SetActive(true);
			// The bar shows the remaining fraction: 1200 of 1800 gives about 0.67.
			m_ProgressdOccupy.value = itemInfo.m_lCurOccupationRemainTime / (float)(Datas.ConstInfo.TradecityCaptureKeepMinute*60);

			// Only ranks 1 to 5 have an icon, named by the rank number; other ranks hide it.
			if (itemInfo.m_iMyRank >= 1 && itemInfo.m_iMyRank <= 5)
			{
				m_SpriteOccupyRank.SetActive(true);
				m_SpriteOccupyRank.spriteName = string.Format("Icon_ListRank{0}", itemInfo.m_iMyRank);
			}
			else
			{
				m_SpriteOccupyRank.SetActive(false);
			}
		}
		else
		{
			m_GuildFlag.SetActive(false);
			m_SpriteGuildSymbol.gameObject.SetActive(false);
			m_LabelGuildName.gameObject.SetActive(false);

			m_LabelOccupyTime.gameObject.SetActive(false);
			m_ProgressdOccupy.gameObject.SetActive(false);

			if (itemInfo.m_iMyRank >= 1 && itemInfo.m_iMyRank <= 5)
			{
				m_SpriteOccupyRank.SetActive(true);
				m_SpriteOccupyRank.spriteName = string.Format("Icon_ListRank{0}", itemInfo.m_iMyRank);
			}
			else
			{
				m_SpriteOccupyRank.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Acts only in occupation-time mode, and only for the row whose guild the dialog reports as
	/// current. All work happens when the dialog's remaining time differs from this row's stored
	/// value.
	/// </summary>
	public void Update()
	{
		if (info.pPrentDlg.DlgType == TradeCityDetailDlg.eDlgType.eType_OccuaptionTime)
		{
			if (m_LabelOccupyTime != null)
			{
				long lRemainTime = 0;
				if (info.m_lOccupationGuildID == info.pPrentDlg.GetOccupationGuildID())
				{
					lRemainTime = info.pPrentDlg.GetTradeCityRemainTime();

					if (lRemainTime != info.m_lCurOccupationRemainTime)
					{
						info.m_lCurOccupationRemainTime = lRemainTime;
						// Progress is the capture time minus remaining time. For example, 1100
						// remaining of 1800 gives 700, which is stored in the dialog's record so
						// that a rebuild ranks by it.
						info.m_iOccupationProgressTime = (Datas.ConstInfo.TradecityCaptureKeepMinute * 60) - lRemainTime;
						info.pPrentDlg.SetUpdateOccupationTime(info.m_lOccupationGuildID, (int)info.m_iOccupationProgressTime);

						m_LabelOccupyTime.text = PublicMethod.TimeToString(info.m_lCurOccupationRemainTime);
						m_ProgressdOccupy.value = info.m_lCurOccupationRemainTime / (float)(Datas.ConstInfo.TradecityCaptureKeepMinute * 60);

						//랭킹 확인
						CheckRankUp();
					}
				}
				else
					return;
			}
		}
	}

	public TradeCityOccupationTimeGridItemInfo GetInfo()
	{
		return info;
	}

	/// <summary>
	/// Requests a swap only when the row above has a positive remaining time greater than this
	/// row's. For example, above 1150 and this 1100 triggers it; a placeholder above at -1 or a top
	/// row at 0 never does.
	/// </summary>
	void CheckRankUp()
	{
		if (info.m_lUpRankOccupationRemainTime > 0 && info.m_lUpRankOccupationRemainTime > info.m_lCurOccupationRemainTime)
		{
			info.pPrentDlg.OccupationTimeRankUp(info.m_iMyRank);
		}
	}
}
