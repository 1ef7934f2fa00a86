/*
 * Builds the menu for building kind 24, where a production button opens the missile factory form.
 * From level 24 with _canWork holding, Open puts that button in Button_02; otherwise it goes in
 * Button_03, matching the count of 2 or 3 from GetButtonCount. When _canWork fails, Open attaches
 * a highlight through AttachAccEffect and returns before the upgrade and quest hooks.
 */
using DEFINE;
using ValtaNix;
using PROTOCOL.COMMON;

public class MainBuildSelector_MissileFactory : MainBuildSelectDlg.MainBuildSelector
{
	private MissileFactoryDlg _factoryDlg;
	/// <summary>
	/// Button count used whenever the level-24 layout does not apply; nothing in this class changes
	/// it.
	/// </summary>
	private int _btnCount = 3;

	public MainBuildSelector_MissileFactory(MainBuildSelectDlg i_dlg)
		: base(i_dlg)
	{
	}

	/// <summary>
	/// 2 at level 24 or more when _canWork holds, otherwise 3.
	/// </summary>
	public override int GetButtonCount()
	{
		if (Territory.Instance.GetBuildLevelFromKind(24) >= 24 && _canWork())
		{
			return 2;
		}
		return _btnCount;
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Button3);
	}

	public override void Open()
	{
		base.Open();

		if (Territory.Instance.GetBuildLevelFromKind(24) >= 24 && _canWork())
		{
			_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, Click_Button3);
			_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_02, true);
			_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_02, "icon_MakeCannon");
			_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_02, NTextManager.Instance.GetText("UI_BUILDING_MENU_MISSILE_PRODUCTION"));
		}
		else
		{
			_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_03, true);
			_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_03, "icon_MakeCannon");
			_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, NTextManager.Instance.GetText("UI_BUILDING_MENU_MISSILE_PRODUCTION"));
		}

		if (!_canWork())
		{
			AttachAccEffect();
			return;
		}

		// Below level 24 only: from 24 production holds Button_02.
		if (Territory.Instance.GetBuildLevelFromKind(24) < 24)
		{
			AttachBuildUpgrade((int)GameDefine.eBUILDING_KIND.MISSILE_FACTORY, MainBuildSelectDlg.Components.Button_02);
		}
		AttachQuestEffect();
	}

	private void Click_Button3(UnityEngine.GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		_factoryDlg = UIFormManager.Instance.OpenUIForm<MissileFactoryDlg>("MainFactoryDlg_2", "UI Root", true);
		Close();
	}

	/// <summary>
	/// Highlights Button_02 only when every check passes: kind 1 is at level 4 or below, there is a
	/// current work ID, and its work info exists. The work's COMMANDTYPE must also be 12, with at
	/// least 60 between COMPLETETIME and GetUTCDueDay(0). Example: COMPLETETIME 1000 against 950
	/// leaves 50, so no effect is attached.
	/// </summary>
	private void AttachAccEffect()
	{
		if (Territory.Instance.GetBuildLevelFromKind(1) > 4)
		{
			return;
		}
		if (_mainBuildSelectDlg.CurWorkID.Count <= 0)
		{
			return;
		}
		WORK_INFO workInfo = Territory.Instance.GetWorkInfo(_mainBuildSelectDlg.CurWorkID[0]);
		if (workInfo == null)
		{
			return;
		}
		if (workInfo.COMMANDTYPE != 12L)
		{
			return;
		}
		if (workInfo.COMPLETETIME - PublicMethod.GetUTCDueDay(0) < 60L)
		{
			return;
		}
		_mainBuildSelectDlg.AttachButtonEffect(MainBuildSelectDlg.Components.Button_02);
	}

	public override void SetTextForLanguageChanged()
	{
		string text = NTextManager.Instance.GetText("UI_BUILDING_MENU_FORGE_CRAFT_CANNON");
		_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, text);
	}
}
