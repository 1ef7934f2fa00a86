/*
 * Fills one row of a guild member ranking grid from a GridItem_GuildRankMemberInfo. BindControls
 * must run first to cache the labels and sprites. SetGridData then writes the name, rank, grade
 * icon, contribution and contribution rate, and calls SetProfileImage. Rows for the local user,
 * matched by UID against the User singleton, get a yellow tint on the name and the contribution.
 * SetProfileImage hides both portrait controls and lets a ProfileImageManager callback turn on
 * either a sprite or a texture.
 */
using UnityEngine;
using UserProfile;

public class GridItem_GuildRankMember : InfinityGridItem {

	public enum Components
	{
		Stats_Label_Lord_NickName,
        Stats_Sprite_R,
        Stats_Label_RankNum,
        Stats_Sprite_lord,
        Stats_Sprite_Grade,
        Stats_Texture_lord,
        Stats_Label_StatsNum,
        Stats_Label_StatsPerNum
    }

    private const string TEXT_RANKING_SPRITE_NAME = "Icon_ListRank";

    /// <summary>
    /// Kept so the profile image callbacks can fall back to its _imgID.
    /// </summary>
    public GridItem_GuildRankMemberInfo _gridUserinfo;

    private UILabel _lblName;
    private UILabel _lblRankNum;
    private UILabel _lblContribute;
    private UILabel _lblContributeRate;
    private UISprite _sprRanking;
    private UISprite _sprLordImg;
    private UISprite _sprMemberRank;

    /// <summary>
    /// Copy of the row's UID, compared with the local user's UID in both SetGridData and
    /// SetProfileImage.
    /// </summary>
    long _uid;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();

		_lblName = GetControl<UILabel>(Components.Stats_Label_Lord_NickName);
		_lblRankNum = GetControl<UILabel>(Components.Stats_Label_RankNum);
		_lblContribute = GetControl<UILabel>(Components.Stats_Label_StatsNum);
		_lblContributeRate = GetControl<UILabel>(Components.Stats_Label_StatsPerNum);
        _sprRanking = GetControl<UISprite>(Components.Stats_Sprite_R);
        _sprLordImg = GetControl<UISprite>(Components.Stats_Sprite_lord);
        _sprMemberRank = GetControl<UISprite>(Components.Stats_Sprite_Grade);
    }

	protected override void BindEvents()
	{
		base.BindEvents();
	}

	public override void SetGridData(object[] i_objs)
	{
		base.SetGridData(i_objs);

		// The row data is read from index 1 of the array; if it is absent or of another type, the
		// method returns and the row keeps whatever it showed before.
		GridItem_GuildRankMemberInfo item = i_objs[1] as GridItem_GuildRankMemberInfo;

		if (item == null)
		{
			return;
		}

		_gridUserinfo = item;
		_uid = item._uid;

		// 닉네임
		_lblName.text = item._userName;
		if (_uid == NrTSingleton<User>.Instance.UID)		// 내자신
		{
			_lblName.color = new Color(1.0f, 0.82f, 0.086f);
		}
		else
		{
			_lblName.color = Color.white;
		}

		// 랭킹
		bool topRank = false;
		// Ranks 1 to 3 are drawn as an icon instead of a number, so their label is emptied; a rank
		// of 0 or below counts as not top.
		if (item._ranking > 0 && item._ranking <= 3)
		{
			topRank = true;
		}

		_lblRankNum.cachedGameObject.SetActive(true);
		if (topRank)
		{
			_lblRankNum.text = string.Empty;
		}
		else
		{
			_lblRankNum.text = item._ranking.ToString();
		}

		_sprRanking.cachedGameObject.SetActive(topRank);
		// The sprite name is built from the rank, e.g. rank 2 gives Icon_ListRank2, but it is only
		// visible for top ranks. The grade icon set after it counts down from 5, e.g. _memberRank
		// 1 gives icon_grade04.
		_sprRanking.spriteName = TEXT_RANKING_SPRITE_NAME + item._ranking.ToString();

        //이미지
        SetProfileImage();

        //직위
        _sprMemberRank.spriteName = string.Format("icon_grade0{0}", 5 - (int)item._memberRank);

		//기여도
		_lblContribute.text = item._contribute.ToString();
		if (_uid == NrTSingleton<User>.Instance.UID)		// 내자신
		{
			_lblContribute.color = new Color(1.0f, 0.82f, 0.086f);
		}
		else
		{
			_lblContribute.color = new Color(0.784f, 0.784f, 0.784f);
		}

		// 길드 처치율
		double contributeRate = item._rate * 100;
		// _rate is a fraction scaled to percent: 0.1234 becomes 12.34 and shows as 12.3 with one
		// decimal, while a value of 0 or below is cast to long and shown without decimals, e.g. 0
		// shows as 0.
		if (contributeRate > 0)
		{
			_lblContributeRate.text = PublicUIMethod.ApplyPercentString(contributeRate.ToString("f1"));
		}
		else
		{
			_lblContributeRate.text = PublicUIMethod.ApplyPercentString(((long)contributeRate).ToString());
		}
	}

    /// <summary>
    /// 프로필 이미지
    /// </summary>
    private void SetProfileImage()
    {
        // Both portrait controls start hidden so that only the one chosen by the callback ends up
        // visible.
        SetActive(Components.Stats_Sprite_lord, false);
        SetActive(Components.Stats_Texture_lord, false);

        ProfileImageManager mgr = new ProfileImageManager();

        ProfileImage pi = new ProfileImage();
        pi.imageID = this._gridUserinfo._imgID;
        pi.profilePath = this._gridUserinfo._profilePath;

        // The local user's image comes from GetMyProfileImage; other users are looked up with pi,
        // built from the row's image ID and profile path.
        if (_uid == NrTSingleton<User>.Instance.UID)
        {
            mgr.GetMyProfileImage((profile) =>
            {
                // Image ID 0 falls back to a small sprite from the row's own _imgID; otherwise a
                // loaded texture is shown if there is one, else a small sprite from the profile's
                // image ID.
                if (profile.imageID == 0)
                {
                    SetActive(Components.Stats_Sprite_lord, true);
                    SetSprite(Components.Stats_Sprite_lord, Common.GetSmallImageName2(_gridUserinfo._imgID), false);
                }
                else
                {
                    if (profile.profileTexutre == null)
                    {
                        SetActive(Components.Stats_Sprite_lord, true);
                        SetSprite(Components.Stats_Sprite_lord, Common.GetSmallImageName2(profile.imageID), false);
                    }
                    else
                    {
                        SetActive(Components.Stats_Texture_lord, true);
                        GetControl<UITexture>(Components.Stats_Texture_lord).mainTexture = profile.profileTexutre;
                    }
                }
            });
        }
        else
        {
            mgr.GetOtherProfileImage(pi, (profile) =>
            {
                // Same three-way choice as for the local user.
                if (profile.imageID == 0)
                {
                    SetActive(Components.Stats_Sprite_lord, true);
                    SetSprite(Components.Stats_Sprite_lord, Common.GetSmallImageName2(_gridUserinfo._imgID), false);
                }
                else
                {
                    if (profile.profileTexutre == null)
                    {
                        SetActive(Components.Stats_Sprite_lord, true);
                        SetSprite(Components.Stats_Sprite_lord, Common.GetSmallImageName2(profile.imageID), false);
                    }
                    else
                    {
                        SetActive(Components.Stats_Texture_lord, true);
                        GetControl<UITexture>(Components.Stats_Texture_lord).mainTexture = profile.profileTexutre;
                    }
                }
            });
        }
    }
}
