/*
 * Shows a support-ship head-up icon whose look depends on a three-way state and an optional
 * profile picture. ChangeState stores the state, a profile load id and a path, then calls
 * UpdateState. UpdateState toggles the icon, button and profile background for that state and then
 * reloads the profile image. state and loadID are static, so they are shared by every instance and
 * still apply when a new dialog calls SetControl. Clicking the icon opens FleetSupportDlg aimed at
 * the user's home-base territory cell.
 */
using UnityEngine;

public class MilitarySupportHeadupDlg : HeadupDlg
{
	public enum MilitarySupportState
	{
		Empty,
		Single,
		Multi
	}
	
	/// <summary>
	/// Static, so the most recent ChangeState on any instance decides what every instance shows.
	/// </summary>
	private static MilitarySupportState state;
	/// <summary>
	/// -1 means there is no profile image to load.
	/// </summary>
	private static short loadID = -1;
	private string profilePath;

	public override void BindUIControls()
	{
		base.BindUIControls();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void Init()
	{
		base.Init();
		this.SetActive(HeadupDlg.Components.Icon, false);
		this.SetActive(HeadupDlg.Components.Button_Icon, false);
		this.SetActive(HeadupDlg.Components.Label_Icon, false);
		this.SetActive(HeadupDlg.Components.Progress_Icon, false);
		this.SetActive(HeadupDlg.Components.Sprite_IconFree, false);
		this.SetActive(HeadupDlg.Components.ProfileImg, false);
		this.SetActive(HeadupDlg.Components.Sprite_ProfileImg, false);
		this.SetActive(HeadupDlg.Components.ProfileImg_Bg, false);
	}

	public override void SetControl()
	{
		base.SetControl();
		// Binds the click handler, sets the default ship sprite and reapplies the shared state to
		// this instance.
		this.BindEvent<UIButton>(HeadupDlg.Components.Button_Icon, new EventDelegate.Callback(this.OnClick_NoticeBoard));
		string pSprite = "icon_SupportShip";
		this.SetSprite(HeadupDlg.Components.Sprite_Icon, pSprite);
		UpdateState();
		short targetCellX = NrTSingleton<User>.Instance.GetHomeBaseFieldPosX;
		short targetCellY = NrTSingleton<User>.Instance.GetHomeBaseFieldPosY;
	}

	/// <summary>
	/// loadID defaults to -1, so a caller that omits it clears the profile image.
	/// </summary>
	public void ChangeState(MilitarySupportState _state, string profilePath, short loadID = -1)
	{
		state = _state;
		MilitarySupportHeadupDlg.loadID = loadID;
		this.profilePath = profilePath;
		UpdateState();
	}

	private void UpdateState()
	{
		string pSprite = "icon_ShipInfo";
		switch (state)
		{
			case MilitarySupportState.Single:
				{
					this.SetActive(HeadupDlg.Components.Icon, true);
					this.SetActive(HeadupDlg.Components.Button_Icon, true);
					this.SetActive(HeadupDlg.Components.ProfileImg_Bg, false);
					this.SetActive(HeadupDlg.Components.ProfileImg, true);
					pSprite = "icon_SupportShip";
					this.SetSprite(HeadupDlg.Components.Sprite_Icon, pSprite);
				}
				break;
			// Multi differs from Single by showing ProfileImg_Bg and the ship-info sprite.
			case MilitarySupportState.Multi:
				{
					this.SetActive(HeadupDlg.Components.Icon, true);
					this.SetActive(HeadupDlg.Components.Button_Icon, true);
					this.SetActive(HeadupDlg.Components.ProfileImg_Bg, true);
					this.SetActive(HeadupDlg.Components.ProfileImg, true);
					pSprite = "icon_ShipInfo";
					this.SetSprite(HeadupDlg.Components.Sprite_Icon, pSprite);
				}
				break;
			// Empty and unknown states hide the icon, button and profile image but leave
			// ProfileImg_Bg as last set.
			case MilitarySupportState.Empty:
				{
					this.SetActive(HeadupDlg.Components.Button_Icon, false);
					this.SetActive(HeadupDlg.Components.Icon, false);
					this.SetActive(HeadupDlg.Components.ProfileImg, false);
				}
				break;
			default:
				{
					this.SetActive(HeadupDlg.Components.Button_Icon, false);
					this.SetActive(HeadupDlg.Components.Icon, false);
					this.SetActive(HeadupDlg.Components.ProfileImg, false);
				}
				break;
		}
		
		SetProfileImage();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void OnClick_FreeComplete(GameObject pGO = null)
	{
		base.OnClick_FreeComplete(pGO);
	}

	// Click Event
	private void OnClick_NoticeBoard()
	{
		FleetSupportDlg strSQGuildNoticeDlg = UIFormManager.Instance.GetUIForm<FleetSupportDlg>("FleetSupportDlg");
		// When the form cannot be obtained, the click does nothing.
		if (null != strSQGuildNoticeDlg)
		{
			strSQGuildNoticeDlg.TargetUID = NrTSingleton<User>.Instance.UID;
			strSQGuildNoticeDlg.TargetCellX = NrTSingleton<User>.Instance.GetHomeBaseFieldPosX;
			strSQGuildNoticeDlg.TargetCellY = NrTSingleton<User>.Instance.GetHomeBaseFieldPosY;
			strSQGuildNoticeDlg.TargetFieldType = GameLogic.Field.FieldType.Territory;
			strSQGuildNoticeDlg.Open();
		}
	}

	private void SetProfileImage()
	{
		// Both profile controls are hidden first, so no earlier image stays visible while a new
		// one loads or when loadID is -1.
		this.SetActive(HeadupDlg.Components.Texture_ProfileImg, false);
		this.SetActive(HeadupDlg.Components.Sprite_ProfileImg, false);

		if (loadID == -1)
			return;

		// A new manager is made per call, and the callback below may run later.
		UserProfile.ProfileImageManager imgManager = new UserProfile.ProfileImageManager();
		UserProfile.ProfileImage profileImg = new UserProfile.ProfileImage(profilePath, loadID, null);
		imgManager.GetOtherProfileImage(profileImg,
			(UserProfile.ProfileImage profile) => {
				// An imageID of 0 falls back to a sprite named from loadID. A result without a
				// texture uses a sprite named from imageID. Otherwise the loaded texture is shown.
				if (profile.imageID == 0)
				{
					this.SetActive(HeadupDlg.Components.Sprite_ProfileImg, true);
					this.SetSprite(HeadupDlg.Components.Sprite_ProfileImg, UserProfile.Common.GetSmallImageName2(loadID));
				}
				else if (profile.profileTexutre == null)
				{
					this.SetActive(HeadupDlg.Components.Sprite_ProfileImg, true);
					this.SetSprite(HeadupDlg.Components.Sprite_ProfileImg, UserProfile.Common.GetSmallImageName2(profile.imageID));
				}
				else
				{
					this.SetActive(HeadupDlg.Components.Texture_ProfileImg, true);
					this.GetControl<UITexture>(HeadupDlg.Components.Texture_ProfileImg).mainTexture = profile.profileTexutre;
				}
			});
	}
}
