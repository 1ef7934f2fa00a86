/*
 * Shows a hangar-management button and, depending on squadron repair state, a repair button; each
 * opens its own dialog and closes the menu. The layout depends on the build level of kind 22,
 * whether work is possible, whether the building is upgrading, and whether a squadron repair is
 * running. Management sits on Button_02 when the level is 24 or above with work possible, or when
 * a repair runs without an upgrade; otherwise it sits on Button_03, with repair in the next slot.
 * BindUIEvents makes a first binding, and SetHangarButton, called from Open, rebinds every button
 * it shows.
 */
using UnityEngine;

public class MainBuildSelector_Hangar : MainBuildSelectDlg.MainBuildSelector
{
	/// <summary>
	/// Reads the current build level of kind 22; IsBuildingLevelMax compares it with 24.
	/// </summary>
	private int BuildLevelMax => NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(22);

	public MainBuildSelector_Hangar(MainBuildSelectDlg i_dlg)
		: base(i_dlg)
	{
	}

	private bool IsBuildingLevelMax()
	{
		return BuildLevelMax >= 24;
	}

	public override int GetButtonCount()
	{
		// repairButtonCount adds the repair button. While repairing or not upgrading, repairButtonCount is added: repairing
		// and upgrading with repair shown gives 4, and not repairing below level 24 with no repair
		// button gives 3. While upgrading without repairing, the count is always 3 and repairButtonCount is
		// ignored.
		int repairButtonCount = (NrTSingleton<User>.Instance.ShowSquadronRepairButton() ? 1 : 0);
		if (NrTSingleton<User>.Instance.IsTerrtorySquadronRepairing())
		{
			if (_isBuildingUpgrade())
			{
				return 3 + repairButtonCount;
			}
			return 2 + repairButtonCount;
		}
		if (_isBuildingUpgrade())
		{
			return 3;
		}
		// Example: level 24 with work possible and the repair button shown gives 2 + 1 = 3, with
		// management on Button_02 and repair on Button_03. The same at level 20 gives 3 + 1 = 4,
		// using Button_03 and Button_04.
		if (IsBuildingLevelMax() && _canWork())
		{
			return 2 + repairButtonCount;
		}
		return 3 + repairButtonCount;
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		// This is the default slot for management. SetHangarButton later rebinds whichever slot it
		// actually shows, including Button_02 during a repair.
		MainBuildSelectDlg.Components comp = MainBuildSelectDlg.Components.Button_03;
		if (IsBuildingLevelMax() && _canWork())
		{
			comp = MainBuildSelectDlg.Components.Button_02;
		}
		_mainBuildSelectDlg.BindEvent<UIButton>(comp, Click_Hangar);
	}

	public override void Open()
	{
		base.Open();
		SetHangarButton();
		if (!_canWork())
		{
			AttachAccEffect();
		}
		else
		{
			AttachQuestEffect();
		}
	}

	private void SetHangarButton()
	{
		if (IsBuildingLevelMax() && _canWork())
		{
			_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_02, true);
			_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_02, "icon_hangar_admin");
			_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_02, ValtaNix.NTextManager.Instance.GetText("UI_BUILDING_MENU_HANGAR_MANAGE"));
			_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, Click_Hangar);
			// In this layout the repair button depends only on ShowSquadronRepairButton, not on
			// whether a repair is running.
			if (!NrTSingleton<User>.Instance.ShowSquadronRepairButton())
			{
				return;
			}
			_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_03, true);
			_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_03, "icon_allrepair");
			_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, ValtaNix.NTextManager.Instance.GetText("QUEST_SUBJECT_SQUADRON_REPAIR"));
			_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Repair);
		}
		else if (!_isBuildingUpgrade())
		{
			// While a repair runs and no upgrade is in progress, the repair button is always shown
			// and management moves to Button_02, regardless of ShowSquadronRepairButton.
			if (NrTSingleton<User>.Instance.IsTerrtorySquadronRepairing())
			{
				_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_02, true);
				_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_02, "icon_hangar_admin");
				_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_02, ValtaNix.NTextManager.Instance.GetText("UI_BUILDING_MENU_HANGAR_MANAGE"));
				_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, Click_Hangar);
				_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_03, true);
				_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_03, "icon_allrepair");
				_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, ValtaNix.NTextManager.Instance.GetText("QUEST_SUBJECT_SQUADRON_REPAIR"));
				_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Repair);
			}
			else
			{
				_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_03, true);
				_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_03, "icon_hangar_admin");
				_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, ValtaNix.NTextManager.Instance.GetText("UI_BUILDING_MENU_HANGAR_MANAGE"));
				_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Hangar);
				if (NrTSingleton<User>.Instance.ShowSquadronRepairButton())
				{
					_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_04, true);
					_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_04, "icon_allrepair");
					_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_04, ValtaNix.NTextManager.Instance.GetText("QUEST_SUBJECT_SQUADRON_REPAIR"));
					_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_04, Click_Repair);
				}
			}
		}
		else
		{
			// During an upgrade, management stays on Button_03, and repair appears on Button_04
			// only while a repair is running.
			_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_03, true);
			_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_03, "icon_hangar_admin");
			_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, ValtaNix.NTextManager.Instance.GetText("UI_BUILDING_MENU_HANGAR_MANAGE"));
			_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Hangar);
			if (NrTSingleton<User>.Instance.IsTerrtorySquadronRepairing())
			{
				_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_04, true);
				_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_04, "icon_allrepair");
				_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_04, ValtaNix.NTextManager.Instance.GetText("QUEST_SUBJECT_SQUADRON_REPAIR"));
				_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_04, Click_Repair);
			}
		}
	}

	private void Click_Hangar(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon();
		// The main UI is switched with MainUI(false, true) before the hangar form opens, and
		// SetHangarAllInfo runs only when a form instance came back.
		PublicUIMethod.MainUI(false, true);
		MainHangarDlg mainHangarDlg = UIFormManager.Instance.OpenUIForm<MainHangarDlg>("MainHangarDlg");
		if (null != mainHangarDlg)
		{
			mainHangarDlg.SetHangarAllInfo();
		}
		Close();
	}

	private void Click_Repair(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon();
		RepairDlg repairDlg = UIFormManager.Instance.OpenUIForm<RepairDlg>("RepairDlg");
		if (repairDlg != null)
		{
			// Opens the repair list in the squadron state.
			repairDlg.OpenRepairList(BaseGridDlg.ShowState.SQUADRON);
		}
		Close();
	}

	/// <summary>
	/// Same check as the forge selector's AttachAccEffect, but for command type 50. It needs kind 1
	/// at level 4 or lower, a first current work ID, and at least 60 between COMPLETETIME and
	/// GetUTCDueDay(). For example, 1100 - 1000 = 100 highlights Button_02.
	/// </summary>
	private void AttachAccEffect()
	{
		if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1) <= 4 && _mainBuildSelectDlg.CurWorkID.Count > 0)
		{
			PROTOCOL.COMMON.WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(_mainBuildSelectDlg.CurWorkID[0]);
			if (workInfo != null && workInfo.COMMANDTYPE == 50 && workInfo.COMPLETETIME - PublicMethod.GetUTCDueDay() >= 60)
			{
				_mainBuildSelectDlg.AttachButtonEffect(MainBuildSelectDlg.Components.Button_02);
			}
		}
	}

	/// <summary>
	/// Nothing is refreshed here; the hangar labels are written only by SetHangarButton during
	/// Open.
	/// </summary>
	public override void SetTextForLanguageChanged()
	{
	}
}
