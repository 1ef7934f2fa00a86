/*
 * Lets the user replace their profile picture from the album or the camera, or delete it, with a
 * cooldown between uploads. Open sends a profile update request, subscribes OnMyProfileChange to
 * profile changes and draws the current image; Close unsubscribes. While
 * LORD.ProfilePathRefreshTime is still in the future, the album and camera buttons are disabled
 * and grayed, and UIUpdate shows the remaining time on each tick until it runs out. Starting an
 * upload disables both buttons until UploadComplete turns them back on, and a change event redraws
 * the image and closes the popup.
 */
using UnityEngine;
using ValtaNix;

public class Popup_ProfileImgChange : UIForm
{
    private enum Components
    {
        Texture_Lord,
        Sprite_Lord,
        Label_Title,
        Label_Time,
        Label_Contents,
        Label_OnlyContents,
        Label_BtnAlbum,
        Label_BtnCamera,
        Btn_Close,
        Btn_Delete,
        Btn_Album,
        Btn_Camera,
        TimeContents,
        Back_Collider,
    }

    /// <summary>
    /// True when no cooldown is running; only SetActiveCoolTimeObject sets it, and UIUpdate polls
    /// the countdown only while it is false.
    /// </summary>
    private bool IsProfileUploadable;

    /// <summary>
    /// Created in Init; Open and the buttons use it, so Init must run first.
    /// </summary>
    private UserProfile.ProfileImageManager profilemanager;

    public override void Init()
    {
        base.Init();

        profilemanager = new UserProfile.ProfileImageManager();

        GetControl<UILabel>(Components.Label_Title).text = NTextManager.Instance.GetText("UI_IMG_UPLOAD_TITLE");
        // Both description labels get the same text; the cooldown state decides which one is
        // visible.
        GetControl<UILabel>(Components.Label_OnlyContents).text = NTextManager.Instance.GetText("UI_IMG_UPLOAD_DESCRIPTION");        
        GetControl<UILabel>(Components.Label_Contents).text = NTextManager.Instance.GetText("UI_IMG_UPLOAD_DESCRIPTION");
        GetControl<UILabel>(Components.Label_BtnAlbum).text = NTextManager.Instance.GetText("UI_IMG_UPLOAD_PHOTOLIBRARY");
        GetControl<UILabel>(Components.Label_BtnCamera).text = NTextManager.Instance.GetText("UI_IMG_UPLOAD_CAMERA");
    }

    /// <summary>
    /// Draws the image from the event's profile the same way SetProfileImage does, then closes.
    /// </summary>
    private void OnMyProfileChange(UserProfile.ProfileImage profile)
    {
        SetProfileCoolTime();

        SetActive(Components.Sprite_Lord, false);
        SetActive(Components.Texture_Lord, false);

        // An imageID of 0 shows the sprite for id 0. A nonzero id shows the uploaded texture if
        // there is one, and otherwise its own sprite.
        if(profile.imageID != 0)
        {
            if(profile.profileTexutre != null)
            {
                GetControl<UITexture>(Components.Texture_Lord).mainTexture = profile.profileTexutre;
                SetActive(Components.Texture_Lord, true);
            }
            else
            {
                GetControl<UISprite>(Components.Sprite_Lord).spriteName = UserProfile.Common.GetSmallImageName2(profile.imageID);
                SetActive(Components.Sprite_Lord, true);
            }
        }
        else
        {
            GetControl<UISprite>(Components.Sprite_Lord).spriteName = UserProfile.Common.GetSmallImageName2(0);
            SetActive(Components.Sprite_Lord, true);
        }

        // Any profile change closes the popup, which also unsubscribes this handler.
        Close();
    }

    public override void Close()
    {
        base.Close();
        // Pairs with AddChangeEvent in Open.
        UserProfile.ProfileImageManager.RemoveChangeEvent(OnMyProfileChange);
    }

    public override void Open()
    {
        base.Open();
        // Clears the cooldown view first; the SetProfileImage call below decides it again through
        // SetProfileCoolTime.
        SetActiveCoolTimeObject(false);

        // The request is built lazily through a Func and sent with GS_PROFILE_UPDATE_ACK as the
        // expected reply.
        System.Func<object> makeUpdateReq = () =>
        {
            return PROTOCOL.FLATBUFFERS.GS_PROFILE_UPDATE_REQ.CreateGS_PROFILE_UPDATE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID);
        };
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_PROFILE_UPDATE_REQ>(
            PROTOCOL.GAME.ID.ePACKET_ID.GS_PROFILE_UPDATE_REQ,
            PROTOCOL.GAME.ID.ePACKET_ID.GS_PROFILE_UPDATE_ACK,
            makeUpdateReq,
            true);

        // Subscribes before drawing.
        UserProfile.ProfileImageManager.AddChangeEvent(OnMyProfileChange);
        SetProfileImage();
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Btn_Close, OnBtnClose);
        BindEvent<UIButton>(Components.Btn_Album, OnBtnAlbum);
        BindEvent<UIButton>(Components.Btn_Camera, OnBtnCamera);
        BindEvent<UIButton>(Components.Btn_Delete, OnBtnDelete);
        // A tap on the background closes without the click sound that Btn_Close plays.
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
    }

    void OnClick_EmptySpace()
    {
        Close();
    }

    void OnBtnClose()
    {
        PublicSoundMethod.PlayClickCommon();

        Close();
    }

   void OnBtnDelete()
    {
        PublicSoundMethod.PlayClickCommon();
        profilemanager.ProfileDelete(NrTSingleton<User>.Instance.UID);
    }

    void OnBtnAlbum()
    {
        PublicSoundMethod.PlayClickCommon();
        // Both buttons are disabled and grayed so a second upload cannot start before
        // UploadComplete runs.
        GetControl<UIButton>(Components.Btn_Album).enabled = false;
        GetControl<UIButton>(Components.Btn_Camera).enabled = false;

        SetSpriteGray(Components.Btn_Album, true);
        SetSpriteGray(Components.Btn_Camera, true);
        
        SetTextColor(Components.Label_BtnAlbum, Color.gray);
        SetTextColor(Components.Label_BtnCamera, Color.gray);

        profilemanager.ProfileChangeOnGallery(UploadComplete);
    }

    void OnBtnCamera()
    {
        PublicSoundMethod.PlayClickCommon();
        GetControl<UIButton>(Components.Btn_Album).enabled = false;
        GetControl<UIButton>(Components.Btn_Camera).enabled = false;

        SetSpriteGray(Components.Btn_Album, true);
        SetSpriteGray(Components.Btn_Camera, true);

        SetTextColor(Components.Label_BtnAlbum, Color.gray);
        SetTextColor(Components.Label_BtnCamera, Color.gray);

        profilemanager.ProfileChangeOnCamera(UploadComplete);
    }

    /// <summary>
    /// Turns the buttons back on whether or not the upload succeeded; Success is not read, and the
    /// cooldown state is not applied again.
    /// </summary>
    public void UploadComplete(bool Success)
    {
        Debug.Log("Uploaded Data");
        GetControl<UIButton>(Components.Btn_Album).enabled = true;
        GetControl<UIButton>(Components.Btn_Camera).enabled = true;

        SetSpriteGray(Components.Btn_Album, false);
        SetSpriteGray(Components.Btn_Camera, false);

        SetTextColor(Components.Label_BtnAlbum, Color.white);
        SetTextColor(Components.Label_BtnCamera, Color.white);
    }

    public void SetProfileImage()
    {
        //업로드 시간정보를 설정
        SetProfileCoolTime();

        SetActive(Components.Sprite_Lord, false);
        SetActive(Components.Texture_Lord, false);

        profilemanager.GetMyProfileImage((profile) =>
        {
            if (profile.imageID != 0)
            {
                if (profile.profileTexutre != null)
                {
                    GetControl<UITexture>(Components.Texture_Lord).mainTexture = profile.profileTexutre;
                    SetActive(Components.Texture_Lord, true);
                }
                else
                {
                    GetControl<UISprite>(Components.Sprite_Lord).spriteName = UserProfile.Common.GetSmallImageName2(profile.imageID);
                    SetActive(Components.Sprite_Lord, true);
                }
            }
            else
            {
                GetControl<UISprite>(Components.Sprite_Lord).spriteName = UserProfile.Common.GetSmallImageName2(0);
                SetActive(Components.Sprite_Lord, true);
            }
        });
    }

    /// <summary>
    /// A cooldown is active while leftUTCSeconds of the refresh time is above 0.
    /// </summary>
    public void SetProfileCoolTime()
    {
        // 이미지 업로드 시간 정보를 읽어옴
        long time2 = NrTSingleton<User>.Instance.LORD.ProfilePathRefreshTime;
        bool IsCool = PublicMethod.leftUTCSeconds(time2) > 0;
        SetActiveCoolTimeObject(IsCool);

        // The delete button is shown only when an uploaded texture exists, and is updated when the
        // callback runs.
        profilemanager.GetMyProfileImage((profile) =>
        {
            // 초상화 정보가 없을 시 -> 초기화 버튼 비활성화
            if(profile.profileTexutre != null)
                SetActive(Components.Btn_Delete, true);
            else
                SetActive(Components.Btn_Delete, false);
        });
    }

    /// <summary>
    /// Once the remaining time reaches 0, SetProfileCoolTime sets IsProfileUploadable to true,
    /// which stops this polling.
    /// </summary>
    public override void UIUpdate()
    {
        if (IsProfileUploadable == false)
        {
            long time = NrTSingleton<User>.Instance.LORD.ProfilePathRefreshTime;
            if (PublicMethod.leftUTCSeconds(time) > 0)
                SetText(Components.Label_Time, PublicMethod.leftUTCString(time).ToString());
            else
                SetProfileCoolTime();
        }
    }    

    /// <summary>
    /// true means cooldown: it shows the timer group, hides the plain description, and disables and
    /// grays both buttons; label colors are not changed.
    /// </summary>
    private void SetActiveCoolTimeObject(bool enable)
    {
        SetActive(Components.TimeContents, enable);
        SetActive(Components.Label_OnlyContents, !enable);   
        GetControl<UIButton>(Components.Btn_Album).enabled = !enable;
        GetControl<UIButton>(Components.Btn_Camera).enabled = !enable;

        SetSpriteGray(Components.Btn_Album, enable);
        SetSpriteGray(Components.Btn_Camera, enable);

        IsProfileUploadable = !enable;
    }

    /// <summary>
    /// Does the same as UploadComplete, without the log.
    /// </summary>
    public void OnButtonActive()
    {
        GetControl<UIButton>(Components.Btn_Album).enabled = true;
        GetControl<UIButton>(Components.Btn_Camera).enabled = true;

        SetSpriteGray(Components.Btn_Album, false);
        SetSpriteGray(Components.Btn_Camera, false);

        SetTextColor(Components.Label_BtnAlbum, Color.white);
        SetTextColor(Components.Label_BtnCamera, Color.white);
    }
}
