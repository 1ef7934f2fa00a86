/*
 * Shows one conversation in the personal chat list: the other user's guild and lord name, the last
 * message in an emoji label, an unread count badge, and a profile picture. SetGridData works out
 * which side of the conversation is the other user and stores that ID. The click handler passes
 * that ID to the chat manager to switch to the new-message category, then asks the individual chat
 * dialog to mark the conversation read. The profile picture starts as a sprite and is replaced by
 * a fetched texture when one arrives.
 */
using DEFINE;
using PROTOCOL.COMMON;
using UnityEngine;

public class GridItem_PersonalChatListInfo : InfinityGridItemInfo
{
	public NewCntInfo cntInfo;

	public GridItem_PersonalChatListInfo(NewCntInfo info)
	{
		cntInfo = info;
	}

}

public class GridItem_PersonalChatList : InfinityGridItem
{
	#region Enum
	public enum Components
	{
		Label_Lord_NickName_01,
		Label_Content_01,
		Label_New_01,
		Sprite_lord_01,
		Sprite_New_Back_01,
		Texture_Lord_01,
		User_List_01,
		Label_Content_01_Emoji,
	}
	#endregion
	
	private GridItem_PersonalChatListInfo _info;

	/// <summary>
	/// User ID of the other party, used as the key when switching chat category.
	/// </summary>
	private long _uniqueKey;
	private EmojiLabel _label;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();

		_label = GetControl<EmojiLabel>(Components.Label_Content_01_Emoji);

	}

	protected override void BindEvents()
	{
		base.BindEvents();

		BindEvent<UIButton>(Components.User_List_01, Click_List);

	}

	public override void SetGridData(params object[] obj)
	{
		base.SetGridData(obj);
		_info = obj[1] as GridItem_PersonalChatListInfo;
		if (_info == null)
		{
			return;
		}

		// If the local user is the receiver, the key is the sender; otherwise it is the receiver.
		// For example, local UID 5 with sender 9 and receiver 5 gives 9.
		if (NrTSingleton<User>.Instance.UID == _info.cntInfo.userID_Receiver)
			_uniqueKey = _info.cntInfo.userID_Sender;
		else
			_uniqueKey = _info.cntInfo.userID_Receiver;

		SetInfo(_info.cntInfo);

	}

	void Click_List()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		NrTSingleton<CHAT.ChatManager>.Instance.ChangeCategory(GameDefine.eCHAT_CATEGORY.NEW_MESSAGE, _uniqueKey);

		ChatIndividualDlg wind = UIFormManager.Instance.GetUIForm<ChatIndividualDlg>("ChatIndividualDlg", "UI Root");
		// ReadAll receives the sender and receiver from the info, not the stored key.
		wind.ReadAll(_info.cntInfo.userID_Sender, _info.cntInfo.userID_Receiver);
	}

	void SetInfo(NewCntInfo info)
	{
		SetNewCnt(info.newCnt);
		SetLordname(info.GetGuildName(NrTSingleton<User>.Instance.UID), info.GetLordName(NrTSingleton<User>.Instance.UID));
		SetContents(info.lastChat.GetMessage());
		SetLordSprite(info);
	}

	void SetLordSprite(NewCntInfo info)
	{
		// Resets to the sprite before the asynchronous fetch, so a reused cell does not keep
		// another user's texture while loading.
		SetActive(Components.Texture_Lord_01, false);
		SetActive(Components.Sprite_lord_01, true);
		UserProfile.ProfileImageManager ProfileManager = new UserProfile.ProfileImageManager();

		UserProfile.ProfileImage TempProfile = new UserProfile.ProfileImage(info.lastChat.LordProfilePath, info.lastChat.LordImage, null);
		ProfileManager.GetOtherProfileImage(TempProfile, (UserProfile.ProfileImage img)=>
        {
            // An imageID of 0 is the default image. Both that case and a missing texture fall back
            // to a sprite named from the lord image of the message's receiver.
            if (img.imageID != 0)
            {
                if (img.profileTexutre != null)
                {
                    if (GetControl<UITexture>(Components.Texture_Lord_01) != null)
                    {
                        SetActive(Components.Sprite_lord_01, false);
                        SetActive(Components.Texture_Lord_01, true);
                        GetControl<UITexture>(Components.Texture_Lord_01).mainTexture = img.profileTexutre;
                    }
                        
                }
                else
                {
                    if (GetControl<UISprite>(Components.Sprite_lord_01) != null)
                        GetControl<UISprite>(Components.Sprite_lord_01).spriteName = UserProfile.Common.GetSmallImageName2(info.GetLordImage(info.lastChat.userIDReceiver));
                }
            }
            //기본 이미지인 경우
            else
            {
                if (GetControl<UISprite>(Components.Sprite_lord_01) != null)
                    GetControl<UISprite>(Components.Sprite_lord_01).spriteName = UserProfile.Common.GetSmallImageName2(info.GetLordImage(info.lastChat.userIDReceiver));
            }

		});

	}

	void SetNewCnt(int cnt)
	{
		SetText(Components.Label_New_01, cnt.ToString());

		// The badge and the count are hidden when there are no unread messages.
		GetGameObject(Components.Sprite_New_Back_01).SetActive( cnt != 0);
		GetGameObject(Components.Label_New_01).SetActive( cnt != 0);
	}

	void SetLordname(string guildName, string LordName)
	{
		SetText(Components.Label_Lord_NickName_01, PublicUIMethod.MergeGuildAndLordName(guildName, LordName));
	}

	void SetContents(string message)
	{
		_label.Value = message;
	}
}
