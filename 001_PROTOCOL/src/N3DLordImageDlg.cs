/*
 * Shows a lord image that can be clicked, using either an atlas sprite or a profile texture. A
 * click calls the OnClickEvent callback.
 */
using UnityEngine;

public class N3DLordImageDlg : UIForm
{
	public EventDelegate.Callback OnClickEvent = null; // 클릭시 발생 이벤트

	private enum Components
	{
		Texture_Image,
		Sprite_Reward,
		Texture_Reward,
	}

	int mLordImage;

	UISprite SpriteReward;

	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();

		SpriteReward = GetControl<UISprite>(Components.Sprite_Reward);
		GetControl<UIButton>(Components.Texture_Image).SkipCalledOnClick = true;
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		// The click is forwarded only when OnClickEvent is set. With no callback, it does nothing.
		BindEvent<UIButton>(Components.Texture_Image, OnClick_Reward);
	}

	public override void Init()
	{
		base.Init();

		IsStatic = true;
	}

	public override void SetControl()
	{
		base.SetControl();
	}

	public void OnClick_Reward()
	{
		if(OnClickEvent != null)
			OnClickEvent();
	}

	public void SetSprite(string spriteName, string atlasName = "")
	{
		// Hides the texture so only the sprite shows. The atlas is swapped only when an atlas name
		// is given.
		SetActive(Components.Texture_Reward, false);

		if(!string.IsNullOrEmpty(atlasName))
			SpriteReward.atlas = AtlasManager.Instance.Get(atlasName);

		SetSprite(Components.Sprite_Reward, spriteName);
	}

	public void SetProfileImage(int imageID, string profilePath)
	{
		// Both images stay hidden until the profile lookup calls back, and the callback then turns
		// one of them on.
		SetActive(Components.Sprite_Reward, false);
		SetActive(Components.Texture_Reward, false);

		var profileManager = new UserProfile.ProfileImageManager();
		UserProfile.ProfileImage profile = new UserProfile.ProfileImage(profilePath, imageID);

		profileManager.GetOtherProfileImage(profile, (profileImage) => {
			// The default-image case uses the imageID passed in. The missing-texture case uses the
			// ID that comes back in the result.
			if(profileImage.imageID == 0)
			{
				// 서버에서 전송받은 프로파일 이미지 0은 디폴트 이미지를 의미한다.

				SetActive(Components.Sprite_Reward, true);
				SetSprite(Components.Sprite_Reward, UserProfile.Common.GetSmallImageName2(imageID));
			}
			else if(profileImage.profileTexutre == null)
			{
				// 프로필 이미지가 손상된 경우
				SetActive(Components.Sprite_Reward, true);
				SetSprite(Components.Sprite_Reward, UserProfile.Common.GetSmallImageName2(profileImage.imageID));
			}
			else
			{
				SetActive(Components.Texture_Reward, true);
				GetControl<UITexture>(Components.Texture_Reward).mainTexture = profileImage.profileTexutre;
			}
		});
	}

	public static N3DLordImageDlg CreateDlg(Transform parent)
	{
		// Creates the 3D form under the given parent, sets its initial control state and resets
		// its scale to 1.
		var dlg = UIFormManager.Instance.InstantiateUIForm3D<N3DLordImageDlg>("N3DLordImageDlg", parent.gameObject, "UI Root") as N3DLordImageDlg;
		dlg.SetControl();
		dlg.transform.localScale = Vector3.one;

		return dlg;
	}
}
