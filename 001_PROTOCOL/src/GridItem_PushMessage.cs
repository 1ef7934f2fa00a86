using UnityEngine;
using ValtaNix;

/// <summary>
/// A toggle row of the push options (OptionPushDlg): the name of its notification kind and
/// on/off marks. A tap turns its kind over; the "all" row turns every row with it, any other row
/// has the dialog recompute the "all" row.
/// </summary>
public class GridItem_PushMessage : InfinityGridItem
{
	public enum Components
	{
		Label_Title,
		Button_Toggle,
		Sprite_On,
		Sprite_Off,
	}

	private PushMessageInfo _info = null;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_Toggle, OnClick_Toggle);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as PushMessageInfo;
		UpdateData(true, true);
	}

	/// <summary>
	/// The place of the row's kind in the dialog's order, or -1 before data is set.
	/// </summary>
	public int GetIndex()
	{
		return _info == null ? -1 : _info._iIndex;
	}

	/// <summary>
	/// Redraws the title (updateTitle) and the on/off marks (updateToggle) from the row's data.
	/// </summary>
	public void UpdateData(bool updateTitle, bool updateToggle)
	{
		if (_info == null)
			return;

		if (updateTitle)
			SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_OPTION_" + _info._type.ToString()));

		if (updateToggle)
		{
			SetActive(Components.Sprite_On, _info._bPush);
			SetActive(Components.Sprite_Off, !_info._bPush);
		}
	}

	private void OnClick_Toggle()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (_info == null)
			return;

		_info._bPush = !_info._bPush;
		UpdateData(false, true);

		OptionPushDlg dlg = UIFormManager.Instance.FindUIForm<OptionPushDlg>("OptionPushDlg");
		if (dlg == null)
			return;

		if (_info._type == OptionManager.PUSHMESSAGE_TYPE.PUSH_ALL)
			dlg.SetAllPushMessage(_info._bPush);
		else
			dlg.CheckPushMessage();
	}
}
