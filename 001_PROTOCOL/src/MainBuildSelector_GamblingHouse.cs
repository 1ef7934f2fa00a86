/*
 * Sets up a dice-game button and, when the monthly status is on, a monthly package button; each
 * starts its own flow and closes the menu. Slot placement depends on _canWork() and on the build
 * level of kind 20. At level 24 or above with work possible, the features use Button_02 and
 * Button_03. Otherwise they use Button_03 and Button_04, and Button_02 gets the upgrade effect
 * when below 24 with work possible. BindUIEvents binds only when _canWork() is true, so Open binds
 * the buttons itself in the other cases.
 */
using UnityEngine;

public class MainBuildSelector_GamblingHouse : MainBuildSelectDlg.MainBuildSelector
{
	public MainBuildSelector_GamblingHouse(MainBuildSelectDlg i_dlg)
		: base(i_dlg)
	{
	}

	public override int GetButtonCount()
	{
		// Example: level 24 with monthly status gives 3, and level 10 with monthly status gives 4.
		// Each case drops by one without monthly status.
		if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(20) >= 24)
		{
			if (GameFramework.Instance.MonthlyStatus)
			{
				return 3;
			}
			return 2;
		}
		if (GameFramework.Instance.MonthlyStatus)
		{
			return 4;
		}
		return 3;
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		// These bindings fit the layout used while work is possible and the level is below 24;
		// Open rebinds for the other layouts.
		if (_canWork())
		{
			_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Button3);
			if (GameFramework.Instance.MonthlyStatus)
			{
				_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_04, Click_Button4);
			}
		}
	}

	public override void Open()
	{
		// These two steps run before base.Open on every opening, whatever layout follows.
		UIFormManager.Instance.CloseUIForm<GamblingDiceDlg_2>("GamblingDiceDlg_2");
		NrTSingleton<User>.Instance.send_gs_gamble_free_add_check_req();
		base.Open();
		// With work not possible, the buttons are bound here because BindUIEvents skipped them,
		// and no quest effect is attached in this branch.
		if (!_canWork())
		{
			_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Button3);
			_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_03, true);
			_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_03, "iCon_Casino_Dice");
			_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, ValtaNix.NTextManager.Instance.GetText("UI_GAMBLEHOUSE_GAME_DICE"));
			if (GameFramework.Instance.MonthlyStatus && User.EnableShop())
			{
				_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_04, Click_Button4);
				_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_04, true);
				_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_04, "icon_MonthlyPackage");
				_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_04, ValtaNix.NTextManager.Instance.GetText("UI_BUILDING_MENU_LORD_NPC_MONTHLY"));
			}
		}
		else
		{
			// Below level 24, Button_02 carries the upgrade effect, so the features start at
			// Button_03.
			if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(20) < 24)
			{
				AttachBuildUpgrade(20, MainBuildSelectDlg.Components.Button_02);
			}
			if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(20) >= 24)
			{
				// At level 24 the features move down one slot and are rebound: dice to Button_02,
				// monthly to Button_03.
				_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, Click_Button3);
				_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_02, true);
				_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_02, "iCon_Casino_Dice");
				_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_02, ValtaNix.NTextManager.Instance.GetText("UI_GAMBLEHOUSE_GAME_DICE"));
				if (GameFramework.Instance.MonthlyStatus && User.EnableShop())
				{
					_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Button4);
					_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_03, true);
					_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_03, "icon_MonthlyPackage");
					_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, ValtaNix.NTextManager.Instance.GetText("UI_BUILDING_MENU_LORD_NPC_MONTHLY"));
				}
			}
			else
			{
				// These slots rely on the bindings made in BindUIEvents.
				_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_03, true);
				_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_03, "iCon_Casino_Dice");
				_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, ValtaNix.NTextManager.Instance.GetText("UI_GAMBLEHOUSE_GAME_DICE"));
				if (GameFramework.Instance.MonthlyStatus && User.EnableShop())
				{
					_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_04, true);
					_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_04, "icon_MonthlyPackage");
					_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_04, ValtaNix.NTextManager.Instance.GetText("UI_BUILDING_MENU_LORD_NPC_MONTHLY"));
				}
			}
			AttachQuestEffect();
		}
	}

	private void Click_Button3(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon();
		UIFormManager.Instance.OpenUIForm<GamblingDiceDlg_2>("GamblingDiceDlg_2");
		Close();
	}

	private void Click_Button4(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon();
		// The reward list request and setting MonthlyBonusDlg.IsOpen both happen only when the
		// shop and monthly statuses are on; the menu closes in every case.
		if (GameFramework.Instance.ShopStatus && GameFramework.Instance.MonthlyStatus)
		{
			NrTSingleton<User>.Instance.MonthRewardShop.SendGS_SHOP_MONTHREWARD_LIST_GET_REQ();
			MonthlyBonusDlg.IsOpen = true;
		}
		Close();
	}

	public override void SetTextForLanguageChanged()
	{
		_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, ValtaNix.NTextManager.Instance.GetText("UI_GAMBLEHOUSE_GAME_DICE"));
		// The monthly label is refreshed only while the monthly status is on.
		if (GameFramework.Instance.MonthlyStatus)
		{
			_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_04, ValtaNix.NTextManager.Instance.GetText("UI_BUILDING_MENU_LORD_NPC_MONTHLY"));
		}
	}
}
