/*
 * Shows one member row of a guild comradeship ranking. The info class is a plain holder for name,
 * rank, uid, profile image and comradeship total. The grid item caches its widgets once in
 * BindControls and fills them in SetGridData, highlighting the local user's row and setting the
 * portrait through a profile-image callback.
 */
using UnityEngine;
using DEFINE;
using ValtaNix;

public class GridItem_GuildComaradeshipRankInfo : InfinityGridItemInfo
{
	public string				_userName;
	public int					_ranking;
	public long					_uid;
	public short				_imgID;
	public GuildDefine.eGUILD_MEMBER_RANK _memberRank;
	public long					_comradeship;
	public string				_profilePath;

	public GridItem_GuildComaradeshipRankInfo(string userName , int ranking , long uid , short imgID , GuildDefine.eGUILD_MEMBER_RANK rank , long comradeship , string profilePath)
	{
		_userName = userName;
		_ranking = ranking;
		_uid = uid;
		_imgID = imgID;
		_memberRank = rank;
		_comradeship = comradeship;
		_profilePath = profilePath;
	}
}

public class GridItem_GuildComradeshipRank : InfinityGridItem
{
	public enum Components
	{
		Comradeship_Label_Lord_NickName			= 0,
		Comradeship_Sprite_Rank					= 1,
		Comradeship_Label_RankNum				= 2,
		Comradeship_Sprite_Lord					= 3,
		Comradeship_Sprite_Grade				= 4,
		Comradeship_Label_StatsNum				= 5,
		Comradeship_Texture_Lord				= 6,
	}

	public GridItem_GuildComaradeshipRankInfo	_gridUserinfo = null;

	/// <summary>
	/// Prefix of the top-rank sprite names; the rank is appended, so rank 2 gives "Icon_ListRank2".
	/// </summary>
	private const string TEXT_RANKING_SPRITE_NAME = "Icon_ListRank";

	private UILabel			_lblName = null;
	private UILabel			_lblRankNum = null;
	private UILabel			_lblComradeship = null;
	private UISprite		_sprRanking = null;
	private UISprite		_sprLordImg = null;
	private UISprite		_sprMemberRank = null;

	private long			_uid;

#region System Methods

	public GridItem_GuildComradeshipRank()
	{
	}

	public override void BindControls () 
	{
		base.BindControls ();
		BindControl<Components>();

		_lblName			= GetControl<UILabel>(Components.Comradeship_Label_Lord_NickName);
		_lblRankNum			= GetControl<UILabel>(Components.Comradeship_Label_RankNum);
		_lblComradeship		= GetControl<UILabel>(Components.Comradeship_Label_StatsNum);
		_sprRanking			= GetControl<UISprite>(Components.Comradeship_Sprite_Rank);
		_sprLordImg			= GetControl<UISprite>(Components.Comradeship_Sprite_Lord);
		_sprMemberRank		= GetControl<UISprite>(Components.Comradeship_Sprite_Grade);
	}

	protected override void BindEvents () 
	{
		base.BindEvents ();
	}

#endregion

	public override void SetGridData( object[] i_objs ) 
	{
		base.SetGridData(i_objs);

		GridItem_GuildComaradeshipRankInfo info = i_objs[1] as GridItem_GuildComaradeshipRankInfo;
		// A payload of another type returns early and leaves the row as it was.
		if( info == null ) return;
		
		_gridUserinfo = info;
		_uid = info._uid;
		
		_lblName.text = info._userName;
		// The logged-in user's row gets the color (1, 0.82, 0.086) on the name and, below, on the
		// comradeship value; other rows get white and light gray.
		if(_uid == NrTSingleton<User>.Instance.UID)
		{
			_lblName.color = new Color(1f, 0.82f, 0.086f);
		}
		else
		{
			_lblName.color = new Color(1f, 1f, 1f);
		}

		bool bShowRankingSpr = false;
		// Ranks 1 to 3 use a sprite and hide the number label; 0 and ranks above 3 show the label,
		// with 0 shown as "-". The sprite name is set even when the sprite is hidden.
		if( info._ranking > 0 && info._ranking <= 3)
		{
			bShowRankingSpr = true;
		}
		_lblRankNum.gameObject.SetActive(!bShowRankingSpr);
		if(info._ranking == 0)
		{
			_lblRankNum.text = "-";
		}
		else
		{
			_lblRankNum.text = info._ranking.ToString();
		}
		_sprRanking.gameObject.SetActive(bShowRankingSpr);
		_sprRanking.spriteName = TEXT_RANKING_SPRITE_NAME + info._ranking.ToString();

		SetProfileImage(info);

		// The grade sprite index counts down from 5, so a member rank with value 2 gives
		// "icon_grade03".
		_sprMemberRank.spriteName = string.Format("icon_grade0{0}", (5 - (int)info._memberRank));

		// "n0" adds group separators and no decimals, e.g. 1234567 becomes "1,234,567" under an
		// English culture.
		_lblComradeship.text =  string.Format("{0:n0}", info._comradeship);

		if(_uid == NrTSingleton<User>.Instance.UID)
		{
			_lblComradeship.color = new Color(1f, 0.82f, 0.086f);
		}
		else
		{
			_lblComradeship.color = new Color(0.784f , 0.784f , 0.784f);
		}
	}


	/// <summary>
	/// Hides both portrait widgets first; each branch of the callback then turns on exactly one of
	/// them.
	/// </summary>
	private void SetProfileImage(GridItem_GuildComaradeshipRankInfo info)
	{
		SetActive(Components.Comradeship_Sprite_Lord , false);
		SetActive(Components.Comradeship_Texture_Lord , false);

		UserProfile.ProfileImageManager mgr = new UserProfile.ProfileImageManager();
		
		UserProfile.ProfileImage image;
		image = new UserProfile.ProfileImage();
		image.imageID = info._imgID;
		image.profilePath = info._profilePath;
		
		
		mgr.GetOtherProfileImage(image, delegate(UserProfile.ProfileImage profile)
		                         {
			// imageID 0 falls back to a sprite named from the requested info._imgID; a nonzero ID
			// with no texture uses the returned ID's sprite; otherwise the returned texture is
			// shown.
			if(profile.imageID == 0)
			{
				//default texture
				SetActive(Components.Comradeship_Sprite_Lord , true);
				SetSprite(Components.Comradeship_Sprite_Lord, UserProfile.Common.GetSmallImageName2(info._imgID));
			}
			else if( profile.profileTexutre == null )
			{
				SetActive(Components.Comradeship_Sprite_Lord , true);
				SetSprite(Components.Comradeship_Sprite_Lord , UserProfile.Common.GetSmallImageName2(profile.imageID));
			}
			else
			{
				SetActive(Components.Comradeship_Texture_Lord , true);
				GetControl<UITexture>(Components.Comradeship_Texture_Lord).mainTexture = profile.profileTexutre;
			}
			
			return;
		});
	}
}
