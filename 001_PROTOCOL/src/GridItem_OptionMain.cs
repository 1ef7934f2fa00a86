using ValtaNix;

/// <summary>
/// A row of the option menu (OptionMainDlg): up to four option buttons, one per OptionMainInfo
/// slot; an empty slot hides. A button opens its option: the account, language, system and push
/// options through the option menu's own handlers, the coupon input and the blocked users through
/// their dialogs.
/// </summary>
public class GridItem_OptionMain : InfinityGridItem
{
	public enum Components
	{
		Button_Option_0,
		Button_Option_1,
		Button_Option_2,
		Button_Option_3,
		Label_Option_0,
		Label_Option_1,
		Label_Option_2,
		Label_Option_3,
	}

	private OptionMainInfo _info;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_Option_0, () => OnClick_Option(0));
		BindEvent<UIButton>(Components.Button_Option_1, () => OnClick_Option(1));
		BindEvent<UIButton>(Components.Button_Option_2, () => OnClick_Option(2));
		BindEvent<UIButton>(Components.Button_Option_3, () => OnClick_Option(3));
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as OptionMainInfo;
		if (_info == null)
			return;

		for (int i = 0; i < _info._eOptionType.Length; ++i)
		{
			OptionMainInfo.OptionButtonType type = _info._eOptionType[i];
			SetActive(Components.Button_Option_0 + i, type != OptionMainInfo.OptionButtonType.None);
			if (type != OptionMainInfo.OptionButtonType.None)
				SetText(Components.Label_Option_0 + i, NTextManager.Instance.GetText("UI_OPTION_" + type.ToString().ToUpperInvariant()));
		}
	}

	private void OnClick_Option(int slot)
	{
		if (_info == null)
			return;

		switch (_info._eOptionType[slot])
		{
			case OptionMainInfo.OptionButtonType.Account:
			case OptionMainInfo.OptionButtonType.Language:
			case OptionMainInfo.OptionButtonType.System:
			case OptionMainInfo.OptionButtonType.Push:
				{
					OptionMainDlg dlg = UIFormManager.Instance.FindUIForm<OptionMainDlg>("OptionMainDlg");
					if (dlg != null)
						dlg.SendMessage("Click_" + _info._eOptionType[slot].ToString());
				}
				break;
			case OptionMainInfo.OptionButtonType.Coupon:
				PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
				UIFormManager.Instance.OpenUIForm<CouponInputDlg>("CouponInputDlg", "UI Root");
				break;
			case OptionMainInfo.OptionButtonType.BlockUser:
				PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
				UIFormManager.Instance.OpenUIForm<UserBlockDlg>("UserBlockDlg", "UI Root");
				break;
		}
	}
}
