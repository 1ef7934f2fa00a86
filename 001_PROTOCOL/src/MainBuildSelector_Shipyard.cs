/*
 * Builds the action menu for building kind 7, whose main entry opens MainShipyardDlg. Around the
 * base menu it adds entries for ship building, the launching ceremony and fleet repair. Slots
 * depend on whether the building is at level 24 or more, whether the user has a ship awaiting a
 * launching ceremony, whether the repair button is allowed, and whether an upgrade is running.
 * GetButtonCount counts with the same upgrade, level and repair tests. Open ends with the
 * acceleration highlight when the building cannot take work, and with the quest effect otherwise.
 */
using DEFINE;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using System;
using UnityEngine;

public class MainBuildSelector_Shipyard : MainBuildSelectDlg.MainBuildSelector
{
	public MainBuildSelector_Shipyard(MainBuildSelectDlg i_dlg) : base(i_dlg)
	{
	}

	/// <summary>
	/// Level 24 or more counts as the top level here. It also moves the ship-building entry from
	/// Button_03 to Button_02 and drops the upgrade entry.
	/// </summary>
	private bool IsBuildingLevelMax()
	{
		int buildLevelFromKind = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(7);
		return buildLevelFromKind >= 24;
	}
	
	public override int GetButtonCount()
	{
		// BtnCount adds one for the repair entry. Examples: upgrading gives 2 regardless of
		// repair; level 24 with repair gives 3; below 24, not upgrading, with repair gives 4.
		int BtnCount = 0;

		if (NrTSingleton<User>.Instance.ShowShipRepairButton())
		{
			BtnCount = 1;
		}
		if (this._isBuildingUpgrade())
		{
			return 2;
		}
		if (this.IsBuildingLevelMax())
		{
			return 2 + BtnCount;
		}
		return 3 + BtnCount;
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		// Button_03 starts bound to ship building. Open may bind it again to the ceremony or to
		// repair.
		this._mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, new UIEventListener.VoidDelegate(this.Click_Button3));
	}

	public override void Open()
	{
		base.Open();

		if (this.IsBuildingLevelMax())
		{
			// At top level, Button_02 shows either the ceremony or ship building, and repair goes
			// on Button_03.
			if (NrTSingleton<User>.Instance.GetLaunchingCeremonyShip() != null)
			{
				this._mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, new UIEventListener.VoidDelegate(this.OnClick_LaunchingCeremony));
				this._mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_02).gameObject.SetActive(true);
				this._mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = "Pic_LaunchingCeremony";
				this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_02).text = NTextManager.Instance.GetText("UI_SHIP_SAIL_START_BUTTON");
			}
			else
			{
				this._mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, new UIEventListener.VoidDelegate(this.Click_Button3));
				this._mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_02).gameObject.SetActive(true);
				this._mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = "icon_ShipBuild";
				this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_02).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_SHIPYARD_BUILD_SHIP");
			}		

			if (NrTSingleton<User>.Instance.ShowShipRepairButton())
			{
				this._mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, new UIEventListener.VoidDelegate(this.Click_ShipRepair));
				this._mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(true);
				this._mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = "icon_allrepair";
				this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_SHIP_BUTTON_REPAIR");
			}
		}
		else
		{
			// Below top level, Button_03 shows the ceremony if a ship awaits one. Otherwise it
			// shows repair while upgrading with repair allowed, and otherwise ship building, which
			// keeps the Click_Button3 binding from BindUIEvents.
			if (NrTSingleton<User>.Instance.GetLaunchingCeremonyShip() != null)
			{
				this._mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, new UIEventListener.VoidDelegate(this.OnClick_LaunchingCeremony));
				this._mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(true);
				this._mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = "Pic_LaunchingCeremony";
				this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_SHIP_SAIL_START_BUTTON");
			}
			else if (this._isBuildingUpgrade() && NrTSingleton<User>.Instance.ShowShipRepairButton())
			{
				this._mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, new UIEventListener.VoidDelegate(this.Click_ShipRepair));
				this._mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(true);
				this._mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = "icon_allrepair";
				this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_SHIP_BUTTON_REPAIR");
			}
			else
			{
				this._mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(true);
				this._mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = "icon_ShipBuild";
				this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_SHIPYARD_BUILD_SHIP");
			}

			// When not upgrading, repair moves to Button_04. Example: a pending ceremony plus
			// allowed repair puts the ceremony on Button_03, repair on Button_04 and the upgrade
			// on Button_02, which matches a count of 4.
			if (!this._isBuildingUpgrade() && NrTSingleton<User>.Instance.ShowShipRepairButton())
			{
				this._mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_04, new UIEventListener.VoidDelegate(this.Click_ShipRepair));
				this._mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_04).gameObject.SetActive(true);
				this._mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_04).spriteName = "icon_allrepair";
				this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_04).text = NTextManager.Instance.GetText("UI_SHIP_BUTTON_REPAIR");
			}

			this.AttachBuildUpgrade(7, MainBuildSelectDlg.Components.Button_02);
		}

		if (!this._canWork())
		{
			this.AttachAccEffect();
		}
		else
		{
			this.AttachQuestEffect();
		}
	}

	private void Click_Button3(GameObject pSender)
	{
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this._mainBuildSelectDlg.gameObject.name, pSender.name);
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		// The form is opened under the name MainFactoryDlg_2 and filled by SetShipyardAllInfo only
		// if it was returned.
		MainShipyardDlg popChrBuildDlg = UIFormManager.Instance.OpenUIForm<MainShipyardDlg>("MainFactoryDlg_2", "UI Root", true);
		if (null != popChrBuildDlg)
		{
			popChrBuildDlg.SetShipyardAllInfo();
		}
		this.Close();
	}

	private void Click_ShipRepair(GameObject pSender)
	{
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this._mainBuildSelectDlg.gameObject.name, pSender.name);
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		RepairDlg repairDlg = UIFormManager.Instance.OpenUIForm<RepairDlg>("RepairDlg", "UI Root", true);
		if (repairDlg != null)
		{
			// SHIP lists every ship for repair, unlike the single-ship view opened from the ship
			// menu.
			repairDlg.OpenRepairList(BaseGridDlg.ShowState.SHIP);
		}
		this.Close();
	}
	
	private void AttachAccEffect()
	{
		// Same rules as the other acceleration highlights, with two differences: command type 6 is
		// required, and the effect is added only while the dialog is active and enabled.
		if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1) > 4)
		{
			return;
		}
		if (this._mainBuildSelectDlg.CurWorkID.Count <= 0)
		{
			return;
		}
		WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(this._mainBuildSelectDlg.CurWorkID[0]);
		if (workInfo == null)
		{
			return;
		}
		if (workInfo.COMMANDTYPE != 6)
		{
			return;
		}
		if (workInfo.COMPLETETIME - PublicMethod.GetUTCDueDay(0L) < 60L)
		{
			return;
		}
		if (_mainBuildSelectDlg.isActiveAndEnabled)
		{
			this._mainBuildSelectDlg.AttachButtonEffect(MainBuildSelectDlg.Components.Button_02);
		}
	}

	public override void SetTextForLanguageChanged()
	{
		// Only Label_03 is refreshed, always with the ship-building text, whichever entry Open
		// placed there.
		this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_SHIPYARD_BUILD_SHIP");
	}

	private void OnClick_LaunchingCeremony(GameObject pSender)
	{
		TutorialGuide currentGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
		// Returns without action only when all three hold: a guide of kind 0x15 exists, it is not
		// running, and it is not at step index 3. Otherwise the click goes ahead.
		if (currentGuide != null && currentGuide.Kind == 0x15 && currentGuide.State != TutorialGuide.TutorialState.RUNNING && currentGuide.currentStepIndex != 0x3)
		{
			return;
		}

		// When CheckMakeableShip(1) fails, the alarm is set on an existing PopUpAlarmDlg (fetched,
		// not opened). The menu stays open.
		if (!NrTSingleton<User>.Instance.CheckMakeableShip(1))
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
			if (popUpAlarmDlg != null)
			{
				popUpAlarmDlg.Set(string.Format(NTextManager.Instance.GetText("ERROR_SHIPYARD_REQUIRE_SHIPYARD"), new object[0]), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
			return;
		}

		// The launch request is sent before the menu closes.
		NrTSingleton<User>.Instance.Send_GS_SHIP_LAUNCHING_REQ();

		this.Close();
	}
}
