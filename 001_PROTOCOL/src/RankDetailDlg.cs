/*
 * Shows the detail view for one ranking kind. The first three entries of the list go into fixed
 * top-three slots, and every later entry becomes a row in a scrolling grid. The player's own rank
 * and a middle title are read from the ranking manager. `OpenPage` and `OpenExtraPage` set `_Kind`
 * and fill the view through `InitGrid`. `InitGrid` only inserts rows, so `Close_End` or
 * `RefreshData` must empty the grid before the next fill. `UpdateRefreshTime` asks the server for
 * fresh data once a time window has passed, and `isSendRefreshCall` keeps that to one request.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


internal class RankDetailDlg : UIForm
{
	// ------------------------------------------------------------------------
	// Components

	public enum Components : int
	{
		Sprite_Portrait1,
		Sprite_Portrait2,
		Sprite_Portrait3,
		Texture_Portrait1,
		Texture_Portrait2,
		Texture_Portrait3,
		Sprite_Guild_Falg1,
		Sprite_Guild_Falg2,
		Sprite_Guild_Falg3,
		Sprite_SituationIcon1,
		Sprite_SituationIcon2,
		Sprite_SituationIcon3,
		Label_Lv1,
		Label_Lv2,
		Label_Lv3,
		Label_UserName1,
		Label_UserName2,
		Label_UserName3,
		Label_MyNum1,
		Label_MyNum2,
		Label_MyNum3,
		Label_Middle_Title2,
		Label_Detail_MyRank,
		Button_Return,
		Grid_RankDetailList,
		Label_Title,
		Sprite_Guild_Symbol1,
		Sprite_Guild_Symbol2,
		Sprite_Guild_Symbol3,

		Texture_Rank,
		Illust_PowerRanking,
	}

	// ------------------------------------------------------------------------

#region Variable

	private RANKING.RANK_TYPE	_Kind	= default(RANKING.RANK_TYPE);

	/// <summary>
	/// Holds the rows from fourth place down; the first three entries never reach it.
	/// </summary>
	private ScrollGrid.InfinityGrid	_gridRankerList = null;

	/// <summary>
	/// Stays true after `UpdateRefreshTime` sends a request, so no second request is sent until
	/// `IsSendRefreshCall(false)` clears it.
	/// </summary>
	private bool isSendRefreshCall = false;
	/// <summary>
	/// `UpdateRefreshTime` compares the time elapsed since the manager's refresh start against this
	/// value.
	/// </summary>
	private long refreshLastTime = 900;
#endregion

#region Override UlForm
	public override void BindUIControls()           //UI컴포넌트 연결
	{
		base.BindUIControls();

		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>
			( Components.Button_Return, OnClick_Return );
	}

	public override void Init()
	{
		base.Init();

		// The template item is renamed, given a `GridItem_RankDetail`, and deactivated before the
		// grid is initialised with it and an empty list.
		_gridRankerList	= GetControl<ScrollGrid.InfinityGrid>(Components.Grid_RankDetailList);
		_gridRankerList._serializeInfo.item.name	= Components.Grid_RankDetailList.ToString();
		_gridRankerList._serializeInfo.item.AddComponent<GridItem_RankDetail>();
		_gridRankerList._serializeInfo.item.SetActive(false);
		_gridRankerList.Init(new List<object>(), _gridRankerList._serializeInfo.item);
	}

	public override void Open()
	{
		// The tween is skipped before `base.Open` so the form appears without its open animation.
		IsPlayTweenOpenClose = ePlayTween.SkipTween;
		base.Open();

		// Hides all three top slots and blanks the labels, so data from an earlier opening is not
		// shown before a page is filled.
		for (int i = 0; i < 3; i++)
		{
			ChangeRanker(null, i);
		}

		GetControl<UILabel>(Components.Label_Title).text = string.Empty;
		GetControl<UILabel>(Components.Label_Detail_MyRank).text = string.Empty;
		GetControl<UILabel>(Components.Label_Middle_Title2).text = string.Empty;
	}

	public override void Close()
	{
		IsPlayTweenOpenClose = ePlayTween.SkipTween;
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
		// Emptying the grid here matters because `InitGrid` adds rows at the front without
		// removing old ones.
		ClearGrid();
	}
#endregion
#region Call Method
	void ClearGrid()
	{
		// Removes every row, from index 0 through the grid's total data count.
		_gridRankerList.RemoveRange(0, _gridRankerList._dataManager._TotalDataCount);
	}

	void InitGrid(List<RANKING.RankingInfo> list)
	{
		List<object>		gridList = new List<object>();

		gridList.Clear();

		// This guard returns before the slots are reset or `ChangeLabel` runs, leaving the view as
		// it was.
		if (_Kind < 0)
		{
			return;
		}

		// Resetting all three slots first means a list shorter than three leaves the unused slots
		// hidden.
		for (int i = 0; i < 3; i++)
		{
			ChangeRanker(null, i);
		}

		if (list != null && list.Count > 0)
		{
			for (int i = 0; i < list.Count; i++)
			{
				RANKING.RankingInfo temp = list[i];
				// Example with five entries: indices 0 to 2 fill the top slots, and indices 3 and
				// 4 become grid rows ranked 4 and 5.
				if (i >= 0 &&
					i < 3)
				{
					ChangeRanker(temp, i);
				}
				else
				{
					// The displayed rank is the list position plus one, so the list must already
					// be in rank order.
					gridList.Add(new GridItem_RankDetailInfo((int)_Kind, temp.MyRanking, (i + 1), temp.ImageID, temp.GuildNickName, temp.Name, temp.Value));
				}
			}

			// Rows go in at the front, then the view jumps to the first row.
			_gridRankerList.InsertRange(0, gridList);
			_gridRankerList.JumpOnTarget(0, true, true);
		}

		// Runs even for a null or empty list, so the own-rank and middle-title labels are always
		// refreshed.
		ChangeLabel();
	}

#region ExtraEvent
	public void OpenExtraInit()
	{
		// Swaps the rank texture for the power-ranking illustration on this form.
		SetActive(Components.Texture_Rank, false);
		SetActive(Components.Illust_PowerRanking, true);
	}

	internal void OpenExtraPage(List<RANKING.RankingInfo> rankingList, int rank, long point)
	{
		// `base.Open` is called instead of this class's `Open`, so the labels are not blanked
		// here; `InitGrid` resets the slots instead.
		IsPlayTweenOpenClose = ePlayTween.SkipTween;
		base.Open();
		_Kind = RANKING.RANK_TYPE.RANK_LORD_BATTLEPOWER;
		// `InitGrid` sets the own-rank label through `ChangeLabel`; the lines below then overwrite
		// it with the rank passed in.
		InitGrid(rankingList);
		GetControl<UILabel>(Components.Label_Title).text = ValtaNix.NTextManager.Instance.GetText("EVENT_RANKING_POWER_TITLE");
		// Example: a rank of 5 with a three-entry list, or a point of 0, shows the out-of-ranking
		// text instead of the rank.
		if (rank == 0 || point == 0 || rank > rankingList.Count)
		{
			GetControl<UILabel>(Components.Label_Detail_MyRank).text = ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_OUT");
		}
		else
		{
			GetControl<UILabel>(Components.Label_Detail_MyRank).text = string.Format( ValtaNix.NTextManager.Instance.GetText("UI_RANK_RANKING"), rank );
		}
	}
#endregion

#region Event

	void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		IsPlayTweenOpenClose = ePlayTween.SkipTween;
		Close();
	}

	// 갱신 시간에 호출 되지 못한 경우 이 곳에서 호출해 준다. (해당 랭킹의 시간과 동일하게 알아서 돌아 간다)
	void UpdateRefreshTime()
	{
		// Example: if 950 has elapsed since the refresh start, 900 − 950 = −50, which is at or
		// below zero, so a request is sent.
		long time = PublicMethod.GetUTCDueDay() - NrTSingleton<RANKING.RankManager>.Instance.GetRefreshStartTime();
		time = refreshLastTime - time;

		if (time <= 0 &&
			isSendRefreshCall == false)
		{
			isSendRefreshCall = true;
			time = 0;

			// Sends at most one request per cleared flag; a later `RefreshData` call redraws from
			// the manager's list.
			NrTSingleton<RANKING.RankManager>.Instance.Send_Rankinfo_Get_Req(_Kind);
		}
	}
#endregion
#region Set UI

	void ChangeLabel()
	{		
		// A rank of zero or less means no rank. Guild kinds then show the not-in-guild text and
		// lord kinds show the over-1000 text; any other kind leaves the label unchanged.
		if (NrTSingleton<RANKING.RankManager>.Instance.GetMyRank((int)_Kind) <= 0)
		{
			switch (_Kind)
			{
				case RANKING.RANK_TYPE.RANK_GUILD_BATTLEPOWER:
				case RANKING.RANK_TYPE.RANK_GUILD_UNITKILL:
				case RANKING.RANK_TYPE.RANK_GUILD_UNITKILL_EMPRIE:
				case RANKING.RANK_TYPE.RANK_GUILD_OCCUPATIONPOINT:
					GetControl<UILabel>(Components.Label_Detail_MyRank).text = ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_JOIN_GUILD");
					break;

				case RANKING.RANK_TYPE.RANK_LORD_BATTLEPOWER:
				case RANKING.RANK_TYPE.RANK_LORD_BATTLEPOWER_EQUIPMENT:
				case RANKING.RANK_TYPE.RANK_LORD_UNITKILL:
				case RANKING.RANK_TYPE.RANK_LORD_UNITKILL_EMPIRE:
				case RANKING.RANK_TYPE.RANK_LORD_CASTLELEVEL:
				case RANKING.RANK_TYPE.RANK_LORD_LEVEL:
				case RANKING.RANK_TYPE.RANK_LORD_TRADEPRICE:
				{
					string temp = ValtaNix.NTextManager.Instance.GetText("UI_RANK_1000_OVER");	// "1,000위 이상"
					GetControl<UILabel>(Components.Label_Detail_MyRank).text = temp.ToString();
					break;
				}
			}
		}
		else
		{
			// `GetMyRank` is called a second time here to fill the rank format text.
			GetControl<UILabel>(Components.Label_Detail_MyRank).text = string.Format(
					ValtaNix.NTextManager.Instance.GetText("UI_RANK_RANKING"), NrTSingleton<RANKING.RankManager>.Instance.GetMyRank((int)_Kind));
		}

		// The manager maps the kind to a text key, and the key is resolved to the displayed middle
		// title.
		GetControl<UILabel>(Components.Label_Middle_Title2).text = ValtaNix.NTextManager.Instance.GetText(NrTSingleton<RANKING.RankManager>.Instance.GetRankDetailMddleTitle2((int)_Kind));
	}

	void ChangeRanker(RANKING.RankingInfo rankinfo, int idx)
	{
		// A null entry hides every part of slot idx.
		if (rankinfo == null)
		{
			SetActive((Components)idx, false);
			SetActive(Components.Texture_Portrait1 + idx, false);
			SetActive(Components.Sprite_Guild_Falg1 + idx, false);
			SetActive((Components)((int)(Components.Sprite_Guild_Symbol1) + idx), false);
			SetActive(Components.Sprite_SituationIcon1 + idx, false);
			SetActive(Components.Sprite_Portrait1 + idx, false);
			SetActive(Components.Label_Lv1 + idx, false);
			SetActive(Components.Label_UserName1 + idx, false);
			SetActive(Components.Label_MyNum1 + idx, false);
			return;
		}

		// The icon is enabled before the switch; the default case turns it off again for kinds
		// that show a level instead.
		GetControl<UISprite>(Components.Sprite_SituationIcon1 + idx).enabled = true;

		switch (_Kind)
		{
			case RANKING.RANK_TYPE.RANK_GUILD_BATTLEPOWER:
			case RANKING.RANK_TYPE.RANK_LORD_BATTLEPOWER:
			case RANKING.RANK_TYPE.RANK_LORD_BATTLEPOWER_EQUIPMENT:
			{
				SetActive(Components.Sprite_SituationIcon1 + idx, true);
				SetSprite(Components.Sprite_SituationIcon1 + idx, string.Format("battlepower_icon"));
				GetControl<UILabel>(Components.Label_Lv1 + idx).enabled = false;
				break;
			}

			case RANKING.RANK_TYPE.RANK_GUILD_OCCUPATIONPOINT:
			{
				SetActive(Components.Sprite_SituationIcon1 + idx, true);
				SetSprite(Components.Sprite_SituationIcon1 + idx, string.Format("icon_Occupy"));
				GetControl<UILabel>(Components.Label_Lv1 + idx).enabled = false;
				break;
			}

			case RANKING.RANK_TYPE.RANK_GUILD_UNITKILL :
			case RANKING.RANK_TYPE.RANK_GUILD_UNITKILL_EMPRIE:
			case RANKING.RANK_TYPE.RANK_LORD_UNITKILL :
			case RANKING.RANK_TYPE.RANK_LORD_UNITKILL_EMPIRE :
			{
				SetActive(Components.Sprite_SituationIcon1 + idx, true);
				SetSprite(Components.Sprite_SituationIcon1 + idx, string.Format("icon_Death"));
				GetControl<UILabel>(Components.Label_Lv1 + idx).enabled = false;
				break;
			}

			case RANKING.RANK_TYPE.RANK_LORD_TRADEPRICE :
			{
				SetActive(Components.Sprite_SituationIcon1 + idx, true);
				SetSprite(Components.Sprite_SituationIcon1 + idx, string.Format("icon_TradePoint"));
				GetControl<UILabel>(Components.Label_Lv1 + idx).enabled = false;
				break;
			}

			// Kinds with no icon of their own show the level label in place of the icon.
			default:
			{
				SetActive(Components.Label_Lv1 + idx, true);
				GetControl<UILabel>(Components.Label_Lv1 + idx).enabled = true;
				GetControl<UISprite>(Components.Sprite_SituationIcon1 + idx).enabled = false;
				GetControl<UILabel>(Components.Label_Lv1 + idx).text = PublicUIMethod.GetLevelString();
				break;
			}
		}

		// This range test depends on the `RANK_TYPE` ordering: every kind whose value lies between
		// these two, inclusive, is treated as a guild ranking.
		if (_Kind >= RANKING.RANK_TYPE.RANK_GUILD_BATTLEPOWER &&
			_Kind <= RANKING.RANK_TYPE.RANK_GUILD_UNITKILL_EMPRIE)
		{
			// Example: `ImageID` 7 gives "guildflag07", because "d2" pads to two digits.
			string imageName = string.Concat("guildflag",rankinfo.ImageID.ToString("d2"));
			GetControl<UISprite>((Components)idx).enabled = false;
			SetActive(Components.Sprite_Guild_Falg1 + idx, true);
			GetControl<ArtUiMasking>(Components.Sprite_Guild_Falg1 + idx).enabled = true;
			GetControl<ArtUiMasking>(Components.Sprite_Guild_Falg1 + idx).spriteName = imageName;
			// If the flag symbol ID has no data row, the symbol sprite is hidden rather than left
			// showing an earlier symbol.
			Datas.GuildFlagSymbolData data = Datas.GuildFlagSymbol.Find(rankinfo.FlagSymbolID);
			if (data != null)
			{
				SetActive(Components.Sprite_Guild_Symbol1 + idx, true);
				SetSprite(Components.Sprite_Guild_Symbol1 + idx, data.SprName);
			}
			else
			{
				SetActive(Components.Sprite_Guild_Symbol1 + idx, false);
			}
		}
		else
		{
			// Non-guild kinds hide the flag mask and show a portrait through `SetProfileImage`.
			GetControl<ArtUiMasking>(Components.Sprite_Guild_Falg1 + idx).enabled = false;
			GetControl<UISprite>((Components)idx).enabled = true;
			SetProfileImage(rankinfo.profilePath, rankinfo.ImageID, idx);
			SetActive(Components.Sprite_Guild_Symbol1 + idx, false);
		}

		// The value is drawn with thousands separators.
		string Num = PublicUIMethod.ThousandSeparateString(rankinfo.Value);

		// The player's own slot is the one at position idx + 1. Example: own rank 2 highlights
		// slot 1, tinting its icon and wrapping the name and value in an NGUI colour tag.
		if (NrTSingleton<RANKING.RankManager>.Instance.GetMyRank((int)_Kind) == idx + 1)
		{

			SetActive(Components.Label_UserName1 + idx, true);
			SetActive(Components.Label_MyNum1 + idx, true);
			GetControl<UISprite>(Components.Sprite_SituationIcon1 + idx).color = new Color(1f, 0.8f, 0f);
			GetControl<UILabel>(Components.Label_UserName1 + idx).text = string.Format("[ffcd00]{0}[-]", PublicUIMethod.MergeGuildAndLordName(rankinfo.GuildNickName, rankinfo.Name));
			GetControl<UILabel>(Components.Label_MyNum1 + idx).text = string.Format("[ffcd00]{0}[-]", Num);

			// The level label is rewritten only when it is enabled, which happens only in the
			// default case.
			if (GetControl<UILabel>(Components.Label_Lv1 + idx).enabled)
				GetControl<UILabel>(Components.Label_Lv1 + idx).text =
					string.Format("[ffcd00]{0}[-]", PublicUIMethod.GetLevelString());
		}
		else
		{
			// Slots are reused across fills, so the icon tint is reset to white here.
			GetControl<UISprite>(Components.Sprite_SituationIcon1 + idx).color = new Color(1f, 1f, 1f);
			SetActive(Components.Label_UserName1 + idx, true);
			SetActive(Components.Label_MyNum1 + idx, true);
			GetControl<UILabel>(Components.Label_UserName1 + idx).text = PublicUIMethod.MergeGuildAndLordName(rankinfo.GuildNickName, rankinfo.Name);
			GetControl<UILabel>(Components.Label_MyNum1 + idx).text = string.Format("{0}", Num);
		}
	}
#endregion
#endregion

	public void OpenPage( RANKING.RANK_TYPE kind, string rankTap )
	{
		// The grid is not cleared here, so rows from an earlier fill must already have been
		// removed by `Close_End` or `RefreshData`.
		_Kind = kind;
		InitGrid(NrTSingleton<RANKING.RankManager>.Instance.Get((int)_Kind));
		GetControl<UILabel>(Components.Label_Title).text = rankTap;
	}

	public void RefreshData()
	{
		// Clearing first keeps `InitGrid`'s front insert from stacking on top of the old rows.
		ClearGrid();
		InitGrid(NrTSingleton<RANKING.RankManager>.Instance.Get((int)_Kind));
	}

	public void IsSendRefreshCall(bool isCall)
	{
		// Clears or sets the guard read by `UpdateRefreshTime`.
		isSendRefreshCall = isCall;
	}

	public void SetProfileImage(string profilePath, int lordID, int index)
	{
		// Both the sprite and texture portrait are hidden first, so a lordID of −1 leaves the slot
		// without a portrait.
		SetActive(Components.Texture_Portrait1 + index, false);
		SetActive((Components)index, false);

		if(lordID  == -1)
		{
			return;
		}

		var profileImageManager = new UserProfile.ProfileImageManager();
		
		UserProfile.ProfileImage p = new UserProfile.ProfileImage(profilePath, lordID , null);
		profileImageManager.GetOtherProfileImage(p, delegate (UserProfile.ProfileImage profile){
			// Whenever the callback runs, an `imageID` of 0 shows a sprite based on lordID, a
			// missing texture shows a sprite based on the returned `imageID`, and otherwise the
			// downloaded texture is shown.
			if(profile.imageID == 0)
			{
				SetActive((Components)index, true);
				SetSprite((Components)index, UserProfile.Common.GetSmallImageName2(lordID));
			}	
			else if(profile.profileTexutre == null)
			{
				SetActive((Components)index, true);
				SetSprite((Components)index, UserProfile.Common.GetSmallImageName2(profile.imageID));
			}	
			else
			{
				SetActive(Components.Texture_Portrait1 + index, true);
				GetControl<UITexture>(Components.Texture_Portrait1 + index).mainTexture = profile.profileTexutre;
			}
		});

	}
}
