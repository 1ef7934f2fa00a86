/*
 * Shows one guild support button and routes its click by guild membership. The button sits on
 * Button_02 when the build level of kind 10 is 24 or above. Otherwise it sits on Button_03, which
 * BindUIEvents has already bound. GetButtonCount returns 2, or 3 when _canWork() is true and the
 * level is below 24; in that case it also attaches the upgrade effect to Button_02.
 */
using UnityEngine;

public class MainBuildSelector_Embassy : MainBuildSelectDlg.MainBuildSelector
{
	public MainBuildSelector_Embassy(MainBuildSelectDlg i_dlg)
		: base(i_dlg)
	{
	}

	public override int GetButtonCount()
	{
		int buttonCount = 2;
		if (!_canWork())
		{
			return buttonCount;
		}
		Territory instance = NrTSingleton<Territory>.Instance;
		if (instance.GetBuildLevelFromKind(10) >= 24)
		{
			return buttonCount;
		}
		// Example: with _canWork() true at level 10, Button_02 gets the effect and the count goes
		// from 2 to 3. At level 24 the count stops at 2.
		AttachBuildUpgrade(10, MainBuildSelectDlg.Components.Button_02);
		return ++buttonCount;
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Button3);
	}

	public override void Open()
	{
		base.Open();
		Territory instance = NrTSingleton<Territory>.Instance;
		if (instance.GetBuildLevelFromKind(10) >= 24)
		{
			// This binding is needed because BindUIEvents binds Click_Button3 only to Button_03.
			_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, Click_Button3);
			_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_02).gameObject.SetActive(value: true);
			_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = "icon_SupportMember";
			_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_02).text = ValtaNix.NTextManager.Instance.GetText("UI_BUTTON_GUILD_WORK_SUPPORT");
		}
		else
		{
			_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(value: true);
			_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = "icon_SupportMember";
			_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = ValtaNix.NTextManager.Instance.GetText("UI_BUTTON_GUILD_WORK_SUPPORT");
		}
		AttachQuestEffect();
	}

	private void Click_Button3(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon();
		// A GUILDID of 0 or less counts as no guild. An alarm popup with the ERROR_NO_GUILD text
		// appears instead of the cooperation dialog, and the menu closes either way.
		if (NrTSingleton<User>.Instance.GUILDID <= 0)
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
			popUpAlarmDlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_NO_GUILD"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			Close();
		}
		else
		{
			UIFormManager.Instance.OpenUIForm<GuildCooperationDlg>("GuildCooperationDlg");
			Close();
		}
	}

	public override void SetTextForLanguageChanged()
	{
		_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = ValtaNix.NTextManager.Instance.GetText("UI_BUTTON_GUILD_WORK_SUPPORT");
	}
}
