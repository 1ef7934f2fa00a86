/*
 * Builds the action menu for a ship selected in the territory. BindUIEvents reads the selected
 * object's ship kind, places a repair entry on Button_03, and then adds or swaps in speed-up
 * entries for each current work type. The repair click looks the ship up in the user's ship list
 * and refuses a ship at full durability; otherwise it opens RepairDlg for that one ship. The
 * speed-up clicks register the matching work IDs with AccelerationDlg before opening it. Open adds
 * quest and painting effects after the base layout, and GetButtonCount is fixed at 3.
 */
using DEFINE;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MainBuildSelector_Ship : MainBuildSelectDlg.MainBuildSelector
{
	/// <summary>
	/// Set in BindUIEvents from the ship info's UnitClass, and only when the lookup by shipKind
	/// succeeds; otherwise it keeps its earlier value.
	/// </summary>
	private GameDefine.eSHIP_CLASS_TYPE m_eShipType;

	public MainBuildSelector_Ship(MainBuildSelectDlg i_dlg) : base(i_dlg)
	{
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		// Without a selected controller or its object data, only the base events are bound and no
		// repair entry is set up.
		if (null == TerritoryObjectController.CurTerritoryObjectController)
		{
			return;
		}
		if (TerritoryObjectController.CurTerritoryObjectController.ObjectData == null)
		{
			return;
		}
		Datas.ShipInfoData shipInfoData = Datas.ShipInfo.Find(TerritoryObjectController.CurTerritoryObjectController.ObjectData.shipKind);
		if (shipInfoData != null)
		{
			this.m_eShipType = (GameDefine.eSHIP_CLASS_TYPE)shipInfoData.UnitClass;
		}
		List<GameDefine.eCOMMAND_TYPE> workTypes = this._GetCurWorkType();
		// Repair is the default on Button_03. A repairing-turbo work type later binds Button_03
		// again to ClickAccelerate_Repair and overwrites its sprite and label.
		this._mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, new UIEventListener.VoidDelegate(this.Click_Button3));
		this._mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(true);
		this._mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = "icon_ShipRepair";
		this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_SHIP_BUTTON_REPAIR");
		for (int i = 0; i < workTypes.Count; i++)
		{
			// A ship level-up work adds the upgrade speed-up entry on Button_02.
			if (workTypes[i] == GameDefine.eCOMMAND_TYPE.COMMAND_SHIP_LV_UP)
			{
				this._mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, new UIEventListener.VoidDelegate(this.ClickAccelerate_Upgrade));
				this._mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_02).gameObject.SetActive(true);
				this._mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = "icon_Speedup";
				this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_02).text = NTextManager.Instance.GetText("UI_SHIP_BUTTON_UPGRADE_SPEEDUP");
			}
			else if (workTypes[i] == GameDefine.eCOMMAND_TYPE.COMMAND_SHIP_REPAIRING_TIME_TURBO)
			{
				this._mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, new UIEventListener.VoidDelegate(this.ClickAccelerate_Repair));
				this._mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(true);
				this._mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = "icon_Speedup";
				this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_SHIP_BUTTON_REPAIR_SPEEDUP");
			}
		}
	}

	public void ClickAccelerate_Upgrade(GameObject pSender)
	{
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this._mainBuildSelectDlg.name, pSender.name);
		// The form is fetched before opening so work units can be set on it first. If it is null,
		// nothing happens and the menu stays open.
		AccelerationDlg accelerationDlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
		if (null == accelerationDlg)
		{
			return;
		}
		// Every queued work of command type 10 is registered. The first failed SetUnit_ByWorkID
		// shows the gold warning and returns, leaving AccelerationDlg unopened and the menu open.
		// Example: IDs a and b both have type 10; a succeeds and b fails, so the warning appears
		// and nothing opens.
		for (int i = 0; i < this._mainBuildSelectDlg.CurWorkID.Count; i++)
		{
			WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(this._mainBuildSelectDlg.CurWorkID[i]);
			if (workInfo != null && workInfo.COMMANDTYPE == 10)
			{
				if (!accelerationDlg.SetUnit_ByWorkID(this._mainBuildSelectDlg.CurWorkID[i]))
				{
					PublicUIMethod.WarningEnoughGold();
					return;
				}
			}
		}
		UIFormManager.Instance.OpenUIForm<AccelerationDlg>("AccelerationDlg", "UI Root", true);
		this.Close();
	}

	public void ClickAccelerate_Repair(GameObject pSender)
	{
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this._mainBuildSelectDlg.name, pSender.name);
		AccelerationDlg accelerationDlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
		if (null == accelerationDlg)
		{
			return;
		}
		// Same pass as ClickAccelerate_Upgrade, but it registers works of command type 49.
		for (int i = 0; i < this._mainBuildSelectDlg.CurWorkID.Count; i++)
		{
			WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(this._mainBuildSelectDlg.CurWorkID[i]);
			if (workInfo != null && workInfo.COMMANDTYPE == 49)
			{
				if (!accelerationDlg.SetUnit_ByWorkID(this._mainBuildSelectDlg.CurWorkID[i]))
				{
					PublicUIMethod.WarningEnoughGold();
					return;
				}
			}
		}
		UIFormManager.Instance.OpenUIForm<AccelerationDlg>("AccelerationDlg", "UI Root", true);
		this.Close();
	}

	public override void Open()
	{
		// The base layout comes first so the effects attach to buttons that are already set up.
		base.Open();
		base.AttachQuestEffect();
		this.AttachPaintingEffect();
	}

	public override int GetButtonCount()
	{
		return 3;
	}

	private void Click_Button3(GameObject pSender)
	{
		// The sound plays even when the click ends early. A missing controller or object data
		// resets the current tutorial guide instead of clearing its step.
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		if (null == TerritoryObjectController.CurTerritoryObjectController)
		{
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}
		if (TerritoryObjectController.CurTerritoryObjectController.ObjectData == null)
		{
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}
		long shipID = TerritoryObjectController.CurTerritoryObjectController.ObjectData.shipID;
		List<Ship> listShipInfo = NrTSingleton<User>.Instance._ListShipInfo;
		// Linear search by ShipUID. A ship whose current durability is at or above its maximum
		// gets an alarm and the menu closes without opening repair. If no ship matches, repair
		// opens anyway.
		for (int i = 0; i < listShipInfo.Count; i++)
		{
			Ship ship = listShipInfo[i];
			if (ship != null)
			{
				if (ship.ShipUID == shipID)
				{
					if (ship.GetCurDuability() >= ship.GetMaxDurability())
					{
						PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
						popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_RAMPART_FULL_ENDURANCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", "");
						this.Close();
						return;
					}
				}
			}
		}
		// The tutorial step is cleared only on the path that actually opens RepairDlg.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this._mainBuildSelectDlg.name, pSender.name);
		RepairDlg repairDlg = UIFormManager.Instance.OpenUIForm<RepairDlg>("RepairDlg", "UI Root", true);
		if (repairDlg != null)
		{
			// ONE_SHIP limits the repair view to the selected shipID.
			repairDlg.Show(BaseGridDlg.ShowState.ONE_SHIP, shipID);
		}
		this.Close();
	}

	private void AttachPaintingEffect()
	{
		// Each Attach*Effect helper requires the recommended quest to be PROCESSING with one
		// specific condition kind. Kind 145 highlights Button_01, 143 or 146 Button_02, 142
		// Button_03, and 330 Button_04.
		Quest recommandQuest = NrTSingleton<QuestManager>.Instance.RecommandQuest;
		if (recommandQuest == null || recommandQuest.CompleteType != QuestList.QuestCompleteType.PROCESSING)
		{
			return;
		}
		if (recommandQuest.Info.ConditionKind != 145)
		{
			return;
		}
		this._mainBuildSelectDlg.AttachButtonEffect(MainBuildSelectDlg.Components.Button_01);
	}

	private void AttachUpgradeEffect()
	{
		Quest recommandQuest = NrTSingleton<QuestManager>.Instance.RecommandQuest;
		if (recommandQuest == null || recommandQuest.CompleteType != QuestList.QuestCompleteType.PROCESSING)
		{
			return;
		}
		if (recommandQuest.Info.ConditionKind != 143 && recommandQuest.Info.ConditionKind != 146)
		{
			return;
		}
		this._mainBuildSelectDlg.AttachButtonEffect(MainBuildSelectDlg.Components.Button_02);
	}

	private void AttachRepairEffect()
	{
		Quest recommandQuest = NrTSingleton<QuestManager>.Instance.RecommandQuest;
		if (recommandQuest == null || recommandQuest.CompleteType != QuestList.QuestCompleteType.PROCESSING)
		{
			return;
		}
		if (recommandQuest.Info.ConditionKind != 142)
		{
			return;
		}
		this._mainBuildSelectDlg.AttachButtonEffect(MainBuildSelectDlg.Components.Button_03);
	}

	private void AttachOrganEffect()
	{
		Quest recommandQuest = NrTSingleton<QuestManager>.Instance.RecommandQuest;
		if (recommandQuest == null || recommandQuest.CompleteType != QuestList.QuestCompleteType.PROCESSING)
		{
			return;
		}
		if (recommandQuest.Info.ConditionKind != 330)
		{
			return;
		}
		this._mainBuildSelectDlg.AttachButtonEffect(MainBuildSelectDlg.Components.Button_04);
	}

	public override void SetTextForLanguageChanged()
	{
		// With no queued work nothing is re-translated. A level-up work restores the Label_03
		// repair text, a repairing-turbo work is skipped, and any other type restores both
		// Label_03 and Label_04.
		if (this._mainBuildSelectDlg.CurWorkID.Count <= 0)
		{
			return;
		}
		List<GameDefine.eCOMMAND_TYPE> workTypes = this._GetCurWorkType();
		for (int i = 0; i < workTypes.Count; i++)
		{
			if (workTypes[i] == GameDefine.eCOMMAND_TYPE.COMMAND_SHIP_LV_UP)
			{
				this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_SHIP_BUTTON_REPAIR");
			}
			else
			{
				if (workTypes[i] == GameDefine.eCOMMAND_TYPE.COMMAND_SHIP_REPAIRING_TIME_TURBO)
				{
					continue;
				}
				this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_SHIP_BUTTON_REPAIR");
				this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_04).text = NTextManager.Instance.GetText("UI_SHIP_BUTTON_ORGANIZE_TROOP");
			}
		}
	}
}
