/*
 * Shows one group chat room in a list row. BindControls caches the emoji label that SetContents
 * writes to, so it must run before SetGridData, which reads the room from obj[1] and fills the
 * title, last message, unread badge, member count and, when a last chat exists, the lord picture.
 * The user-list button asks ChatManager to switch to the USER_LIST category for this room's id.
 */
using System;
using CHAT;

public class GridItem_GroupChatListInfo : InfinityGridItemInfo
{
	public ChatRoom_Initial chatroom;
	public GridItem_GroupChatListInfo(ChatRoom_Initial room)
	{
		chatroom = room;
	}
}

public class GridItem_GroupChatList : InfinityGridItem
{

	public enum Components
	{
		Label_People_Number_02,
		Label_Lord_NickName_02,
		Label_Content_02,
		Label_New_02,
		Sprite_lord_02,
		User_List_02,
		New_Notice_02,

        Label_Content_02_Emoji,
        Texture_Lord_02,
    }

	private GridItem_GroupChatListInfo _info;
	private EmojiLabel _label;

	public GridItem_GroupChatList()
	{

	}

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
		// Cached once here; SetContents assigns Value on it directly.
		_label = GetControl<EmojiLabel>(Components.Label_Content_02_Emoji);
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.User_List_02, Click_UserList);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_GroupChatListInfo;
		if (_info == null)
			return;

		SetTitle(_info.chatroom.title);
		SetContents(_info.chatroom.LastMessage());
		SetNewCount(_info.chatroom.newCount);
		SetMemberCount(_info.chatroom.memberCount);
		// With no last chat, the picture controls keep whatever state they already had.
		if (_info.chatroom.lastChat != null)
		{
			SetLordImage(_info.chatroom.lastChat.LordImage, _info.chatroom.lastChat.LordProfilePath);
		}
	}

	void SetTitle(string title)
	{
		SetText(Components.Label_Lord_NickName_02, title);
	}

	void SetMemberCount(int memberCount)
	{
		SetText(Components.Label_People_Number_02, memberCount.ToString());
	}

	void SetContents(string contents)
	{
        _label.Value = contents;
    }

	void SetNewCount(int newcount)
	{
		// Zero hides the badge; any other count, negative included, shows it with the number.
		if (newcount == 0)
			GetGameObject(Components.New_Notice_02).SetActive(false);
		else
		{
			GetGameObject(Components.New_Notice_02).SetActive(true);
			SetText(Components.Label_New_02, newcount.ToString());
		}
	}

	void SetLordImage(int lordImgID, string path)
	{
        // Both pictures are hidden first, so that at most one is turned back on by the callback.
        SetActive(Components.Texture_Lord_02, false);
        SetActive(Components.Sprite_lord_02, false);
        UserProfile.ProfileImageManager imgManager = new UserProfile.ProfileImageManager();
        UserProfile.ProfileImage profileImage = new UserProfile.ProfileImage();
        profileImage.imageID = lordImgID;
        profileImage.profilePath = path;

        // The callback prefers the returned texture, then a sprite named from the returned
        // imageID; a returned imageID of 0 falls back to the lordImgID passed in, so lordImgID 5
        // with a returned id of 0 uses the small image name for 5.
        imgManager.GetOtherProfileImage(profileImage, (Action<UserProfile.ProfileImage>)((UserProfile.ProfileImage profileimage) =>
        {
            if (profileimage.imageID != 0)
            {
                if (profileimage.profileTexutre != null)
                {
                    SetActive(Components.Texture_Lord_02, true);
                    GetControl<UITexture>(Components.Texture_Lord_02).mainTexture = profileimage.profileTexutre;
                }
                else if (GetControl<UISprite>(Components.Sprite_lord_02) != null)
                {
                    SetActive(Components.Sprite_lord_02, true);
                    GetControl<UISprite>(Components.Sprite_lord_02).spriteName = UserProfile.Common.GetSmallImageName2(profileimage.imageID);
                }
            }
            else
            {
                if (GetControl<UISprite>(Components.Sprite_lord_02) != null)
                {
                    SetActive(Components.Sprite_lord_02, true);
                    GetControl<UISprite>(Components.Sprite_lord_02).spriteName = UserProfile.Common.GetSmallImageName2(lordImgID);
                }

            }

        }));
    }

	void Click_UserList()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		// Relies on _info having been set by a successful SetGridData.
		NrTSingleton<ChatManager>.Instance.ChangeCategory(DEFINE.GameDefine.eCHAT_CATEGORY.USER_LIST, _info.chatroom.chatroomID);
	}
}
