/*
 * Shows a popup for upgrading one skill of a selected ship. It reports the current and next level,
 * the effect change, the buffed resource and key-item costs, the gold price for finishing at once,
 * and the buffed duration. SetInfoData must run before Open, because UpdateSkillInfo and
 * CalcNeedResourceShipSkillUpgrade both return early while curShipInfo is null.
 * CalcNeedResourceShipSkillUpgrade fills needResources and buffedNeedResources and sets
 * upgradeEnable and upgradeImmEnable. The two upgrade handlers and the five shortage buttons then
 * read that shared state. The parent ShipUpgrade2Dlg supplies the selected ship and the work
 * queue, and receives a next-score preview while this popup is open.
 */
using System;
using GameLogic.BuffEx;
using ValtaNix;
using UnityEngine;

public class ShipUpgradePopupDlg : UIForm
{
	/// <summary>
	/// The member order matters: BindShipUpgradeController reaches each of the five resource slots
	/// by adding the slot index to the first member of each run of five, such as Sprite_icon01,
	/// Button_Store01, Sprite_Check_01 and Label_Item_Name01.
	/// </summary>
	public enum Components
	{
		Button_x,
		Label_Title,
		Label_Icon_Level,
		Label_Icon_Name,
		Label_Icon_Info,
		Button_Upgrade,
		Button_Imm,
		Sprite_SkillIcon,
		Frame_Red,
		Frame_Blue,
		Sprite_icon01,
		Sprite_icon02,
		Sprite_icon03,
		Sprite_icon04,
		Sprite_icon05,
		Button_Store01,
		Button_Store02,
		Button_Store03,
		Button_Store04,
		Button_Store05,
		Sprite_Check_01,
		Sprite_Check_02,
		Sprite_Check_03,
		Sprite_Check_04,
		Sprite_Check_05,
		Label_Item_Name01,
		Label_Item_Name02,
		Label_Item_Name03,
		Label_Item_Name04,
		Label_Item_Name05,
		Label_Point,
		Label_PointText,
		Level_AftreLevel,
		Label_Gold,
		Sprite_GoldIcon,
		Label_Complete_Now,
		Label_Upgrade,
		Label_TimeText,
		Sprite_PointIcon,
		Back_Collider
	}

	/// <summary>
	/// The arrays, the controller slots and every resource loop in this class use the literal 5
	/// rather than this constant.
	/// </summary>
	private const int resourcesKindCount = 5;

	/// <summary>
	/// The target level of the upgrade, one above the stored upgrade level. UpdateSkillInfo sets it
	/// and both upgrade requests send it.
	/// </summary>
	public int level = 1;

	public long selectShipID;

	public int skillKind;

	public int skillGroup;

	private Ship curShipInfo;

	public bool upgradeEnable;

	public bool upgradeImmEnable;

	private UILabel labelName;

	private UILabel labelLv;

	private UILabel labelDesc;

	private UILabel labelAfterLevel;

	private UILabel labelGold;

	private UILabel labelTime;

	/// <summary>
	/// Holds one slot per resource. Slots 0 to 3 are food, iron, oil and the fourth resource, and
	/// slot 4 is the key item. Each slot holds the icon, the amount label, the shortage button and
	/// the check mark.
	/// </summary>
	private ShipUpgradeController[] ShipUpgradeController = new ShipUpgradeController[5];

	/// <summary>
	/// Both colors are read from the labels at bind time, so the gray helpers can put back the
	/// original look after graying a label.
	/// </summary>
	private Color _goldColor;

	private Color _generalColor;

	/// <summary>
	/// The raw costs read from the upgrade table for the next level, in slot order.
	/// </summary>
	private long[] needResources = new long[5];

	/// <summary>
	/// The same costs after Check_Resource and Check_KeyItem apply buff stat 2020. These values
	/// drive the labels and the gold price.
	/// </summary>
	private long[] buffedNeedResources = new long[5];

	private Datas.ShipUpgradeInfoData upgradeDataInfo;

	public override void BindUIControls()
	{
		// The controller objects have to exist before BindShipUpgradeController writes their
		// control references at the end of this method.
		for (int i = 0; i < 5; i++)
		{
			ShipUpgradeController[i] = new ShipUpgradeController();
		}
		base.BindUIControls();
		BindControl<Components>();
		labelName = GetControl<UILabel>(Components.Label_Icon_Name);
		labelLv = GetControl<UILabel>(Components.Label_Icon_Level);
		labelDesc = GetControl<UILabel>(Components.Label_Icon_Info);
		labelAfterLevel = GetControl<UILabel>(Components.Level_AftreLevel);
		labelGold = GetControl<UILabel>(Components.Label_Gold);
		labelTime = GetControl<UILabel>(Components.Label_TimeText);
		// The colors are captured before any SetUpgradeButtonGray or SetGoldButtonGray call, so
		// they still hold the colors the layout set.
		_goldColor = GetControl<UILabel>(Components.Label_Gold).color;
		_generalColor = GetControl<UILabel>(Components.Label_Complete_Now).color;
		BindShipUpgradeController();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Imm, OnClick_Imm);
		BindEvent<UIButton>(Components.Button_Upgrade, ShipSkillUpgrade);
		BindEvent<UIButton>(Components.Button_x, OnClick_Return);
		BindEvent<UIButton>(Components.Button_Store01, OnClick_Lack1);
		BindEvent<UIButton>(Components.Button_Store02, OnClick_Lack2);
		BindEvent<UIButton>(Components.Button_Store03, OnClick_Lack3);
		BindEvent<UIButton>(Components.Button_Store04, OnClick_Lack4);
		BindEvent<UIButton>(Components.Button_Store05, OnClick_Lack5);
		BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
	}

	private void OnClick_EmptySpace()
	{
		Close();
	}

	public override void Open()
	{
		// CheckNeedUpgrade always returns true, so the popup always opens and refreshes.
		if (CheckNeedUpgrade())
		{
			base.Open();
			UpdateDlg();
		}
	}

	public void UpdateDlg()
	{
		UpdateSkillInfo();
		CalcNeedResourceShipSkillUpgrade();
	}

	/// <summary>
	/// Derives the displayed level from the ship's stored upgrade record. Example: stored
	/// UpgradeLevel 3 gives level 4, labels "Lv.3" and "Lv.4", and effect quantities for levels 3
	/// and 4. When the table row is missing, only the current-level label changes.
	/// </summary>
	public void UpdateSkillInfo()
	{
		if (curShipInfo != null)
		{
			PROTOCOL.COMMON.SHIP_UPGRADEINFO shipUpgradeInfo = curShipInfo.GetShipUpgradeInfo(skillKind);
			Datas.ShipUpgradeInfoData shipUpgradeInfoData = Datas.ShipUpgradeInfo.Find(skillKind);
			if (shipUpgradeInfo != null)
			{
				// level holds the target level, one above the stored one, and the label below
				// shows level - 1 as the current level. Without an upgrade record, level is 1.
				level = shipUpgradeInfo.UpgradeLevel + 1;
			}
			else
			{
				level = 1;
			}
			labelLv.text = "Lv." + (level - 1);
			if (shipUpgradeInfoData != null)
			{
				labelAfterLevel.text = "[FFD800FF]Lv." + level + "[-]";
				// Tells the parent ship dialog to preview the next score for this upgrade type.
				// Close reverses this with false.
				ShipUpgrade2Dlg shipUpgradeDlg = UIFormManager.Instance.GetUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg", "UI Root");
				if (shipUpgradeDlg != null)
				{
					shipUpgradeDlg.SetNextScoreValue(true, shipUpgradeInfoData.UpgradeType);
				}
				int buffUid = shipUpgradeInfoData.GetBuffUid(0);
				Datas.BuffInfoData buffInfoData = Datas.BuffInfo.Find(buffUid);
				// Without buff data the popup closes at once, and the name, description, frame and
				// icon are left unset.
				if (buffInfoData == null)
				{
					Close();
					return;
				}
				double currentQuantity = buffInfoData.MakeQuantity(level - 1);
				double nextQuantity = buffInfoData.MakeQuantity(level);
				labelName.text = NTextManager.Instance.GetText(shipUpgradeInfoData.Name);
				// MakeQuantity values are divided by 100 before they are shown as percentages, so
				// 250 displays as "2.5%".
				labelDesc.text = NTextManager.Instance.GetText(shipUpgradeInfoData.DescShort) + " " + $"{currentQuantity / 100.0}% -> [FFD800FF]{nextQuantity / 100.0}%[-]";
				// Upgrade type 1 shows the red frame, and every other type shows the blue one.
				if (shipUpgradeInfoData.UpgradeType == 1)
				{
					SetActive(Components.Frame_Red, true);
					SetActive(Components.Frame_Blue, false);
				}
				else
				{
					SetActive(Components.Frame_Red, false);
					SetActive(Components.Frame_Blue, true);
				}
				SetSprite(Components.Sprite_SkillIcon, shipUpgradeInfoData.Icon);
			}
		}
	}

	public override void Close()
	{
		ShipUpgrade2Dlg shipUpgradeDlg = UIFormManager.Instance.GetUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg", "UI Root");
		if (shipUpgradeDlg != null)
		{
			shipUpgradeDlg.SetNextScoreValue(false, 0);
		}
		base.Close();
	}

	/// <summary>
	/// Clears both flags after the close finishes, so a popup that is opened again has them cleared
	/// until CalcNeedResourceShipSkillUpgrade sets them.
	/// </summary>
	public override void Close_End()
	{
		base.Close_End();
		upgradeEnable = false;
		upgradeImmEnable = false;
	}

	public override void Refresh()
	{
		base.Refresh();
		// Refresh recalculates costs only while the popup is active and enabled. A hidden popup
		// picks up new resources the next time it opens through UpdateDlg.
		if (base.isActiveAndEnabled)
		{
			CalcNeedResourceShipSkillUpgrade();
		}
	}

	private void BindShipUpgradeController()
	{
		for (int i = 0; i < 5; i++)
		{
			// Enum arithmetic picks the i-th control of each run, so i = 2 maps to Sprite_icon03,
			// Label_Item_Name03, Button_Store03 and Sprite_Check_03.
			ShipUpgradeController[i].ResourceIcon = GetControl<UISprite>(Components.Sprite_icon01 + i);
			ShipUpgradeController[i].LabelNeed = GetControl<UILabel>(Components.Label_Item_Name01 + i);
			ShipUpgradeController[i].ButtonLack = GetControl<UIButton>(Components.Button_Store01 + i);
			ShipUpgradeController[i].SpriteCheck = GetControl<UISprite>(Components.Sprite_Check_01 + i);
		}
	}

	/// <summary>
	/// A negative index toggles all four parts of every slot, skipping any part that is null. A
	/// valid index toggles only that slot and expects all four of its controls to be bound.
	/// </summary>
	private void ShowShipUpgradeController(bool bShow, int controllerdex = -1)
	{
		if (controllerdex < 0)
		{
			for (int i = 0; i < 5; i++)
			{
				if (null != ShipUpgradeController[i].ResourceIcon)
				{
					ShipUpgradeController[i].ResourceIcon.gameObject.SetActive(bShow);
				}
				if (null != ShipUpgradeController[i].LabelNeed)
				{
					ShipUpgradeController[i].LabelNeed.gameObject.SetActive(bShow);
				}
				if (null != ShipUpgradeController[i].ButtonLack)
				{
					ShipUpgradeController[i].ButtonLack.gameObject.SetActive(bShow);
				}
				if (null != ShipUpgradeController[i].SpriteCheck)
				{
					ShipUpgradeController[i].SpriteCheck.gameObject.SetActive(bShow);
				}
			}
			return;
		}
		if (ShipUpgradeController[controllerdex] == null)
		{
			return;
		}
		ShipUpgradeController[controllerdex].ResourceIcon.gameObject.SetActive(bShow);
		ShipUpgradeController[controllerdex].LabelNeed.gameObject.SetActive(bShow);
		ShipUpgradeController[controllerdex].ButtonLack.gameObject.SetActive(bShow);
		ShipUpgradeController[controllerdex].SpriteCheck.gameObject.SetActive(bShow);
	}

	public bool CheckNeedUpgrade()
	{
		return true;
	}

	/// <summary>
	/// Recomputes costs for the level above the stored one, updates every slot and the gold and
	/// time labels, and sets upgradeEnable and upgradeImmEnable. When no table row exists for that
	/// level, the method returns after zeroing needResources and leaves the labels, slots and
	/// buttons as they were.
	/// </summary>
	public void CalcNeedResourceShipSkillUpgrade()
	{
		if (curShipInfo == null)
		{
			return;
		}
		PROTOCOL.COMMON.SHIP_UPGRADEINFO shipUpgradeInfo = curShipInfo.GetShipUpgradeInfo(skillKind);
		int currentLevel = 0;
		if (shipUpgradeInfo != null)
		{
			currentLevel = shipUpgradeInfo.UpgradeLevel;
		}
		for (int i = 0; i < 5; i++)
		{
			needResources[i] = 0L;
		}
		upgradeDataInfo = ShipUpgradeInfoExtensions.Get(skillKind, currentLevel + 1);
		if (upgradeDataInfo == null)
		{
			return;
		}
		needResources[0] = upgradeDataInfo.ReqFood;
		needResources[1] = upgradeDataInfo.ReqIron;
		needResources[2] = upgradeDataInfo.ReqOil;
		needResources[3] = upgradeDataInfo.ReqSilver;
		// Slot 4 takes the count from the required-item pair. Key is the item kind and Value is
		// the amount.
		needResources[4] = upgradeDataInfo.ReqItem.Value;
		long[] haveResources = new long[5];
		haveResources[0] = NrTSingleton<User>.Instance.Food;
		haveResources[1] = NrTSingleton<User>.Instance.Iron;
		haveResources[2] = NrTSingleton<User>.Instance.Oil;
		haveResources[3] = NrTSingleton<User>.Instance.Silver;
		// Both flags start true. The key-item check next replaces upgradeEnable, and any short
		// resource in the loop below can clear it. SetGoldButtonGray finally replaces
		// upgradeImmEnable from the gold comparison.
		upgradeEnable = true;
		upgradeImmEnable = true;
		// Only the out values are used here. Each call writes the buffed cost of one resource into
		// the matching buffedNeedResources slot, and the loop below makes its own have-versus-need
		// comparison.
		Check_Resource(DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_FOOD, out buffedNeedResources[0]);
		Check_Resource(DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_IRON, out buffedNeedResources[1]);
		Check_Resource(DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_OIL, out buffedNeedResources[2]);
		Check_Resource(DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_GOLD, out buffedNeedResources[3]);
		upgradeEnable = Check_KeyItem(upgradeDataInfo.ReqItem.Value, out buffedNeedResources[4]);
		// The key-item slot appears only when a buffed count is needed. It shows the owned and
		// needed counts, and either the shortage button or the check mark.
		if (buffedNeedResources[4] > 0)
		{
			Datas.ItemInfoData keyItem = Datas.ItemInfo.GetKeyItem(DEFINE.GameDefine.eKEYITEM_TYPE.LOW_LANDING_FEE);
			ShipUpgradeController[4].LabelNeed.text = PublicUIMethod.HaveNeedCompareString(NrTSingleton<Inventory>.Instance.GetItemNum(upgradeDataInfo.ReqItem.Key), buffedNeedResources[4]);
			ShipUpgradeController[4].resourceType = DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_KEY;
			if (ShipUpgradeController[4].ButtonLack != null && !upgradeEnable)
			{
				// When the key item is short, OnLack_KeyItem is added to the slot's click list and
				// the shortage button is shown in place of the check mark.
				EventDelegate.Add(ShipUpgradeController[4].ButtonLack.onClick, OnLack_KeyItem);
				ShipUpgradeController[4].ButtonLack.gameObject.SetActive(true);
				ShipUpgradeController[4].SpriteCheck.gameObject.SetActive(false);
			}
			else
			{
				ShipUpgradeController[4].ButtonLack.gameObject.SetActive(false);
				ShipUpgradeController[4].SpriteCheck.gameObject.SetActive(true);
			}
		}
		else
		{
			ShowShipUpgradeController(bShow: false, 4);
		}
		// Each resource slot with a positive buffed cost shows its amount. A slot whose cost is
		// more than the user holds shows the shortage button and clears upgradeEnable. A slot with
		// zero or negative cost is hidden.
		for (int j = 0; j < 4; j++)
		{
			if (buffedNeedResources[j] <= 0)
			{
				ShowShipUpgradeController(bShow: false, j);
				continue;
			}
			ShowShipUpgradeController(bShow: true, j);
			ShipUpgradeController[j].LabelNeed.text = PublicUIMethod.GetUnitizedString(buffedNeedResources[j]);
			// Slot j is tagged with resource type j + 1, so slot 0 gets 1. OnClickLack reads this
			// type to choose the purchase path.
			ShipUpgradeController[j].resourceType = (DEFINE.GameDefine.eRESOURCE_TYPE)(j + 1);
			long haveResource = haveResources[j];
			if (buffedNeedResources[j] > haveResource)
			{
				ShipUpgradeController[j].ButtonLack.gameObject.SetActive(true);
				ShipUpgradeController[j].SpriteCheck.gameObject.SetActive(false);
				upgradeEnable = false;
			}
			else
			{
				ShipUpgradeController[j].ButtonLack.gameObject.SetActive(false);
				ShipUpgradeController[j].SpriteCheck.gameObject.SetActive(true);
			}
		}
		// The duration is the table time after speed buff 1020. The gold price combines the buffed
		// resource costs, this buffed time, and the gold cost of the unbuffed required key item.
		long timeWithSpeedBuff = BuffCalculator.GetTimeWithSpeedBuff(NrTSingleton<User>.Instance.GetBuffStatManager(), 1020, upgradeDataInfo.SpendTime);
		long needGold = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(buffedNeedResources[0], buffedNeedResources[1], buffedNeedResources[2], buffedNeedResources[3], timeWithSpeedBuff);
		needGold += NrTSingleton<User>.Instance.CalcNeedKeyItemToGold(upgradeDataInfo.ReqItem.Key, upgradeDataInfo.ReqItem.Value);
		labelGold.text = needGold.ToString();
		SetUpgradeButtonGray(!upgradeEnable);
		// Graying the instant button also sets upgradeImmEnable, so the instant path is enabled
		// only when the gold price is no more than the user's gold.
		SetGoldButtonGray(needGold > NrTSingleton<User>.Instance.Gold);
		string speedBuffString = PublicUIMethod.GetSpeedBuffString(1020, default(BuffCondition));
		labelTime.text = PublicMethod.TimeToString(timeWithSpeedBuff) + speedBuffString;
	}

	/// <summary>
	/// Instant upgrade: refused with a gold warning unless upgradeImmEnable is set. A parent work
	/// of command type 10 shows the full-queue message. Otherwise an upgrade request with imm set
	/// is sent for the parent's selected ship at the target level, the parent is set to wait for
	/// completion, and the popup closes.
	/// </summary>
	private void OnClick_Imm(GameObject sender)
	{
		if (!upgradeImmEnable)
		{
			PublicUIMethod.WarningEnoughGold();
			return;
		}
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade", AudioManager.ePlayType.FORCE);
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.SHIP_UPGRADE);
		ShipUpgrade2Dlg shipUpgradeDlg = UIFormManager.Instance.GetUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg", "UI Root");
		if (shipUpgradeDlg.WorkInfo != null && shipUpgradeDlg.WorkInfo.COMMANDTYPE == 10)
		{
			MessageBoxDlg messageBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>();
			messageBox.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("ERROR_SHIPYARD_FULL_UPGRADE_QUEUE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), UpgradeMsgDelegate);
			return;
		}
		Ship searchShipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(shipUpgradeDlg.GetSelectShipID());
		if (searchShipInfo == null)
		{
			return;
		}
		long selectShipID = shipUpgradeDlg.GetSelectShipID();
		int selectShipKind = shipUpgradeDlg.GetSelectShipKind();
		NrTSingleton<Territory>.Instance.Send_GS_COMMAND_SHIP_UPGRADE_REQ_ShipUpgrade(selectShipID, skillKind, level, imm: true);
		shipUpgradeDlg.WaitImmUpgradeComplete = true;
		Close();
	}

	/// <summary>
	/// Normal upgrade: refused with a shortage alarm unless upgradeEnable is set, and it shows the
	/// same full-queue message as the instant path. It then checks the resources again at click
	/// time before it sends the request without the imm flag.
	/// </summary>
	public void ShipSkillUpgrade(GameObject sender)
	{
		if (!upgradeEnable)
		{
			UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>().Set(NTextManager.Instance.GetText("ERROR_SHIPUPGRADE_RESOURCE_SHORTAGE_SEVERAL"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE);
			return;
		}
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade", AudioManager.ePlayType.FORCE);
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.SHIP_UPGRADE);
		ShipUpgrade2Dlg shipUpgradeDlg = UIFormManager.Instance.GetUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg", "UI Root");
		if (shipUpgradeDlg.WorkInfo != null && shipUpgradeDlg.WorkInfo.COMMANDTYPE == 10)
		{
			MessageBoxDlg messageBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>();
			messageBox.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("ERROR_SHIPYARD_FULL_UPGRADE_QUEUE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), UpgradeMsgDelegate);
			return;
		}
		long needResource = 0L;
		// The || operator stops at the first resource that fails, so needResource ends up holding
		// the cost of that resource. The order of checks is food, oil, iron, then the fourth
		// resource.
		if (!Check_Resource(DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_FOOD, out needResource) || !Check_Resource(DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_OIL, out needResource) || !Check_Resource(DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_IRON, out needResource) || !Check_Resource(DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_GOLD, out needResource))
		{
			UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>().Set(NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE);
			return;
		}
		Ship searchShipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(shipUpgradeDlg.GetSelectShipID());
		if (searchShipInfo != null)
		{
			long selectShipID = shipUpgradeDlg.GetSelectShipID();
			int selectShipKind = shipUpgradeDlg.GetSelectShipKind();
			NrTSingleton<Territory>.Instance.Send_GS_COMMAND_SHIP_UPGRADE_REQ_ShipUpgrade(selectShipID, skillKind, level);
			shipUpgradeDlg.WaitImmUpgradeComplete = true;
			Close();
		}
	}

	/// <summary>
	/// Returns whether the user holds at least the buffed cost of one resource and outputs that
	/// cost. GetTotalInverse applies buff stat 2020 to the raw cost, and Mathf.CeilToInt rounds up,
	/// so 1234.2 becomes 1235. Any type outside the four cases leaves both counts at zero and
	/// returns true.
	/// </summary>
	private bool Check_Resource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, out long needResource)
	{
		needResource = 0L;
		long needCount = 0L;
		long haveCount = 0L;
		int skillID = 2020;
		switch (resourceType)
		{
		case DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_FOOD:
			needCount = Mathf.CeilToInt((float)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalInverse(skillID, needResources[0]));
			haveCount = NrTSingleton<User>.Instance.Food;
			break;
		case DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_IRON:
			needCount = Mathf.CeilToInt((float)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalInverse(skillID, needResources[1]));
			haveCount = NrTSingleton<User>.Instance.Iron;
			break;
		case DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_OIL:
			needCount = Mathf.CeilToInt((float)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalInverse(skillID, needResources[2]));
			haveCount = NrTSingleton<User>.Instance.Oil;
			break;
		case DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_GOLD:
			needCount = Mathf.CeilToInt((float)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalInverse(skillID, needResources[3]));
			// The GOLD resource type is compared against the user's Silver, matching index 3 in
			// CalcNeedResourceShipSkillUpgrade.
			haveCount = NrTSingleton<User>.Instance.Silver;
			break;
		}
		needResource = needCount;
		return haveCount >= needCount;
	}

	private void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	private void OnClick_Lack1()
	{
		OnClickLack(ShipUpgradeController[0], needResources[0]);
	}

	private void OnClick_Lack2()
	{
		OnClickLack(ShipUpgradeController[1], needResources[1]);
	}

	private void OnClick_Lack3()
	{
		OnClickLack(ShipUpgradeController[2], needResources[2]);
	}

	private void OnClick_Lack4()
	{
		OnClickLack(ShipUpgradeController[3], needResources[3]);
	}

	private void OnClick_Lack5()
	{
		OnClickLack(ShipUpgradeController[4], needResources[4]);
	}

	/// <summary>
	/// For a non-key slot, this opens the resource purchase dialog with all four buffed costs. For
	/// a key slot whose required item has type 14, it opens the key-item buy dialog for lCount with
	/// UpdateResource as the callback. Any other key item falls through to OnClick_Lack_OtherType.
	/// </summary>
	private void OnClickLack(ShipUpgradeController controller, long lCount)
	{
		if (controller.resourceType != DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_KEY)
		{
			PurchaseResourceDlg.OpenPurchaseResourceDlg(controller.resourceType, buffedNeedResources[0], buffedNeedResources[1], buffedNeedResources[2], buffedNeedResources[3]);
			return;
		}
		if (controller.resourceType == DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_KEY)
		{
			Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(upgradeDataInfo.ReqItem.Key);
			if (itemInfoData != null && itemInfoData.Type == 14)
			{
				KeyItemBuyPopupDlg.OpenBuyKeyItemDlg(itemInfoData.Kind, lCount, UpdateResource);
				return;
			}
		}
		OnClick_Lack_OtherType();
	}

	/// <summary>
	/// Routes the user to the building of kind 24 and then always closes this popup, even when that
	/// building is not found. The building may be locked, may have a ship-upgrade reward waiting,
	/// may be running work of command type 2 while upgrading, or may be idle. An idle building
	/// opens the forge dialog set to cannons.
	/// </summary>
	private void OnClick_Lack_OtherType()
	{
		TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByKind(24);
		if (null != buildingController)
		{
			if (buildingController.IsBuildingLock())
			{
				MessageBoxDlg messageBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>();
				if (messageBox != null)
				{
					messageBox.Set(NTextManager.Instance.GetText("UI_COMMON_FAIL"), NTextManager.Instance.GetText("ERROR_CANT_USE_IT_YET"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
					messageBox.Open();
				}
			}
			else if (NrTSingleton<Territory>.Instance.ContainsWorkRewardStandby(DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_UPGRADE))
			{
				GameCameraController.Instance.SetTargetPos(buildingController.transform.position + new Vector3(-2.5f, 0f, -2.5f), true, true);
				// The popup is set to skip its close tween before it is closed through the form
				// manager, so it does not animate over the camera move. The Close call at the end
				// of this method runs as well.
				UIFormManager.Instance.GetUIForm<ShipUpgradePopupDlg>().IsPlayTweenOpenClose = ePlayTween.SkipTween;
				UIFormManager.Instance.CloseUIForm<ShipUpgradePopupDlg>();
			}
			else if (buildingController.BuildingData.workInfo != null && buildingController.BuildingData.workInfo.COMMANDTYPE == 2 && buildingController.BuildingData.GetStatus() == TerritoryBuilding.Status.UPGRADING)
			{
				GameCameraController.Instance.SetTargetPos(buildingController.transform.position + new Vector3(-2.5f, 0f, -2.5f), true, true);
				buildingController.ShowDetailDlg(false);
			}
			else
			{
				// The building is made the current building controller before the forge dialog
				// opens. MainUpgradeDlg, if it is open, closes without its tween.
				TerritoryBuildingController.CurBuildingController = TerritoryController.Instance.GetBuildingController_ByKind(24);
				GameCameraController.Instance.SetTargetPos(buildingController.transform.position + new Vector3(-2.5f, 0f, -2.5f), true, true);
				MainForge2Dlg mainForge2Dlg = UIFormManager.Instance.OpenUIForm<MainForge2Dlg>();
				mainForge2Dlg.IsPlayTweenOpenClose = ePlayTween.SkipTween;
				mainForge2Dlg.Setting_ForItem(MainForge2Dlg.ForgeType.Cannon);
				if (null != UIFormManager.Instance.FindUIForm<MainUpgradeDlg>())
				{
					UIFormManager.Instance.GetUIForm<MainUpgradeDlg>().IsPlayTweenOpenClose = ePlayTween.SkipTween;
					UIFormManager.Instance.CloseUIForm<MainUpgradeDlg>("MainUpgradeDlg");
				}
			}
		}
		Close();
	}

	public void UpgradeMsgDelegate()
	{
	}

	/// <summary>
	/// Must be called before Open. It stores the identifiers and looks up the ship, and a ship that
	/// is not found leaves curShipInfo null, so both update methods do nothing.
	/// </summary>
	public void SetInfoData(long shipId, int kind, int group)
	{
		selectShipID = shipId;
		skillKind = kind;
		skillGroup = group;
		curShipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(shipId);
	}

	/// <summary>
	/// Returns whether the user holds the buffed key-item count and outputs that count. The owned
	/// count comes from the LOW_LANDING_FEE key item and is zero when that item is missing. The
	/// buffed double is cast to long, which truncates, so 2.7 becomes 2.
	/// </summary>
	private bool Check_KeyItem(int value, out long needResource)
	{
		needResource = 0L;
		long needCount = 0L;
		long haveCount = 0L;
		int skillID = 2020;
		Datas.ItemInfoData keyItem = NrTSingleton<Inventory>.Instance.GetKeyItem(DEFINE.GameDefine.eKEYITEM_TYPE.LOW_LANDING_FEE);
		if (keyItem != null)
		{
			haveCount = NrTSingleton<Inventory>.Instance.GetItemNum(keyItem.Kind);
		}
		needCount = (long)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalInverse(skillID, value);
		needResource = needCount;
		return haveCount >= needCount;
	}

	private void OnLack_KeyItem()
	{
	}

	private void UpdateResource()
	{
	}

	/// <summary>
	/// Gray disables the upgrade button and grays its sprite, the point icon and two labels. Not
	/// gray restores the label color captured in BindUIControls.
	/// </summary>
	private void SetUpgradeButtonGray(bool bGray)
	{
		GetControl<UIButton>(Components.Button_Upgrade).enabled = !bGray;
		GetControl<UISprite>(Components.Button_Upgrade).gray = bGray;
		GetControl<UISprite>(Components.Sprite_PointIcon).gray = bGray;
		GetControl<UILabel>(Components.Label_Upgrade).color = (bGray ? Color.gray : _generalColor);
		GetControl<UILabel>(Components.Label_TimeText).color = (bGray ? Color.gray : _generalColor);
	}

	/// <summary>
	/// Works like SetUpgradeButtonGray for the instant button and its gold label, with the gold
	/// label restored to its own captured color. It also sets upgradeImmEnable, which OnClick_Imm
	/// checks.
	/// </summary>
	private void SetGoldButtonGray(bool bGray)
	{
		GetControl<UIButton>(Components.Button_Imm).enabled = !bGray;
		GetControl<UISprite>(Components.Button_Imm).gray = bGray;
		GetControl<UISprite>(Components.Sprite_GoldIcon).gray = bGray;
		GetControl<UILabel>(Components.Label_Complete_Now).color = (bGray ? Color.gray : _generalColor);
		GetControl<UILabel>(Components.Label_Gold).color = (bGray ? Color.gray : _goldColor);
		upgradeImmEnable = !bGray;
	}
}
