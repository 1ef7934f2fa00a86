/*
 * Offers a weapon-crafting button that opens MainForge2Dlg set to the weapon forge type. Its slot
 * depends on the build level of kind 22. At 24 or above with _canWork() true it takes Button_02;
 * otherwise it takes Button_03 and Button_02 gets the upgrade effect. Open then runs
 * AttachAccEffect's conditional highlight when _canWork() is false, or the quest effect when it is
 * true.
 */
using UnityEngine;

public class MainBuildSelector_Forge : MainBuildSelectDlg.MainBuildSelector
{
	private MainForge2Dlg _forgeDlg;

	/// <summary>
	/// Count used below level 24; at 24 or above GetButtonCount returns 2 instead.
	/// </summary>
	private int _btnCount = 3;

	public MainBuildSelector_Forge(MainBuildSelectDlg i_dlg)
		: base(i_dlg)
	{
	}

	public override int GetButtonCount()
	{
		int buildLevelFromKind = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(22);
		if (buildLevelFromKind >= 24)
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
		Territory instance = NrTSingleton<Territory>.Instance;
		// Both conditions are needed for the shifted layout, so a level-24 building where
		// _canWork() is false still uses Button_03.
		if (instance.GetBuildLevelFromKind(22) >= 24 && _canWork())
		{
			_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, Click_Button3);
			_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_02, true);
			_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_02, "icon_Workshop");
			_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_02, ValtaNix.NTextManager.Instance.GetText("UI_BUILDING_MENU_FORGE_CRAFT_WEAPON"));
		}
		else
		{
			_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_03, true);
			_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_03, "icon_Workshop");
			_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, ValtaNix.NTextManager.Instance.GetText("UI_BUILDING_MENU_FORGE_CRAFT_WEAPON"));
			AttachBuildUpgrade(22, MainBuildSelectDlg.Components.Button_02);
		}
		if (!_canWork())
		{
			AttachAccEffect();
		}
		else
		{
			AttachQuestEffect();
		}
	}

	private void Click_Button3(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon();
		// The opened form is kept in _forgeDlg so the forge type can be set on it right away.
		_forgeDlg = UIFormManager.Instance.OpenUIForm<MainForge2Dlg>("MainForge2Dlg");
		_forgeDlg.Setting_ForItem(MainForge2Dlg.ForgeType.Weapon);
		Close();
	}

	private void Click_Button4(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon();
		_forgeDlg = UIFormManager.Instance.OpenUIForm<MainForge2Dlg>("MainForge2Dlg");
		_forgeDlg.Setting_ForItem(MainForge2Dlg.ForgeType.Cannon);
		Close();
	}

	/// <summary>
	/// Highlights Button_02 only when all of these hold: kind 1 is at level 4 or lower, a current
	/// work ID exists, and the first work has command type 11. Its COMPLETETIME must also be at
	/// least 60 beyond GetUTCDueDay(). For example, 1060 against 1000 gives 60 and qualifies; 1059
	/// does not.
	/// </summary>
	private void AttachAccEffect()
	{
		if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1) <= 4 && _mainBuildSelectDlg.CurWorkID.Count > 0)
		{
			PROTOCOL.COMMON.WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(_mainBuildSelectDlg.CurWorkID[0]);
			if (workInfo != null && workInfo.COMMANDTYPE == 11 && workInfo.COMPLETETIME - PublicMethod.GetUTCDueDay() >= 60)
			{
				_mainBuildSelectDlg.AttachButtonEffect(MainBuildSelectDlg.Components.Button_02);
			}
		}
	}

	public override void SetTextForLanguageChanged()
	{
		_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, ValtaNix.NTextManager.Instance.GetText("UI_BUILDING_MENU_FORGE_CRAFT_WEAPON"));
	}
}
