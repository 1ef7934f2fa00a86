/*
 * Builds the menu for building kind 16 with a repair action that checks the selected building's
 * durability. When _canWork fails, the count is 1 and Open stops after the base setup. Otherwise
 * repair sits in Button_02 from level 24 (two buttons), or in Button_03 below it (three buttons),
 * where Button_02 gets the build-upgrade hook.
 */
using Datas;
using DEFINE;
using ValtaNix;
using UnityEngine;

public class MainBuildSelector_Rampart : MainBuildSelectDlg.MainBuildSelector
{
	private MainBarrackDlg _barrackDlg;

	public MainBuildSelector_Rampart(MainBuildSelectDlg i_dlg)
		: base(i_dlg)
	{
	}

	public override int GetButtonCount()
	{
		if (!_canWork())
		{
			return 1;
		}
		if (Territory.Instance.GetBuildLevelFromKind(16) >= 24)
		{
			return 2;
		}
		return 3;
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Button3);
	}

	public override void Open()
	{
		if (null != _barrackDlg)
		{
			_barrackDlg.Hide();
		}

		base.Open();

		if (!_canWork())
		{
			return;
		}
		if (Territory.Instance.GetBuildLevelFromKind(16) >= 24)
		{
			_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, Click_Button3);
			_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_02).gameObject.SetActive(true);
			_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = "icon_Cure";
			_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_02).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_RAMPART_REPAIR");
		}
		else
		{
			_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(true);
			_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = "icon_Cure";
			_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_RAMPART_REPAIR");
			AttachBuildUpgrade((int)GameDefine.eBUILDING_KIND.DEFENSE_WALL, MainBuildSelectDlg.Components.Button_02);
		}

		AttachQuestEffect();
	}



	private void Click_Button3(UnityEngine.GameObject pSender)
	{
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _mainBuildSelectDlg.name, pSender.name);
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);

		// The building comes from CurBuildingController and its stats from BuildingInfo by kind
		// and level, so the maximum durability follows the current level.
		TerritoryBuilding building = TerritoryBuildingController.CurBuildingController.BuildingData;
		BuildingInfoData buildingInfoData = BuildingInfo.Find(building.kind, building.Level);
		double maxDurabilityVal = buildingInfoData.Value0;
		int dbDurability = building.Durability;
		// Durability is an int divided by a double, so the ratio keeps its fraction. 750 over 1000
		// gives 0.75 and opens the repair dialog; 1000 over 1000 gives 1.0 and shows the
		// full-endurance alarm. A Value0 of 0 yields infinity for positive durability, which takes
		// the alarm branch.
		double percent = (dbDurability / maxDurabilityVal);

		if (percent >= 1.0f)
		{
			PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
			alarm.Set(NTextManager.Instance.GetText("ERROR_RAMPART_FULL_ENDURANCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}
		else
		{
			UIFormManager.Instance.OpenUIForm<WallRepairDlg>("WallRepairDlg", "UI Root");
		}

		Close();
	}

	public override void SetTextForLanguageChanged()
	{
		_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_RAMPART_REPAIR");
	}
}
