/*
 * Shows one guild work entry as a recycled grid row: the lord's name, the kind of work, a support
 * progress bar with a count, and a portrait. Its button sends a support request for that work.
 * SetGridData takes the row data from the second argument, fills the labels and slider, hides the
 * button on the player's own entry, and then starts loading the portrait. OnClick_Support repeats
 * the own-entry check before it builds and sends the request packet, which is keyed by the entry's
 * WorkID.
 */
using UnityEngine;
using ValtaNix;
using DEFINE;

public class GridItem_TimesupportInfo : InfinityGridItemInfo
{
	/// <summary>
	/// Server record for one work entry; every value the row shows is read from it.
	/// </summary>
	public PROTOCOL.COMMON.GUILD_WORK_INFO info;
}

public class GridItem_Timesupport : InfinityGridItem
{
	public enum Components
	{
		Label_LordName = 0,
		Label_SupportItem,
		Texture_Lordportrait,
		Sprite_Lordportrait,
		Slider_NumSupport,
		Label_NumSupport,
		Button_Support,

		Label_AllSupport
	}

	/// <summary>
	/// Replaced on each SetGridData by the second argument cast to this type. A failed cast leaves
	/// it null, and the rest of that bind is skipped.
	/// </summary>
	private GridItem_TimesupportInfo _info = new GridItem_TimesupportInfo();

	public GridItem_Timesupport() { }

	public override void BindControls()
	{
		base.BindControls ();
		BindControl<Components> ();
	}

	protected override void BindEvents()
	{
		base.BindEvents();

		BindEvent<UIButton>(Components.Button_Support, OnClick_Support);
	}

	public override void SetGridData (params object[] obj)
	{
		base.SetGridData (obj);

		// The row's own data is the second element of the argument array.
		_info = obj[1] as GridItem_TimesupportInfo;
		if (_info == null)
			return;

		// The work text is looked up from the pair of WorkType (cast to the command enum) and
		// WorkKind, not from either value alone.
		string strName = PublicUIMethod.GetGuildWorkText ((GameDefine.eCOMMAND_TYPE)_info.info.WorkType, _info.info.WorkKind);

		GetControl<UILabel> ((int)Components.Label_LordName).text = TKString.NEWString(_info.info.LordName);
		GetControl<UILabel> ((int)Components.Label_SupportItem).text = strName;

		GetControl<UISprite>((int)Components.Sprite_Lordportrait).spriteName =	UserProfile.Common.GetSmallImageName2(_info.info.LordImage);
		((UIProgressBar)this.GetControl<UISlider>((int)Components.Slider_NumSupport)).value = (float)_info.info.SupportCount / _info.info.MaxSupportCount;
		GetControl<UILabel> ((int)Components.Label_NumSupport).text = string.Format("{0} / {1}", _info.info.SupportCount, _info.info.MaxSupportCount);

		GetControl<UILabel> ((int)Components.Label_AllSupport).text = NTextManager.Instance.GetText ("UI_GUILD_WORK_SUPPORT_BUTTON");

		// A player cannot support their own work, so the button is hidden when the entry's UserID
		// is the current user's UID.
		if (NrTSingleton<User>.Instance.UID == _info.info.UserID)
			GetControl<UIButton>((int)Components.Button_Support).gameObject.SetActive(false);
		else
			GetControl<UIButton>((int)Components.Button_Support).gameObject.SetActive(true);

		SetProfileImage(_info.info.LordImage, _info.info.profilePath);
	}

	void OnClick_Support()
	{
		// Checked again here, so a click can never send a request for the player's own work.
		if (_info.info.UserID == NrTSingleton<User>.Instance.UID)
			return;

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject,"n3dicon_T_guildsupport",AudioManager.ePlayType.FORCE);

		// 길드 경작 서포트 요청
		System.Func<object> makeBytes = () => 
		{
			// The request is built on the shared FBB only when SendBytes invokes this delegate.
			// The second field is passed as 0, and WorkID names the work to support.
			object obj = PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQ.CreateGS_GUILD_WORK_SUPPORT_REQ(FlatBuffers.NFlatBufferBuilder.FBB, 0, _info.info.WorkID);
			return obj;
		};
		// Sends the support request and names the matching acknowledgement packet ID that is
		// expected back.
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_ACK, makeBytes);
	}

	void SetProfileImage(int imageID, string profilePath)
	{
		// Both portrait views are hidden first so a reused row never keeps the previous owner's
		// image. An imageID of -1 leaves both hidden.
		this.SetActive(Components.Texture_Lordportrait, false);
		SetActive(Components.Sprite_Lordportrait, false);

		if (imageID == -1)
		{
			return;
		}

		UserProfile.ProfileImageManager profileImageMgr = new UserProfile.ProfileImageManager();
		UserProfile.ProfileImage profileImgInfo = new UserProfile.ProfileImage(profilePath, imageID);

		// The result arrives through this callback, which turns on exactly one of the two views
		// hidden above.
		profileImageMgr.GetOtherProfileImage(profileImgInfo, (profile) => {
			// 기본 이미지면 기본 이미지셋
			if (profile.imageID == 0)
			{
				SetActive(Components.Sprite_Lordportrait, true);
				SetSprite(Components.Sprite_Lordportrait, UserProfile.Common.GetSmallImageName2(imageID));
			}
			// 섬네일을 다운로드 실패하면 스프라이트 이미지 사용
			else if (profile.profileTexutre == null)
			{
				SetActive(Components.Sprite_Lordportrait, true);
				SetSprite(Components.Sprite_Lordportrait, UserProfile.Common.GetSmallImageName2(profile.imageID));
			}
			// 위 케이스 해당사항 없음 == 다운로드받은 이미지
			else
			{
				SetActive(Components.Texture_Lordportrait, true);
				GetControl<UITexture>(Components.Texture_Lordportrait).mainTexture = profile.profileTexutre;
			}
		});
	}
}
