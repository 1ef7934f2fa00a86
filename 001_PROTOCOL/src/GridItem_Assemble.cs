/*
 * Shows one troop of a rally as a grid row: lord image, level, name with guild tag, and counts of
 * units, squadrons and ships. The detail button opens WatchtowerDetail3Dlg and passes it copies of
 * the troop's ships, squadrons and armies, plus rally data unless the row hides withdrawal.
 */
using System.Collections.Generic;
using UnityEngine;
using GameLogic.Field;

public class GridItem_Assemble : InfinityGridItem
{
	public enum Components
	{
		Sprite_Lord  = 0,
		Texture_Lord,
		Label_EachLordLv ,
		Label_LordNickName01 ,
		Label_EachUnitNum ,
		Label_EachSquadronNum ,
		Label_EachShipNum ,
		Button_ShipDetail2 ,
	}

	/// <summary>
	/// Null until SetGridData receives an AssembleInfo in obj[1]; OnClick_Detail does nothing while
	/// it is null.
	/// </summary>
	AssembleInfo _info;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_ShipDetail2 , new EventDelegate.Callback(this.OnClick_Detail));
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as AssembleInfo;
		if (_info == null)
			return;

		SetProfileImage();
		SetText(Components.Label_EachLordLv , string.Format("{0}{1}" , PublicUIMethod.GetLevelString() , _info.TroopUser.Level));
		// A null or empty guild nickname shows the user name alone; otherwise the tag is bracketed
		// in front, for example "[G]Name".
		SetText(Components.Label_LordNickName01 , string.IsNullOrEmpty(_info.TroopUser.GuildNickName) == true ? _info.TroopUser.UserName : string.Format("[{0}]{1}", _info.TroopUser.GuildNickName, _info.TroopUser.UserName));
		SetText(Components.Label_EachShipNum , _info.TroopUser.Ships.Count.ToString());			
		SetText(Components.Label_EachSquadronNum , _info.TroopUser.Squadrons.Count.ToString());
		SetText(Components.Label_EachUnitNum , _info.TroopUser.UnitCount.ToString());
		// The unit count is filled in but hidden when isNotSHowArmy is set.
		SetActive(Components.Label_EachUnitNum, !_info.isNotSHowArmy);
	}

	void OnClick_Detail()
	{
		if(null != _info)
		{
			WatchtowerDetail3Dlg detialDlg = UIFormManager.Instance.OpenUIForm<WatchtowerDetail3Dlg>("WatchtowerDetail3Dlg" , "UI Root" , true);
			// The third argument is true when the rally target is the local user.
			if(!_info.HideWithdrawBtn)
				detialDlg.SetRallyInfo(_info.RallyID, _info.TroopUser.UserID, _info.TargetUID == NrTSingleton<User>.Instance.UID);

			// Both NPC and NPC_GUARD occupancy count as NPC for the detail dialog.
			var isNPC = _info.occupancy == GameLogic.Field.Field.Occupancy.NPC || _info.occupancy == GameLogic.Field.Field.Occupancy.NPC_GUARD;
			if(null != detialDlg)
			{
				detialDlg.SetPanelDepth(_info.PanelDepth);
				// New lists are built from the dictionaries' values, so the dialog works on its
				// own list objects.
				detialDlg.SetDetailInfo(new List<Ship>(_info.TroopUser.Ships.Values), new List<Squadron>(_info.TroopUser.Squadrons.Values), new List<PROTOCOL.COMMON.ARMY_FREIGHT_INFO>(_info.TroopUser.Armys.Values), _info.TargetUID, isNPC);
			}
		}
	}

	private void SetProfileImage()
	{
		// Both image controls are hidden first; the callback then shows exactly one of them.
		SetActive(Components.Sprite_Lord, false);
		SetActive(Components.Texture_Lord, false);
		UserProfile.ProfileImageManager _profileManager = new UserProfile.ProfileImageManager();
		UserProfile.ProfileImage _profile = new UserProfile.ProfileImage(_info.TroopUser.profilePath, _info.TroopUser.LordImage, null);
		_profileManager.GetOtherProfileImage(_profile, (profile) => {
			// An imageID of 0 falls back to the troop's LordImage sprite, an ID without a texture
			// uses that ID's sprite, and otherwise the loaded texture is shown.
			if (profile.imageID == 0) {
				SetSprite(Components.Sprite_Lord, UserProfile.Common.GetSmallImageName2(_info.TroopUser.LordImage), false);
				SetActive(Components.Sprite_Lord, true);
			} else if(profile.profileTexutre == null) {
				SetSprite(Components.Sprite_Lord, UserProfile.Common.GetSmallImageName2(profile.imageID), false);
				SetActive(Components.Sprite_Lord, true);
			} else {
				this.GetControl<UITexture>(Components.Texture_Lord).mainTexture = profile.profileTexutre;
				SetActive(Components.Texture_Lord, true);
				}
		});
	}
}
