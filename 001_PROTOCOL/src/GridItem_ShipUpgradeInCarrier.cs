/*
 * Drives one row of a scrolling grid that shows up to four ship upgrade slots for the ship
 * selected in the "ShipUpgrade2Dlg" dialog. SetGridData stores the row data, and Refresh_GridItem
 * draws each slot's icon, lock, level count or master label. Clicking a slot goes through
 * SetItemIndex and then Update_ExtensionWindow, which opens, closes or refills either the master
 * panel or the normal panel. The normal panel builds the buff text and then calls
 * UpdateResourceInfo, which lays out resource costs, time and gold. The two upgrade buttons check
 * the dialog's work queue and the user's gold or resources before sending a request through
 * Territory, and resource or forge change events re-run the cost layout. BindControls must run
 * before any of this, because every per-slot array is filled there.
 */
using UnityEngine;
using ValtaNix;
using Datas;
using DEFINE;
using System.Text;
using Vector3 = UnityEngine.Vector3;

public class GridItem_ShipUpgradeInCarrier : InfinityGridItem
{
	/// <summary>
	/// Order matters here: Info0..Info3 and Sprite_SelectFrame21..24 are reached by adding a slot
	/// index to their first member, so each group of four must stay consecutive and in slot order.
	/// </summary>
	public enum Components
	{
		Button_UpgradeItem_0,
		Button_UpgradeItem_1,
		Button_UpgradeItem_2,
		Button_UpgradeItem_3,

		Sprite_ItemImage_0,
		Sprite_ItemImage_1,
		Sprite_ItemImage_2,
		Sprite_ItemImage_3,

		Sprite_Grade0,
		Sprite_Grade1,
		Sprite_Grade2,
		Sprite_Grade3,

		Sprite_Round0,
		Sprite_Round1,
		Sprite_Round2,
		Sprite_Round3,

		Label_UpNum0,
		Label_UpNum1,
		Label_UpNum2,
		Label_UpNum3,

		Label_Master0,
		Label_Master1,
		Label_Master2,
		Label_Master3,

		Button_Imm,
		Button_Upgrade,

		Label_GoldNum,
		Label_UpgradeTime,
		Sprite_Gold,
		Sprite_Clock,

		Label_UpgradeName2,
		Label_UsedPoint,
		Label_NewExplanation2,

		Resource1,
		Resource2,
		Resource3,
		Resource4,
		Resource5,

		Sprite_SelectFrame0,
		Sprite_SelectFrame1,
		Sprite_SelectFrame2,
		Sprite_SelectFrame3,

		Sprite_Lock_0,
		Sprite_Lock_1,
		Sprite_Lock_2,
		Sprite_Lock_3,

		Info0,
		Info1,
		Info2,
		Info3,

		Button_Lack1,
		Button_Lack2,
		Button_Lack3,
		Button_Lack4,
		Button_Lack5,

		Label_Master5,
		Label_FinalInfo,
		Label_UpgradeName_Final,

		// 특성 강화 완료시
		Sprite_SelectFrame21,
		Sprite_SelectFrame22,
		Sprite_SelectFrame23,
		Sprite_SelectFrame24,
	}

	/// <summary>
	/// Selected slot, 0 to 3, used to index _info.shipUpgradeData and the per-slot arrays; it
	/// starts at 0 before any click.
	/// </summary>
	private int _itemIndex;
	/// <summary>
	/// Set by SetItemIndex: true when the click chose a different slot than last time.
	/// Update_ExtensionWindow reads it to choose between opening the panel and toggling it.
	/// </summary>
	private bool _isNewItem;
	private UISlider _slider;
	private UILabel _labelRemainTime;
	private UILabel _labelUpgradeName;
	/// <summary>
	/// Start and complete times read by Update_TimeProgress; a null value makes that method do
	/// nothing.
	/// </summary>
	private PROTOCOL.COMMON.WORK_INFO _workInfo;

	public PROTOCOL.COMMON.WORK_INFO WorkInfo { get { return _workInfo; } set { _workInfo = value; } }

	private UIButton[] _btnUpgrade = new UIButton[4];
	private UILabel _lblUsedPoint;
	private UILabel _lblNewExplanation;
	private UISprite[] _sprIcon = new UISprite[4];
	private UISprite[] _sprRound = new UISprite[4];
	private UILabel[] _lblUpNum = new UILabel[4];
	private UILabel[] _lblMaster = new UILabel[4];

	private UILabel _lblGoldNum;
	/// <summary>
	/// Gold cost of the immediate upgrade, computed in UpdateResourceInfo and compared against the
	/// user's gold in OnClick_ImmUpgrade.
	/// </summary>
	private long _immNeedGold;

	/// <summary>
	/// Row data; shipUpgradeData is indexed 0 to 3, and a null entry is drawn as a locked slot.
	/// </summary>
	GridItem_ShipUpgradeInfo2 _info;
	public GridItem_ShipUpgradeInfo2 Info { get { return _info; } }

	/// <summary>
	/// Five cost slots filled from the front by UpdateResourceInfo. At most four resource types are
	/// checked, so at least the last slot is always hidden.
	/// </summary>
	private GameObject[] _goNeedResource = new GameObject[5];
	private UISprite[] _sprSelectFrame = new UISprite[4];
	private UISprite[] _sprLock = new UISprite[4];

	/// <summary>
	/// Holds the gold label's color as bound, so the label can go back to it after being turned
	/// red.
	/// </summary>
	private Color _colorGold = Color.white;

	/// <summary>
	/// Registers the resource and forge change handlers on the User and Inventory singletons so the
	/// cost panel is recomputed. OnDisable removes the same two handlers, and the pair must stay
	/// matched.
	/// </summary>
	public void OnEanble()
	{
		NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
		NrTSingleton<Inventory>.Instance.onChangeForge.Add(OnChangeForge);
	}

	public void OnDisable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
		NrTSingleton<Inventory>.Instance.onChangeForge.Remove(OnChangeForge);
	}

	/// <summary>
	/// Fills each per-slot array from its four (or five) enum members so that index i of every
	/// array refers to slot i.
	/// </summary>
	public override void BindControls()
	{
		base.BindControls();

		this.BindControl<Components>();
		_btnUpgrade[0] = this.GetControl<UIButton>(Components.Button_UpgradeItem_0);
		_btnUpgrade[1] = this.GetControl<UIButton>(Components.Button_UpgradeItem_1);
		_btnUpgrade[2] = this.GetControl<UIButton>(Components.Button_UpgradeItem_2);
		_btnUpgrade[3] = this.GetControl<UIButton>(Components.Button_UpgradeItem_3);
		_sprIcon[0] = this.GetControl<UISprite>(Components.Sprite_ItemImage_0);
		_sprIcon[1] = this.GetControl<UISprite>(Components.Sprite_ItemImage_1);
		_sprIcon[2] = this.GetControl<UISprite>(Components.Sprite_ItemImage_2);
		_sprIcon[3] = this.GetControl<UISprite>(Components.Sprite_ItemImage_3);
		_sprRound[0] = this.GetControl<UISprite>(Components.Sprite_Round0);
		_sprRound[1] = this.GetControl<UISprite>(Components.Sprite_Round1);
		_sprRound[2] = this.GetControl<UISprite>(Components.Sprite_Round2);
		_sprRound[3] = this.GetControl<UISprite>(Components.Sprite_Round3);
		_lblUpNum[0] = this.GetControl<UILabel>(Components.Label_UpNum0);
		_lblUpNum[1] = this.GetControl<UILabel>(Components.Label_UpNum1);
		_lblUpNum[2] = this.GetControl<UILabel>(Components.Label_UpNum2);
		_lblUpNum[3] = this.GetControl<UILabel>(Components.Label_UpNum3);
		_lblMaster[0] = this.GetControl<UILabel>(Components.Label_Master0);
		_lblMaster[1] = this.GetControl<UILabel>(Components.Label_Master1);
		_lblMaster[2] = this.GetControl<UILabel>(Components.Label_Master2);
		_lblMaster[3] = this.GetControl<UILabel>(Components.Label_Master3);

		_goNeedResource[0] = GetGameObject(Components.Resource1);
		_goNeedResource[1] = GetGameObject(Components.Resource2);
		_goNeedResource[2] = GetGameObject(Components.Resource3);
		_goNeedResource[3] = GetGameObject(Components.Resource4);
		_goNeedResource[4] = GetGameObject(Components.Resource5);

		_sprSelectFrame[0] = this.GetControl<UISprite>(Components.Sprite_SelectFrame0);
		_sprSelectFrame[1] = this.GetControl<UISprite>(Components.Sprite_SelectFrame1);
		_sprSelectFrame[2] = this.GetControl<UISprite>(Components.Sprite_SelectFrame2);
		_sprSelectFrame[3] = this.GetControl<UISprite>(Components.Sprite_SelectFrame3);

		_labelUpgradeName = this.GetControl<UILabel>(Components.Label_UpgradeName2);
		_sprLock[0] = this.GetControl<UISprite>(Components.Sprite_Lock_0);
		_sprLock[1] = this.GetControl<UISprite>(Components.Sprite_Lock_1);
		_sprLock[2] = this.GetControl<UISprite>(Components.Sprite_Lock_2);
		_sprLock[3] = this.GetControl<UISprite>(Components.Sprite_Lock_3);

		_lblNewExplanation = this.GetControl<UILabel>(Components.Label_NewExplanation2);
		_lblUsedPoint = this.GetControl<UILabel>(Components.Label_UsedPoint);
		_lblGoldNum = this.GetControl<UILabel>(Components.Label_GoldNum);

		// Captures the label's color before UpdateResourceInfo can recolor it.
		if (null != _lblGoldNum)
		{
			_colorGold = _lblGoldNum.color;
		}
	}

	protected override void BindEvents()
	{
		base.BindEvents();

		this.BindEvent<UIButton>(Components.Button_UpgradeItem_0, OnClick_UpgradeItem_0);
		this.BindEvent<UIButton>(Components.Button_UpgradeItem_1, OnClick_UpgradeItem_1);
		this.BindEvent<UIButton>(Components.Button_UpgradeItem_2, OnClick_UpgradeItem_2);
		this.BindEvent<UIButton>(Components.Button_UpgradeItem_3, OnClick_UpgradeItem_3);
		this.BindEvent<UIButton>(Components.Button_Imm, OnClick_ImmUpgrade);
		this.BindEvent<UIButton>(Components.Button_Upgrade, OnClick_Upgrade);
	}

	/// <summary>
	/// obj[1] is expected to be a GridItem_ShipUpgradeInfo2. With "as", any other type gives null,
	/// and Refresh_GridItem then returns without drawing.
	/// </summary>
	public override void SetGridData( object[] obj )
	{
		base.SetGridData( obj );
		_info = obj[1] as GridItem_ShipUpgradeInfo2;
		Refresh_GridItem( );
	}

	public GridItem_ShipUpgradeInfo2 GetInfo()
	{
		return _info;
	}

	public GameObject GetUpgradeItem()
	{
		return GetGameObject(Components.Button_UpgradeItem_0);
	}

	public GameObject GetUpgradeButton()
	{
		return GetGameObject(Components.Button_Upgrade);
	}

	public void Select()
	{
		if (null != _workInfo)
		{
		}
	}

	/// <summary>
	/// Runs the countdown every frame, but only while the slider exists and is active in the
	/// hierarchy.
	/// </summary>
	void Update()
	{
		if (null != _slider && _slider.gameObject.activeInHierarchy)
		{
			Update_TimeProgress();
		}
	}

	/// <summary>
	/// Fills the slider with the elapsed share of the work. Example: start 1000, complete 1600, so
	/// total is 600; with left = 150 the value is 1 - 150/600 = 0.75.
	/// </summary>
	void Update_TimeProgress()
	{
		if (_workInfo == null)
		{
			return;
		}

		long total = _workInfo.COMPLETETIME - _workInfo.STARTTIME;
		long left = PublicMethod.leftUTCDueDay(_workInfo.COMPLETETIME);
		// Once time is up, the slider is hidden, which also stops Update from calling this method
		// again.
		if (left <= 0)
		{
			_slider.gameObject.SetActive(false);
			return;
		}
		_labelRemainTime.text = PublicMethod.TimeToString(left);
		_slider.value = 1.0f - (float)left / total;
	}

	/// <summary>
	/// Clicking the same slot twice in a row leaves _isNewItem false, which Update_ExtensionWindow
	/// treats as a toggle.
	/// </summary>
	void SetItemIndex(int pIndex)
	{
		if (_itemIndex != pIndex)
			_isNewItem = true;
		else
			_isNewItem = false;

		_itemIndex = pIndex;

		if (null != _info.shipUpgradeData[_itemIndex])
		{
			_lblUsedPoint.text = _info.shipUpgradeData[_itemIndex].SpendEnchantPoint.ToString();
		}

		// Scrolls the dialog's grid to this row's line number.
		ShipUpgradeInCarrierDlg dlg = UIFormManager.Instance.GetUIForm<ShipUpgradeInCarrierDlg>("ShipUpgrade2Dlg", "UI Root");
		dlg.MoveGrid(_info.linenumber);
	}

	/// <summary>
	/// Steps run in this order: ignore clicks while an earlier immediate request is pending, refuse
	/// while the dialog already has work queued, refuse if gold is short, then send and mark the
	/// request pending.
	/// </summary>
	void OnClick_ImmUpgrade()
	{
		ShipUpgradeInCarrierDlg dlg = UIFormManager.Instance.GetUIForm<ShipUpgradeInCarrierDlg>("ShipUpgrade2Dlg", "UI Root");
		if (null != dlg && true == dlg.WaitImmUpgradeComplete) //중복 클릭 중일 경우 메세지를 띄우지 않는다.
			return;

		if (null != dlg.WorkInfo)
		{
			MessageBoxDlg dlgMsgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			dlgMsgBox.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING")
				   , NTextManager.Instance.GetText("ERROR_SHIPYARD_FULL_UPGRADE_QUEUE")
				   , NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK")
				   , UpgradeMsgDelegate
				   , null
				   , null);
			return;
		}

		if (NrTSingleton<User>.Instance.Gold < _immNeedGold)
		{
			PublicUIMethod.WarningEnoughGold();
			return;
		}
		// The final true is what sets this request apart from OnClick_Upgrade, which sends the
		// same kind and level with false.
		NrTSingleton<Territory>.Instance.Send_GS_COMMAND_SHIP_UPGRADE_REQ_ShipUpgrade
			(dlg._SelectShipID, _info.shipUpgradeData[_itemIndex].Kind, _info.shipUpgradeData[_itemIndex].Level, true);
		if (null != dlg)
		{
			// Set only after sending, so repeated clicks before the dialog clears the flag return
			// at the first check.
			dlg.WaitImmUpgradeComplete = true;
		}
	}

	/// <summary>
	/// Checks the work queue first, then Food, Oil, Iron and Silver. The || chain stops at the
	/// first resource that is short and shows one generic alert without naming which resource it
	/// was.
	/// </summary>
	void OnClick_Upgrade()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade", AudioManager.ePlayType.FORCE, 0f, 0f, 1);
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.SHIP_UPGRADE);

		ShipUpgradeInCarrierDlg dlg = UIFormManager.Instance.GetUIForm<ShipUpgradeInCarrierDlg>("ShipUpgrade2Dlg", "UI Root");

		if (null != dlg.WorkInfo)
		{
			MessageBoxDlg dlgMsgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			dlgMsgBox.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING")
				   , NTextManager.Instance.GetText("ERROR_SHIPYARD_FULL_UPGRADE_QUEUE")
				   , NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK")
				   , UpgradeMsgDelegate
				   , null
				   , null);
			return;
		}

		// The out amounts are not used here; only each pass or fail result matters.
		long needFood = 0L, needIron = 0L, needOil = 0L, needSilver = 0L;
		if (!Check_Resource(DEFINE.GameDefine.eRESOURCE_TYPE.Food, out needFood) ||
			!Check_Resource(DEFINE.GameDefine.eRESOURCE_TYPE.Oil, out needOil) ||
			!Check_Resource(DEFINE.GameDefine.eRESOURCE_TYPE.Iron, out needIron) ||
			!Check_Resource(DEFINE.GameDefine.eRESOURCE_TYPE.Silver, out needSilver))
		{
			PopUpAlarmDlg dlgAlram = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			dlgAlram.Set(NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"), "Round_Alarm",
				UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			return;
		}

		// The request is sent only if the selected ship is found in the user's ship list.
		Ship kData = NrTSingleton<User>.Instance.GetShipInfoAll(dlg._SelectShipID);
		if (null == kData)
		{
			return;
		}

		NrTSingleton<Territory>.Instance.Send_GS_COMMAND_SHIP_UPGRADE_REQ_ShipUpgrade
			(dlg._SelectShipID, _info.shipUpgradeData[_itemIndex].Kind, _info.shipUpgradeData[_itemIndex].Level, false);
	}

	/// <summary>
	/// Passed as the confirm callback of the queue-full message box; it does nothing.
	/// </summary>
	public void UpgradeMsgDelegate()
	{
	}

	/// <summary>
	/// Only slot 0 also clears the ship upgrade tutorial step. An empty slot ignores the click.
	/// SetItemIndex must run before Update_ExtensionWindow, because the panel logic reads
	/// _itemIndex and _isNewItem.
	/// </summary>
	void OnClick_UpgradeItem_0()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1);
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.SHIP_UPGRADE);
		int i = 0;
		if (null == _info.shipUpgradeData[i])
		{
			return;
		}
		ShipUpgradeInCarrierDlg dlg = UIFormManager.Instance.GetUIForm<ShipUpgradeInCarrierDlg>("ShipUpgrade2Dlg", "UI Root");
		// Gives the dialog the slot's model rotation and parts to show.
		dlg.Select_UpgradeButton(_info.shipUpgradeData[i].ClientModelRotation, _info.shipUpgradeData[i].ClientModelParts);
		SetItemIndex(i);
		Update_ExtensionWindow();
	}

	/// <summary>
	/// Same steps as slot 0, without the tutorial clear.
	/// </summary>
	void OnClick_UpgradeItem_1()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1);
		int i = 1;
		if (null == _info.shipUpgradeData[i])
		{
			return;
		}
		ShipUpgradeInCarrierDlg dlg = UIFormManager.Instance.GetUIForm<ShipUpgradeInCarrierDlg>("ShipUpgrade2Dlg", "UI Root");
		dlg.Select_UpgradeButton(_info.shipUpgradeData[i].ClientModelRotation, _info.shipUpgradeData[i].ClientModelParts);
		SetItemIndex(i);
		Update_ExtensionWindow();
	}

	/// <summary>
	/// Same steps as slot 1, for slot 2.
	/// </summary>
	void OnClick_UpgradeItem_2()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1);
		int i = 2;
		if (null == _info.shipUpgradeData[i])
		{
			return;
		}
		ShipUpgradeInCarrierDlg dlg = UIFormManager.Instance.GetUIForm<ShipUpgradeInCarrierDlg>("ShipUpgrade2Dlg", "UI Root");
		dlg.Select_UpgradeButton(_info.shipUpgradeData[i].ClientModelRotation, _info.shipUpgradeData[i].ClientModelParts);
		SetItemIndex(i);
		Update_ExtensionWindow();
	}

	/// <summary>
	/// Same steps as slot 1, for slot 3.
	/// </summary>
	void OnClick_UpgradeItem_3()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1);
		int i = 3;
		if (null == _info.shipUpgradeData[i])
		{
			return;
		}
		ShipUpgradeInCarrierDlg dlg = UIFormManager.Instance.GetUIForm<ShipUpgradeInCarrierDlg>("ShipUpgrade2Dlg", "UI Root");
		dlg.Select_UpgradeButton(_info.shipUpgradeData[i].ClientModelRotation, _info.shipUpgradeData[i].ClientModelParts);
		SetItemIndex(i);
		Update_ExtensionWindow();
	}

	public override void Refresh()
	{
		base.Refresh();
	}

	/// <summary>
	/// There are three cases. A newly chosen slot opens the master panel (variant 1) or the normal
	/// panel (variant 0) and shows its frame. Re-clicking while the panel is open closes both
	/// variants, hides the frame, cancels the dialog's selection and scrolls the grid back to 0.
	/// Re-clicking while the panel is closed opens it again, the same way as the first case.
	/// </summary>
	void Update_ExtensionWindow()
	{
		ShipUpgradeInCarrierDlg dlg = UIFormManager.Instance.GetUIForm<ShipUpgradeInCarrierDlg>("ShipUpgrade2Dlg", "UI Root");
		if (_isNewItem)
		{
			if (IsMasterUpgradeItem(_itemIndex))
			{
				SetExtensionWindow(true, 1);
				Update_ExtensionWindow_MasterItem();
			}
			else
			{
				SetExtensionWindow(true, 0);
				Update_ExtensionWindowData();
			}
			_sprSelectFrame[_itemIndex].gameObject.SetActive(true);
		}
		else if (ExtensionWindow.gameObject.activeSelf)
		{
			SetExtensionWindow(false, 0);
			SetExtensionWindow(false, 1);
			_sprSelectFrame[_itemIndex].gameObject.SetActive(false);
			dlg.CancelUpgradeButton();
			dlg.MoveGrid(0);
		}
		else
		{
			if (IsMasterUpgradeItem(_itemIndex))
			{
				SetExtensionWindow(true, 1);
				Update_ExtensionWindow_MasterItem();
			}
			else
			{
				SetExtensionWindow(true, 0);
				Update_ExtensionWindowData();
			}
			_sprSelectFrame[_itemIndex].gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Clears the four completion highlights, then lights only the current one. The text is the
	/// description followed by each buff's quantity at the entry's Level.
	/// </summary>
	void Update_ExtensionWindow_MasterItem()
	{
		for (int i = 0; i < 4; i++)
		{
			Set_SelectSprite_Ext1(i, false);
		}

		SetText(Components.Label_UpgradeName_Final, NTextManager.Instance.GetText(_info.shipUpgradeData[_itemIndex].Name));
		SetText(Components.Label_Master5, NTextManager.Instance.GetText("UI_SHIPUPGRADE_MASTER"));
		Set_SelectSprite_Ext1(_itemIndex, true);

		ShipUpgradeInCarrierDlg dlg = UIFormManager.Instance.GetUIForm<ShipUpgradeInCarrierDlg>("ShipUpgrade2Dlg", "UI Root");
		dlg.SetUpgradeName(NTextManager.Instance.GetText(_info.shipUpgradeData[_itemIndex].Name));

		Ship kData = NrTSingleton<User>.Instance.GetShipInfoAll(dlg._SelectShipID);
		if (null == kData)
		{
			return;
		}

		ShipInfoData infoData = Datas.ShipInfo.Find(kData.ShipKind);
		if (null == infoData)
		{
			return;
		}

		PROTOCOL.COMMON.SHIP_UPGRADEINFO myInfo = kData.GetShipUpgradeInfo_FromKindGroup(_info.shipUpgradeData[_itemIndex].Group);
		int myLevel = 0;
		if (null != myInfo) myLevel = myInfo.UpgradeLevel;
		int currentTier = kData.GetTier() - 1;

		ShipUpgradeInfoData infoUpgrade = ShipUpgradeInfoExtensions.Get(_info.shipUpgradeData[_itemIndex].Kind, _info.shipUpgradeData[_itemIndex].Level);
		if (null == infoUpgrade)
		{
			return;
		}
		string strDataFormat = string.Empty;
		bool bIsPercentage = false;
		StringBuilder sbResult = new StringBuilder();
		sbResult.Append(string.Format("{0}", NTextManager.Instance.GetText(infoUpgrade.Desc)));
		// At Level 1 or below, the loop is skipped and a single 0 is written. bIsPercentage is
		// still false in that branch, so the plain format without "+" is always the one used.
		if (_info.shipUpgradeData[_itemIndex].Level > 1)
		{
			for (int i = 0; i < infoUpgrade.BuffUidLength; ++i)
			{
				int nBuffUId = infoUpgrade.GetBuffUid(i);
				BuffInfoData kBuffInfo = BuffInfo.Find(nBuffUId);
				if (null == kBuffInfo)
				{
					continue;
				}
				double result = kBuffInfo.MakeQuantity(_info.shipUpgradeData[_itemIndex].Level);
				if (kBuffInfo.IsPercentage())
				{
					strDataFormat = NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT_PERCENT");
					// Percentage buffs are divided by 100 before formatting; for example, a
					// quantity of 1500 is shown as 15.
					result = result / 100.0f;
					bIsPercentage = true;
				}
				else
				{
					strDataFormat = string.Format("+{0}", NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT"));
				}
				sbResult.Append(" ");
				sbResult.AppendFormat(strDataFormat, result);
			}
		}
		else
		{
			if (bIsPercentage)
			{
				strDataFormat = NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT_PERCENT");
			}
			else
			{
				strDataFormat = string.Format("{0}", NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT"));
			}
			sbResult.Append(" ");
			sbResult.AppendFormat(strDataFormat, 0);
		}

		SetText(Components.Label_FinalInfo, sbResult.ToString());
	}

	/// <summary>
	/// Builds the "now" and "next" text for a slot that is below the maximum level, sets which
	/// buttons are visible, and then refreshes the costs.
	/// </summary>
	void Update_ExtensionWindowData()
	{
		_labelUpgradeName.text = NTextManager.Instance.GetText(_info.shipUpgradeData[_itemIndex].Name);

		ShipUpgradeInCarrierDlg dlg = UIFormManager.Instance.GetUIForm<ShipUpgradeInCarrierDlg>("ShipUpgrade2Dlg", "UI Root");
		dlg.SetUpgradeName(NTextManager.Instance.GetText(_info.shipUpgradeData[_itemIndex].Name));

		Ship kData = NrTSingleton<User>.Instance.GetShipInfoAll(dlg._SelectShipID);
		if (null == kData)
		{
			return;
		}

		ShipInfoData infoData = Datas.ShipInfo.Find(kData.ShipKind);
		if (null == infoData)
		{
			return;
		}

		PROTOCOL.COMMON.SHIP_UPGRADEINFO myInfo = kData.GetShipUpgradeInfo_FromKindGroup(_info.shipUpgradeData[_itemIndex].Group);
		int myLevel = 0;
		int maxLevelKind = 0;
		if (null != myInfo) myLevel = myInfo.UpgradeLevel;
		maxLevelKind = infoData.UpgradeMaxLv;
		int currentTier = kData.GetTier() - 1;

		string strNow = NTextManager.Instance.GetText("UI_SHIP_UPGRADE_LEVEL_NOW");
		string strNext = NTextManager.Instance.GetText("UI_COMMON_NEXT_LEVEL");

		_lblNewExplanation.gameObject.SetActive(true);
		StringBuilder sbResult = new StringBuilder();

		//현재
		int nFlag = 0;
		// The "now" part reads the record one level below the entry. Example: an entry Level of 3
		// gives nFlag 2, so the level-2 record and MakeQuantity(2) are used. An entry Level of 1
		// gives nFlag 1, but its value is written as 0 below.
		if (_info.shipUpgradeData[_itemIndex].Level > 1)
		{
			nFlag = _info.shipUpgradeData[_itemIndex].Level - 1;
		}
		else
		{
			nFlag = 1;
		}
		ShipUpgradeInfoData infoUpgrade = ShipUpgradeInfoExtensions.Get(_info.shipUpgradeData[_itemIndex].Kind, nFlag);
		if (null == infoUpgrade)
		{
			return;
		}
		string strdata = NTextManager.Instance.GetText(infoUpgrade.Desc);
		sbResult.Append(string.Format("[b]{0}[/b]", strdata));
		sbResult.Append(string.Format("    {0} ", strNow));
		string strDataFormat = string.Empty;
		bool bIsPercentage = false;
		if (_info.shipUpgradeData[_itemIndex].Level > 1)
		{
			for (int i = 0; i < infoUpgrade.BuffUidLength; ++i)
			{
				int nBuffUId = infoUpgrade.GetBuffUid(i);
				BuffInfoData kBuffInfo = BuffInfo.Find(nBuffUId);
				if (null == kBuffInfo)
				{
					continue;
				}
				double result = kBuffInfo.MakeQuantity(nFlag);
				if (kBuffInfo.IsPercentage())
				{
					strDataFormat = NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT_PERCENT");
					result = result / 100.0f;
					bIsPercentage = true;
				}
				else
				{
					strDataFormat = string.Format("+{0}", NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT"));
				}
				sbResult.Append(" ");
				sbResult.AppendFormat(strDataFormat, result);
			}
		}
		else
		{
			if (bIsPercentage)
			{
				strDataFormat = NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT_PERCENT");
			}
			else
			{
				strDataFormat = string.Format("{0}", NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT"));
			}
			sbResult.Append(" ");
			sbResult.AppendFormat(strDataFormat, 0);
		}
		// Reset so the "next" section picks its zero format on its own.
		bIsPercentage = false;

		//다음
		sbResult.AppendFormat("  {0}", strNext);

		Ship kDataNext = NrTSingleton<User>.Instance.GetShipInfoAll(dlg._SelectShipID);
		if (null == kDataNext)
		{
			return;
		}

		ShipUpgradeInfoData infoUpgradeNext = _info.shipUpgradeData[_itemIndex];

		// Next-level values are shown only while the ship's level in this group is below the
		// ship's UpgradeMaxLv; otherwise a single 0 is written.
		if (myLevel < maxLevelKind && null != infoUpgradeNext)
		{
			for (int i = 0; i < infoUpgradeNext.BuffUidLength; ++i)
			{
				int nBuffUId = infoUpgrade.GetBuffUid(i);
				BuffInfoData kBuffInfo = BuffInfo.Find(nBuffUId);
				if (null == kBuffInfo)
				{
					continue;
				}
				// The "next" values use the buff quantity at the entry's own Level.
				double result = kBuffInfo.MakeQuantity(infoUpgradeNext.Level);
				if (kBuffInfo.IsPercentage())
				{
					strDataFormat = NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT_PERCENT");
					result = result / 100.0f;
					bIsPercentage = true;
				}
				else
				{
					strDataFormat = string.Format("+{0}", NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT"));
				}
				sbResult.Append(" ");
				sbResult.AppendFormat(strDataFormat, result);
			}
		}
		else
		{
			if (bIsPercentage)
			{
				strDataFormat = NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT_PERCENT");
			}
			else
			{
				strDataFormat = string.Format("{0}", NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT"));
			}
			sbResult.Append(" ");
			sbResult.AppendFormat(strDataFormat, 0);
		}

		_lblNewExplanation.text = sbResult.ToString();

		// Both upgrade buttons are hidden once the group reaches the maximum level.
		this.GetControl<UIButton>(Components.Button_Imm).gameObject.SetActive(myLevel < maxLevelKind);
		this.GetControl<UIButton>(Components.Button_Upgrade).gameObject.SetActive(myLevel < maxLevelKind);

		UpdateResourceInfo();
	}

	/// <summary>
	/// Resources are checked in the order Food, Iron, Oil, Silver, and only non-zero costs take a
	/// slot. Example: Food 0, Iron 500, Oil 300, Silver 0 puts Iron in slot 0 and Oil in slot 1,
	/// and hides slots 2 to 4.
	/// </summary>
	void UpdateResourceInfo()
	{
		bool bResource = false;
		long needFood = 0L, needIron = 0L, needOil = 0L, needSilver = 0L;

		int nNeedResourceCount = 0;
		bResource = Check_Resource(DEFINE.GameDefine.eRESOURCE_TYPE.Food, out needFood);
		if (needFood > 0)
		{
			UIButton goClick = Update_NeedResourceData(nNeedResourceCount++, "icon_resource_bread", PublicUIMethod.ThousandSeparateString(needFood), bResource);
			if (null != goClick && !bResource)
			{
				// NGUI's EventDelegate.Set replaces the button's handlers, so repeated refreshes
				// do not stack clicks. The buy handler is attached only when the resource is
				// short.
				EventDelegate.Set(goClick.onClick, OnLack_Food);
			}
		}
		bResource = Check_Resource(DEFINE.GameDefine.eRESOURCE_TYPE.Iron, out needIron);
		if (needIron > 0)
		{
			UIButton goClick = Update_NeedResourceData(nNeedResourceCount++, "icon_resource_iron", PublicUIMethod.ThousandSeparateString(needIron), bResource);
			if (null != goClick && !bResource)
			{
				EventDelegate.Set(goClick.onClick, OnLack_Iron);
			}
		}
		bResource = Check_Resource(DEFINE.GameDefine.eRESOURCE_TYPE.Oil, out needOil);
		if (needOil > 0)
		{
			UIButton goClick = Update_NeedResourceData(nNeedResourceCount++, "icon_resource_wood", PublicUIMethod.ThousandSeparateString(needOil), bResource);
			if (null != goClick && !bResource)
			{
				EventDelegate.Set(goClick.onClick, OnLack_Oil);
			}
		}
		bResource = Check_Resource(DEFINE.GameDefine.eRESOURCE_TYPE.Silver, out needSilver);
		if (needSilver > 0)
		{
			UIButton goClick = Update_NeedResourceData(nNeedResourceCount++, "icon_resource_silver", PublicUIMethod.ThousandSeparateString(needSilver), bResource);
			if (null != goClick && !bResource)
			{
				EventDelegate.Set(goClick.onClick, OnLack_Silver);
			}
		}

		for (int i = nNeedResourceCount; i < 5; i++)
		{
			_goNeedResource[i].SetActive(false);
		}

		// Leaves the selection frame on the current slot only, clearing any frame left from an
		// earlier slot.
		for (int i = 0; i < 4; i++)
		{
			_sprSelectFrame[i].gameObject.SetActive(i == _itemIndex);
		}

		int nEndUpID = 1020;
		// The time shown is the slot's SpendEnchantPoint adjusted by the user's speed buff for id
		// 1020. That same time feeds the gold cost below.
		long timeValue = BuffCalculator.GetTimeWithSpeedBuff(NrTSingleton<User>.Instance.GetBuffStatManager(), nEndUpID, _info.shipUpgradeData[_itemIndex].SpendEnchantPoint);
		this.GetControl<UILabel>(Components.Label_UpgradeTime).text = PublicMethod.TimeToString(timeValue);

		_immNeedGold = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(needFood, needIron, needOil, needSilver, timeValue);
		_lblGoldNum.text = PublicUIMethod.ThousandSeparateString(_immNeedGold);
		// The label turns red unless the user's gold is strictly greater than the cost, so having
		// exactly the cost still shows red.
		_lblGoldNum.color = (NrTSingleton<User>.Instance.Gold > _immNeedGold) ? _colorGold : Color.red;

		UISprite spriteGold = this.GetControl<UISprite>(Components.Sprite_Gold);
		// Recomputes the gold and clock sprites' anchors after the labels' text was rewritten.
		if (null != spriteGold)
		{
			spriteGold.UpdateAnchors();
		}

		UISprite spriteClock = this.GetControl<UISprite>(Components.Sprite_Clock);
		if (null != spriteClock)
		{
			spriteClock.UpdateAnchors();
		}
	}

	/// <summary>
	/// Fills one cost slot by finding its children by name, so the prefab's child names must match
	/// these strings. When check is true a tick is shown; otherwise the Lack button is shown.
	/// Returns the Lack child's UIButton, or null if the slot itself is null.
	/// </summary>
	UIButton Update_NeedResourceData(int index, string iconName, string needText, bool check)
	{
		if (null == _goNeedResource[index])
		{
			return null;
		}

		_goNeedResource[index].SetActive(true);
		Transform trans = null;

		trans = _goNeedResource[index].transform.Find("Sprite_Tier");
		if(null != trans)
			trans.gameObject.SetActive(false);

		trans = _goNeedResource[index].transform.Find("Sprite_ResourceIcon");
		if (null != trans)
			trans.GetComponent<UISprite>().spriteName = iconName;

		trans = _goNeedResource[index].transform.Find("Label_Need");
		if (null != trans)
			trans.GetComponent<UILabel>().text = needText;

		trans = _goNeedResource[index].transform.Find("Sprite_Check");
		if (null != trans)
		{
			if (check)
				trans.gameObject.SetActive(true);
			else
				trans.gameObject.SetActive(false);
		}

		trans = _goNeedResource[index].transform.Find("Button_Lack");
		if (null != trans)
		{
			if (check)
				trans.gameObject.SetActive(false);
			else
				trans.gameObject.SetActive(true);
		}

		return trans.GetComponent<UIButton>();
	}

	/// <summary>
	/// The arguments are ignored; any resource change rebuilds the whole cost panel.
	/// </summary>
	void OnChangeUserResource(GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
		UpdateResourceInfo();
	}

	/// <summary>
	/// The requirement is the slot's base cost passed through the buff manager's GetTotalInverse
	/// with id 2020, then cast to long, which drops any fraction. Having exactly the required
	/// amount counts as enough. A resource type not listed leaves both values 0 and returns true.
	/// </summary>
	bool Check_Resource(GameDefine.eRESOURCE_TYPE resourceType, out long needResource)
	{
		needResource = 0L;
		long nReqResource = 0L;
		long nMyResource = 0L;

		int nUid = 2020;

		switch (resourceType)
		{
			case GameDefine.eRESOURCE_TYPE.Food:
				nReqResource = (long)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalInverse(nUid, _info.shipUpgradeData[_itemIndex].ReqFood);
				nMyResource = NrTSingleton<User>.Instance.Food;
				break;
			case GameDefine.eRESOURCE_TYPE.Oil:
				nReqResource = (long)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalInverse(nUid, _info.shipUpgradeData[_itemIndex].ReqOil);
				nMyResource = NrTSingleton<User>.Instance.Oil;
				break;
			case GameDefine.eRESOURCE_TYPE.Iron:
				nReqResource = (long)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalInverse(nUid, _info.shipUpgradeData[_itemIndex].ReqIron);
				nMyResource = NrTSingleton<User>.Instance.Iron;
				break;
			case GameDefine.eRESOURCE_TYPE.Silver:
				nReqResource = (long)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalInverse(nUid, _info.shipUpgradeData[_itemIndex].ReqSilver);
				nMyResource = NrTSingleton<User>.Instance.Silver;
				break;
			default:
				break;
		}
		needResource = nReqResource;

		if (nMyResource >= nReqResource)
			return true;

		return false;
	}

	/// <summary>
	/// Opens the purchase dialog for food when the Lack button is clicked.
	/// </summary>
	void OnLack_Food()
	{
		PurchaseResourceDlg.OpenFood(0, true);
	}

	/// <summary>
	/// Opens the purchase dialog for oil when the Lack button is clicked.
	/// </summary>
	void OnLack_Oil()
	{
		PurchaseResourceDlg.OpenOil(0, true);
	}

	/// <summary>
	/// Opens the purchase dialog for iron when the Lack button is clicked.
	/// </summary>
	void OnLack_Iron()
	{
		PurchaseResourceDlg.OpenIron(0, true);
	}

	/// <summary>
	/// Opens the purchase dialog for silver when the Lack button is clicked.
	/// </summary>
	void OnLack_Silver()
	{
		PurchaseResourceDlg.OpenSilver(0, true);
	}

	void OnLack_Cannon()
	{
	}

	/// <summary>
	/// A forge change rebuilds the costs the same way a resource change does.
	/// </summary>
	void OnChangeForge( int kind, int count)
	{
		UpdateResourceInfo();
	}

	/// <summary>
	/// Redraws the slots first, then checks whether the selected slot now counts as master. If it
	/// does, the panel is closed and the dialog's selection reset; otherwise the normal panel is
	/// refilled with current levels.
	/// </summary>
	public void Refresh_WithoutCreate()
	{
		Refresh_GridItem();

		if (IsMasterUpgradeItem(_itemIndex))
		{
			ShipUpgradeInCarrierDlg dlg = UIFormManager.Instance.GetUIForm<ShipUpgradeInCarrierDlg>("ShipUpgrade2Dlg", "UI Root");
			SetExtensionWindow(false, 0);
			SetExtensionWindow(false, 1);
			_sprSelectFrame[_itemIndex].gameObject.SetActive(false);
			if (null != dlg)
			{
				dlg.CancelUpgradeButton();
				dlg.MoveGrid(0);
			}
		}
		else
		{
			Update_ExtensionWindowData();
		}
	}

	/// <summary>
	/// For each of the four slots, an empty entry shows the lock and hides info and icon; a filled
	/// entry shows its icon and a level count or master label.
	/// </summary>
	void Refresh_GridItem()
	{
		if (_info == null || _info.shipUpgradeData == null)
		{
			return;
		}

		ShipUpgradeInCarrierDlg dlg = UIFormManager.Instance.GetUIForm<ShipUpgradeInCarrierDlg>("ShipUpgrade2Dlg", "UI Root");
		Ship kData = null;
		ShipInfoData infoData = null;
		PROTOCOL.COMMON.SHIP_UPGRADEINFO myInfo = null;

		for (int upIndex = 0; upIndex < 4; upIndex++)
		{
			if (null == _info.shipUpgradeData[upIndex])
			{
				SetActive(Components.Info0 + upIndex, false);
				_sprIcon[upIndex].gameObject.SetActive(false);
				_sprLock[upIndex].gameObject.SetActive(true);
			}
			else
			{
				SetActive(Components.Info0 + upIndex, true);
				_sprIcon[upIndex].gameObject.SetActive(true);
				_sprLock[upIndex].gameObject.SetActive(false);
				_sprIcon[upIndex].spriteName = Info.shipUpgradeData[upIndex].Icon;

				// When the dialog's current work matches this slot's kind, the dialog's upgrade
				// effect object is re-parented under this slot's button and centered on it.
				if (null != dlg.WorkInfo && dlg.WorkInfo.KIND == _info.shipUpgradeData[upIndex].Kind)
				{
					dlg.UpgradeEffect.SetActive(true);
					dlg.UpgradeEffect.transform.parent = _btnUpgrade[upIndex].transform; 
					dlg.UpgradeEffect.transform.localPosition = Vector3.zero;
				}

				// If the ship or its info is missing, the method returns immediately, leaving the
				// remaining slots as they were.
				kData = NrTSingleton<User>.Instance.GetShipInfoAll(dlg._SelectShipID);
				if (null == kData)
				{
					return;
				}

				infoData = Datas.ShipInfo.Find(kData.ShipKind);
				if (null == infoData)
				{
					return;
				}
				myInfo = kData.GetShipUpgradeInfo_FromKindGroup(_info.shipUpgradeData[upIndex].Group);
				int myLevel = 0;
				int maxLevelGroup = 0;
				if (null != myInfo) myLevel = myInfo.UpgradeLevel;
				// Every slot compares against the same ship-wide UpgradeMaxLv. Example: level 3
				// with a maximum of 10 shows "3 / 10", and a missing group record counts as level
				// 0.
				maxLevelGroup = infoData.UpgradeMaxLv;
				bool fullup = (myLevel >= maxLevelGroup) ? true : false;
				if (fullup)
				{
					_lblMaster[upIndex].gameObject.SetActive(true);
					_lblUpNum[upIndex].gameObject.SetActive(false);
					_lblMaster[upIndex].text = NTextManager.Instance.GetText("UI_SHIPUPGRADE_MASTER");
					if(null != _sprRound[upIndex])
						_sprRound[upIndex].gameObject.SetActive(false);
				}
				else
				{
					_lblMaster[upIndex].gameObject.SetActive(false);
					_lblUpNum[upIndex].gameObject.SetActive(true);
					if (null != _sprRound[upIndex])
						_sprRound[upIndex].gameObject.SetActive(true);
					_lblUpNum[upIndex].text = myLevel + " / " + maxLevelGroup ;
				}
			}
		}
	}

	/// <summary>
	/// Returns true when the ship's level in the slot's group has reached UpgradeMaxLv. It returns
	/// false when the ship or its info is missing.
	/// </summary>
	bool IsMasterUpgradeItem(int itemIdx)
	{
		ShipUpgradeInCarrierDlg dlg = UIFormManager.Instance.GetUIForm<ShipUpgradeInCarrierDlg>("ShipUpgrade2Dlg", "UI Root");
		Ship kData = null;
		ShipInfoData infoData = null;
		PROTOCOL.COMMON.SHIP_UPGRADEINFO myInfo = null;

		kData = NrTSingleton<User>.Instance.GetShipInfoAll(dlg._SelectShipID);
		if (null == kData)
		{
			return false;
		}

		infoData = Datas.ShipInfo.Find(kData.ShipKind);
		if (null == infoData)
		{
			return false;
		}

		// An empty slot counts as master and, as a side effect, is drawn as locked;
		// Refresh_WithoutCreate therefore closes the panel for it.
		if (null == _info.shipUpgradeData[itemIdx])
		{
			SetActive(Components.Info0 + itemIdx, false);
			_sprIcon[itemIdx].gameObject.SetActive(false);
			_sprLock[itemIdx].gameObject.SetActive(true);
			return true;
		}
		myInfo = kData.GetShipUpgradeInfo_FromKindGroup(_info.shipUpgradeData[itemIdx].Group);
		int myLevel = 0;
		int maxLevelGroup = 0;
		if (null != myInfo) myLevel = myInfo.UpgradeLevel;
		maxLevelGroup = infoData.UpgradeMaxLv;
		bool fullup = (myLevel >= maxLevelGroup) ? true : false;

		return fullup;
	}

	/// <summary>
	/// idx must be 0 to 3. It is added to Sprite_SelectFrame21, which relies on the enum's member
	/// order.
	/// </summary>
	void Set_SelectSprite_Ext1(int idx, bool bactive)
	{
		SetActive(Components.Sprite_SelectFrame21 + idx, bactive);
	}
}
