/*
 * Shows one candidate in the guild invite list and sends the invitation. The info class holds the
 * candidate's name, uid, image, power, level and whether an invite is still allowed. The row fills
 * two sets of widgets from it, an older set and a newer set whose lookups are null-checked, and
 * grays the backgrounds when inviting is not allowed. SetInvited writes the new state back into
 * the info object, and Click_Invite either reports a duplicate invitation or sends
 * GS_GUILD_INVITE_REQ.
 */
using UnityEngine;
using System;
using DEFINE;
using ValtaNix;

public class GridItem_GuildInviteUserInfo : InfinityGridItemInfo
{
	public string		_userName;
	public long			_uid;
	public short		_imgID;
	public int			_power;
	public bool			_canInvite;
	public int			_level;

	public string		_profilePath;

	public GridItem_GuildInviteUserInfo(string userName , long uid , short imgID , int power , bool canInvite , int level , string profilePath)
	{
		_userName		= userName;
		_uid			= uid;
		_imgID			= imgID;
		_power			= power;
		_canInvite		= canInvite;
		_level			= level;
		_profilePath	= profilePath;
	}
}

public class GridItem_GuildInviteUserList : InfinityGridItem
{
	public enum Components
	{
		Label_Lord_NickName_01				= 0,
		Sprite_lord_01						= 1,
		Label_Figure_01						= 2,
		Button_Window_Option_01				= 3,

		User_List_01						= 4,

		Button_GuildMember					= 5,
		Sprite_GuildMemberImg				= 6,
		Label_GuildMemberName				= 7,
		Sprite_Power_Back					= 8,
		Label_GuildMemberLevel				= 9,
		Label_Power_GuildMember				= 10,
		Label_LoginTime_GuildMember			= 11,
		Sprite_Power_GuildMember			= 12,
		Sprite_Back_GuildMember_03			= 13,
		Sprite_Back_GuildMember_02			= 14,
		Sprite_Back_GuildMember_01			= 15,
		Sprite_Back_GuildMember_01_1		= 16,
	}

	public GridItem_GuildInviteUserInfo	_gridUserinfo = null;
	
	private UILabel			_lblName = null;
	private UILabel			_lblPowerNum = null;
	private UISprite		_sprLordImg = null;
	private UISprite		_sprBack = null;
	
	private long			_uid;
	
	private UILabel			_lblNewName = null;
	private UILabel			_lblNewPower = null;

	private UILabel			_lblNewLevel = null;
	private UILabel			_lblNewLoginTime = null;
	private UISprite		_sprNewLordImg = null;
	private UISprite		_sprNewPower = null;
	private bool			_canInvite = true;

	/// <summary>
	/// Four slots, but BindControls fills only 1 and 2; both loops skip the null slots.
	/// </summary>
	private UISprite[]		_sprNewBack = new UISprite[4];

#region System Methods

	public GridItem_GuildInviteUserList()
	{
	}

	public override void BindControls () 
	{
		base.BindControls ();
		BindControl<Components>();

		_lblName			= GetControl<UILabel>(Components.Label_Lord_NickName_01);
		_lblPowerNum		= GetControl<UILabel>(Components.Label_Figure_01);
		_sprLordImg			= GetControl<UISprite>(Components.Sprite_lord_01);
		_sprBack			= GetControl<UISprite>(Components.Button_Window_Option_01);

		_lblNewName			= GetControl<UILabel>(Components.Label_GuildMemberName);
		_lblNewPower		= GetControl<UILabel>(Components.Label_Power_GuildMember);

		_lblNewLevel		= GetControl<UILabel>(Components.Label_GuildMemberLevel);
		_lblNewLoginTime	= GetControl<UILabel>(Components.Label_LoginTime_GuildMember);
		_sprNewLordImg		= GetControl<UISprite>(Components.Sprite_GuildMemberImg);
		_sprNewPower		= GetControl<UISprite>(Components.Sprite_Power_GuildMember);

		_sprNewBack[0]		= null;
		_sprNewBack[1]		= GetControl<UISprite>(Components.Sprite_Back_GuildMember_01_1);
		_sprNewBack[2]		= GetControl<UISprite>(Components.Sprite_Back_GuildMember_02);
		_sprNewBack[3]		= null;
	}
	
	protected override void BindEvents () 
	{
		base.BindEvents ();

		BindEvent<UIButton>(Components.User_List_01 , Click_Invite);
		BindEvent<UIButton>(Components.Button_GuildMember, Click_Invite);
	}
	
#endregion
	
	public override void SetGridData( object[] i_objs ) 
	{
		base.SetGridData(i_objs);
		
		GridItem_GuildInviteUserInfo info = i_objs[1] as GridItem_GuildInviteUserInfo;
		if( info == null ) return;

		_gridUserinfo = info;
		_uid = info._uid;

		// Level is argument 0 and the name argument 1 of the localized format string.
		_lblName.text = string.Format(NTextManager.Instance.GetText("UI_WORK_CONDITION_CONSTRUCT"), info._level, info._userName);
		_lblPowerNum.text = PublicUIMethod.ThousandSeparateString(info._power);

		UserProfile.ProfileImageManager mgr = new UserProfile.ProfileImageManager();
		UserProfile.ProfileImage image = new UserProfile.ProfileImage(info._profilePath, info._imgID, null);

		// The small portrait changes only for a nonzero imageID; otherwise the sprite keeps its
		// current name.
		mgr.GetOtherProfileImage(image,
		                         delegate(UserProfile.ProfileImage profile)
		{
			//default texture
			if(profile.imageID != 0)
				_sprLordImg.spriteName = UserProfile.Common.GetSmallImageName2(profile.imageID);
			return;
		});

		
		_canInvite = info._canInvite;
		// gray is always the inverse of _canInvite, here and in SetInvited.
		_sprBack.gray = !_canInvite;
		
		if(null != _lblNewName)
			_lblNewName.text = info._userName;
		
		if(null != _lblNewLevel)
			_lblNewLevel.text = string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), info._level);
		
		if(null != _lblNewPower)
			_lblNewPower.text = PublicUIMethod.ThousandSeparateString(info._power);

		if(null != _sprNewLordImg)
		{
			// A second request on the same image fills the bust portrait of the newer layout.
			mgr.GetOtherProfileImage(image,
			                         delegate(UserProfile.ProfileImage profile)
			                         {
				//default texture
				if(profile.imageID != 0)
					_sprNewLordImg.spriteName = UserProfile.Common.GetBustImageName(profile.imageID);
				return;
			});
		}

		// The newer layout's login-time label is always hidden in this list.
		if(null != _lblNewLoginTime)
			_lblNewLoginTime.gameObject.SetActive(false);

		for(int i = 0 ; i < _sprNewBack.Length ; ++i)
		{
			if(null == _sprNewBack[i])
				continue;

			_sprNewBack[i].gray = !_canInvite;
		}
		
		// Re-anchors the power label and sprite after their text changed.
		UpdateAnchors();
	}
	
	public void SetInvited()
	{
		_canInvite = false;
		// Writing through to the info object keeps the gray state when the grid rebinds this
		// entry, because SetGridData reads _canInvite from it.
		_gridUserinfo._canInvite = _canInvite;
		_sprBack.gray = !_canInvite;

		for(int i = 0 ; i < _sprNewBack.Length ; ++i)
		{
			if(null == _sprNewBack[i])
				continue;
			
			_sprNewBack[i].gray = !_canInvite;
		}
	}

	private void Click_Invite()
	{
		// Rows already invited show a notice with the duplicate-invitation text and send nothing.
		if(_canInvite == false)
		{
			MessageBoxDlg msg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			
			msg.Set(
				NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
				NTextManager.Instance.GetText("ERROR_GUILD_INVITE_DUPLICATE_INVITATION"),
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
				null, null, null,
				MessageBoxDlg.DlgTypeFlag.None,
				null);

			return;
		}

		// A uid of 0 or below is never sent.
		if(_uid <= 0)
			return;

		
		{
			// The packet body is built in a delegate handed to SendBytes, which pairs the request
			// ID with GS_GUILD_INVITE_ACK as the reply. The body carries the current guild ID and
			// the candidate's uid.
			Func<object> func = delegate()
			{
				object offset = PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_REQ.CreateGS_GUILD_INVITE_REQ(
					FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<GuildManager>.Instance.GetGuildID(), _uid);
				return offset;
			};
			
			FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_INVITE_REQ>(
				PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_INVITE_REQ,
				PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_INVITE_ACK,
				func,
				true);
		}
	}

	private void UpdateAnchors()
	{
		if(null != _lblNewPower) _lblNewPower.UpdateAnchors();
		if(null != _sprNewPower) _sprNewPower.UpdateAnchors();
	}
}
