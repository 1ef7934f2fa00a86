/*
 * A row in the blocked-user list. It caches its three display controls in BindControls.
 * SetGridData fills the combined guild and lord name, level text, portrait and selection mark from
 * a GridItem_BlockUserInfo. A click flips that info's selection flag and calls its Update.
 */
using UnityEngine;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;

public class GridItem_BlockUser : InfinityGridItem
{
	public enum Components
	{
		Sprite_Select = 0,
		Label_Lord_NickName,
		Label_Lord_Information,
		Sprite_lord,
		Button_Window_Option_001,
		Button_BlockUser,
		Grid_Block_Item,
	}

	private GridItem_BlockUserInfo _info;
	private UILabel _lblNickName;
	private UILabel _lblInformation;
	private UISprite _sprLord;

	// BindControls
	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
		// Cached once at bind time. SetGridData skips any of these that were not found.
		_sprLord = GetControl<UISprite>(Components.Sprite_lord);
		_lblNickName = GetControl<UILabel>(Components.Label_Lord_NickName);
		_lblInformation = GetControl<UILabel>(Components.Label_Lord_Information);
	}

	// BindEvents
	protected override void BindEvents()
	{
		base.BindEvents();
		// The click is bound to the Grid_Block_Item button, not to the row's own UIButton.
		InfinityGridItem.BindEvent(GetControl<UIButton>(Components.Grid_Block_Item), OnClick_Button);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_BlockUserInfo;

		if (_info == null)
		{
			return;
		}

		if (null != _lblNickName)
		{
			_lblNickName.text = PublicUIMethod.MergeGuildAndLordName(_info._guildNickname, _info._lordName);
		}
		if (null != _lblInformation)
		{
			_lblInformation.text = PublicUIMethod.GetLevelString(_info._level);
		}
		if (null != _sprLord)
		{
			// The image id is padded to two digits, so 5 gives "Lord_pic_05".
			_sprLord.spriteName = string.Format("Lord_pic_{0:D2}", _info._ImageID);
		}

		SetActive(Components.Sprite_Select, _info._bSelect);
	}

	private void OnClick_Button()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		if (_info == null)
		{
			return;
		}

		// Selection lives in the info object, so it follows the data rather than the row that
		// shows it.
		_info._bSelect = !_info._bSelect;
		_info.Update();
	}
}
