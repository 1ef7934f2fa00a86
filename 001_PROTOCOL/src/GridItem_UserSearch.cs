/*
 * Shows one row of a user search result. SetGridData stores the row data and fills in the merged
 * guild and lord name and the power. It then requests the profile image, and the callback picks a
 * sprite or a texture. Clicking the row passes the user's details to the ChatUserSearchDlg form.
 */
using UnityEngine;
using PROTOCOL;
using PROTOCOL.GAME;
using UserProfile;

/// <summary>
/// Row data for one found user. The constructor copies each argument into the matching field.
/// </summary>
public class GridItem_UserSearchInfo : InfinityGridItemInfo
{
    public long userID;
    public string guildName;
    public string lordName;
    public int power;
    public short lordImg;
    public string profilePath;

    public GridItem_UserSearchInfo(long userID, string guidlName, string lordName, int power, short lordImg, string profilePath)
    {
        this.userID = userID;
        this.guildName = guidlName;
        this.lordName = lordName;
        this.power = power;
        this.lordImg = lordImg;
        this.profilePath = profilePath;
    }
}

public class GridItem_UserSearch : InfinityGridItem
{
    public enum Components
    {
        Label_Lord_NickName_01,
        Label_Content_01,
        Sprite_lord_01,
        Texture_Lord_01,
        User_List_01,
    }

    private GridItem_UserSearchInfo _info;

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        BindEvent<UIButton>(Components.User_List_01, Click_List);
    }

    /// <summary>
    /// A null or wrongly typed obj[1] leaves _info null and the labels unchanged.
    /// </summary>
    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        _info = obj[1] as GridItem_UserSearchInfo;
        if(_info == null)
        {
            return;
        }

        SetUserInfo(_info);
    }

    private void SetUserInfo(GridItem_UserSearchInfo info)
    {
        SetUserName(info.guildName, info.lordName);
        SetPower(info.power);
        SetProfileImage(info);
    }

    private void SetUserName(string guildname, string lordname)
    {
        SetText(Components.Label_Lord_NickName_01, PublicUIMethod.MergeGuildAndLordName(guildname, lordname));
    }

    private void SetPower(int power)
    {
        // "N0" formats with group separators and no decimals, so 1234567 shows as 1,234,567 under
        // an English culture.
        SetText(Components.Label_Content_01, power.ToString("N0"));
    }

    /// <summary>
    /// 사용자 이미지정보로 프로필 이미지 설정
    /// </summary>
    /// <param name="info"></param>
    private void SetProfileImage(GridItem_UserSearchInfo info)
    {
        // 기본 이미지 비활성화
        SetActive(Components.Sprite_lord_01, false);
        SetActive(Components.Texture_Lord_01, false);

        ProfileImageManager profileImageManager = new ProfileImageManager();

        ProfileImage profileImage;
        profileImage = new ProfileImage();
        profileImage.imageID = info.lordImg;
        profileImage.profilePath = info.profilePath;

        // Both images stay hidden until the callback runs. If the returned imageID is 0, it shows
        // the sprite for info.lordImg. If no texture came back, it shows the sprite for the
        // returned imageID. Otherwise it shows the texture. The callback uses the info passed in
        // here, not _info.
        profileImageManager.GetOtherProfileImage(profileImage, (profile) =>
        {
            if (profile.imageID == 0) // Sprite 적용
            {
                SetSprite(Components.Sprite_lord_01, Common.GetSmallImageName2(info.lordImg), false);
                SetActive(Components.Sprite_lord_01, true);
            }
            else if (profile.profileTexutre == null) // 서버로부터 ProfileTexutre를 가져올수 없는경우
            {
                SetSprite(Components.Sprite_lord_01, Common.GetSmallImageName2(profile.imageID), false);
                SetActive(Components.Sprite_lord_01, true);
            }
            else // texture 적용
            {
                GetControl<UITexture>(Components.Texture_Lord_01).mainTexture = profile.profileTexutre;
                SetActive(Components.Texture_Lord_01, true);
            }
        });
    }

    /// <summary>
    /// Depends on _info having been set by SetGridData. Passes the row's user ID, guild name, lord
    /// name and image ID to the chat user search form.
    /// </summary>
    private void Click_List()
    {
        ChatUserSearchDlg dlg = UIFormManager.Instance.GetUIForm<ChatUserSearchDlg>("ChatUserSearchDlg", "UI Root");
        dlg.UpdateChat(_info.userID, _info.guildName, _info.lordName, _info.lordImg);
    }
}
