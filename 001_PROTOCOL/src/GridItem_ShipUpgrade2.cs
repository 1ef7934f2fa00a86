/*
 * Drives one row of a ship-upgrade grid that shows four upgrade slots, each backed by one entry of
 * `_info.shipUpgradeData`, with an icon, lock, level text, selection frame and effects.
 * `SetGridData` stores the info object, and `Refresh_GridItem` redraws the slots against the ship
 * currently selected in the `ShipUpgrade2Dlg` form. Clicking a slot records `_itemIndex` and hands
 * that slot's kind and group to the dialog. The upgrade and immediate-upgrade buttons then gate on
 * `IsEnableBuy`, the dialog's running work and resources or gold, and send a ship-upgrade request
 * with the immediate flag false or true. Costs, time and button state are recomputed in
 * `UpdateResourceInfo` whenever user resources or forge inventory change, between `OnEanble`
 * registering those handlers and `OnDisable` removing them.
 */
using ValtaNix;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using DEFINE;
using Datas;
using GameLogic.BuffEx;
using PROTOCOL.COMMON;
using Vector3 = UnityEngine.Vector3;

public class GridItem_ShipUpgrade2 : InfinityGridItem 
{
	/// <summary>
	/// Control names bound by `BindControl&lt;Components&gt;()`. Per-slot controls come in blocks
	/// of four whose `_0`.. `_3` suffix equals the slot index used by every array and by
	/// `shipUpgradeData`.
	/// </summary>
	public enum Components
	{
		Button_UpgradeItem_0,
		Button_UpgradeItem_1,
		Button_UpgradeItem_2,
		Button_UpgradeItem_3,

        Sprite_Icon_0,
		Sprite_Icon_1,
		Sprite_Icon_2,
		Sprite_Icon_3,

		Sprite_Line_0,
		Sprite_Line_1,
		Sprite_Line_2,
		Sprite_Line_3,

		FX_ON_Line_0,
		FX_ON_Line_1,
		FX_ON_Line_2,
		FX_ON_Line_3,

		Sprite_Icon_Lock_0,
		Sprite_Icon_Lock_1,
		Sprite_Icon_Lock_2,
		Sprite_Icon_Lock_3,

		Label_UpNum_0,
		Label_UpNum_1,
		Label_UpNum_2,
		Label_UpNum_3,
		
		Sprite_bg_0,
		Sprite_bg_1,
		Sprite_bg_2,
		Sprite_bg_3,

		FX_UI_ShipUpgradeFinish_0,
		FX_UI_ShipUpgradeFinish_1,
		FX_UI_ShipUpgradeFinish_2,
		FX_UI_ShipUpgradeFinish_3,

		Button_Imm,
		Button_Upgrade,
		Label_GoldNum,
		Label_UpgradeTime,
		Sprite_Gold,
		Sprite_Clock,
		Label_UpgradeName2,
		Label_NewExplanation2,

		Label_Master5,
		Label_FinalInfo,
		Label_UpgradeName_Final,

		/// <summary>
		/// These four must stay consecutive and in this order, because `Set_SelectSprite_Ext1`
		/// reaches them by adding the slot index to `Sprite_SelectFrame21`.
		/// </summary>
		Sprite_SelectFrame21,
		Sprite_SelectFrame22,
		Sprite_SelectFrame23,
		Sprite_SelectFrame24,

	}

	/// <summary>
	/// Selected slot, 0..3, written only by `SetItemIndex`. It starts at 0, so cost checks and
	/// upgrade requests use slot 0 until a slot is clicked.
	/// </summary>
	private int _itemIndex;
	/// <summary>
	/// `Update` advances the time progress only while this slider is non-null and active in the
	/// hierarchy. `_labelRemainTime` is written on the same path.
	/// </summary>
	private UISlider		_slider;
	private UILabel			_labelRemainTime;
	private UILabel			_labelUpgradeName;
	/// <summary>
	/// Start and complete times read by `Update_TimeProgress`. It is assigned only through the
	/// `WorkInfo` property.
	/// </summary>
	private PROTOCOL.COMMON.WORK_INFO _workInfo;
	private UILabel		_lblNewExplanation;
	private UILabel		_lblGoldNum;

	/// <summary>
	/// All four-element arrays here share one index with `shipUpgradeData`, and `BindControls`
	/// fills them before any refresh can use them.
	/// </summary>
	private UIToggle[] _btnUpgrade = new UIToggle[4];		// select
	private UISprite[] _sprIcon = new UISprite[4];			// icon
	
	/// <summary>
	/// `BindControls` does not fill this array, so `Refresh_GridItem` null-checks each entry before
	/// showing or hiding it.
	/// </summary>
	private UISprite[] _sprRound = new UISprite[4];			// button round click sprite	
	private UILabel[] _lblUpNum = new UILabel[4];			// 현재 단계 
	private UISprite[] _sprSelectFrame = new UISprite[4];			// select	

	private GameObject[] selectEffectObj = new GameObject[4];
	private GameObject[] completeEffectObj = new GameObject[4];

	private UISprite[]		spriteIconLock = new UISprite[4];

	/// <summary>
	/// Replaced by the gold label's authored color in `BindControls`, so `UpdateResourceInfo` can
	/// switch back to it after showing red.
	/// </summary>
	private Color _colorGold = Color.white;
	/// <summary>
	/// Gold cost of an immediate upgrade for the current slot, computed in `UpdateResourceInfo` and
	/// compared with the user's gold in `OnClick_ImmUpgrade`. It reflects whichever slot was
	/// current at the last recompute.
	/// </summary>
	private long _immNeedGold;
	private GridItem_ShipUpgradeInfo2 _info;

	public PROTOCOL.COMMON.WORK_INFO WorkInfo
	{
		get { return _workInfo; }
		set { _workInfo = value; }
	}

	public GridItem_ShipUpgradeInfo2 Info
	{
		get { return _info; }
	}	

	/// <summary>
	/// Hooks resource and forge changes to a full cost recompute. `OnDisable` removes exactly these
	/// two handlers from the same singleton lists, so the two calls belong together.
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
	/// Must run before any refresh, because every per-slot array is filled here by enum lookup
	/// after `BindControl&lt;Components&gt;()` has registered the names.
	/// </summary>
	public override void BindControls()
	{
		base.BindControls();
		
		BindControl<Components>();

		// 업그레이드 버튼
		_btnUpgrade[0] = GetControl<UIToggle>(Components.Button_UpgradeItem_0);
		_btnUpgrade[1] = GetControl<UIToggle>(Components.Button_UpgradeItem_1);
		_btnUpgrade[2] = GetControl<UIToggle>(Components.Button_UpgradeItem_2);
		_btnUpgrade[3] = GetControl<UIToggle>(Components.Button_UpgradeItem_3);

		// 아이콘
		_sprIcon[0] = GetControl<UISprite>(Components.Sprite_Icon_0);
		_sprIcon[1] = GetControl<UISprite>(Components.Sprite_Icon_1);
		_sprIcon[2] = GetControl<UISprite>(Components.Sprite_Icon_2);
		_sprIcon[3] = GetControl<UISprite>(Components.Sprite_Icon_3);

		// 개조 단계
		_lblUpNum[0] = GetControl<UILabel>(Components.Label_UpNum_0);
		_lblUpNum[1] = GetControl<UILabel>(Components.Label_UpNum_1);
		_lblUpNum[2] = GetControl<UILabel>(Components.Label_UpNum_2);
		_lblUpNum[3] = GetControl<UILabel>(Components.Label_UpNum_3);

		// 선택 프레임
		_sprSelectFrame[0] = GetControl<UISprite>(Components.Sprite_Line_0);
		_sprSelectFrame[1] = GetControl<UISprite>(Components.Sprite_Line_1);
		_sprSelectFrame[2] = GetControl<UISprite>(Components.Sprite_Line_2);
		_sprSelectFrame[3] = GetControl<UISprite>(Components.Sprite_Line_3);

		// 선택시 이펙트
		selectEffectObj[0] = GetGameObject(Components.FX_ON_Line_0);
		selectEffectObj[1] = GetGameObject(Components.FX_ON_Line_1);
		selectEffectObj[2] = GetGameObject(Components.FX_ON_Line_2);
		selectEffectObj[3] = GetGameObject(Components.FX_ON_Line_3);

		completeEffectObj[0] = GetGameObject(Components.FX_UI_ShipUpgradeFinish_0);
		completeEffectObj[1] = GetGameObject(Components.FX_UI_ShipUpgradeFinish_1);
		completeEffectObj[2] = GetGameObject(Components.FX_UI_ShipUpgradeFinish_2);
		completeEffectObj[3] = GetGameObject(Components.FX_UI_ShipUpgradeFinish_3);

		_labelUpgradeName = GetControl<UILabel>(Components.Label_UpgradeName2);

		spriteIconLock[0] = GetControl<UISprite>(Components.Sprite_Icon_Lock_0);
		spriteIconLock[1] = GetControl<UISprite>(Components.Sprite_Icon_Lock_1);
		spriteIconLock[2] = GetControl<UISprite>(Components.Sprite_Icon_Lock_2);
		spriteIconLock[3] = GetControl<UISprite>(Components.Sprite_Icon_Lock_3);

		_lblNewExplanation = GetControl<UILabel>( Components.Label_NewExplanation2 );

		_lblGoldNum = GetControl<UILabel>(Components.Label_GoldNum);
		// When the gold label is missing, `_colorGold` keeps its white default.
		if( null != _lblGoldNum )
		{
			_colorGold = _lblGoldNum.color;
		}
	}

	/// <summary>
	/// Each slot toggle gets its own handler with a fixed index, while the Imm and Upgrade buttons
	/// go to the two request paths.
	/// </summary>
	protected override void BindEvents()
	{
		base.BindEvents();

		BindEvent<UIToggle>( Components.Button_UpgradeItem_0,		new EventDelegate.Callback(OnClick_SelectItem_0) );
		BindEvent<UIToggle>( Components.Button_UpgradeItem_1,		new EventDelegate.Callback(OnClick_SelectItem_1) );
		BindEvent<UIToggle>( Components.Button_UpgradeItem_2,		new EventDelegate.Callback(OnClick_SelectItem_2) );
		BindEvent<UIToggle>( Components.Button_UpgradeItem_3,		new EventDelegate.Callback(OnClick_SelectItem_3) );

		BindEvent<UIButton>( Components.Button_Imm,				new EventDelegate.Callback(OnClick_ImmUpgrade) );
		BindEvent<UIButton>( Components.Button_Upgrade,			new EventDelegate.Callback(OnClick_Upgrade) );
	}

	#region data massage

	/// <summary>
	/// The whole array goes to the base class. Only `obj[1]` is read here, and the `as` cast yields
	/// null for any other type, which makes `Refresh_GridItem` return early.
	/// </summary>
	public override void SetGridData (object[] obj)
	{
		// [0] : data
		// [1] : GridItem_ShipUpgrade의 GridItem_ShipUpgradeInfo
		base.SetGridData (obj);

		_info = obj[1] as GridItem_ShipUpgradeInfo2;
		
		Refresh_GridItem();
	}
	
	public GridItem_ShipUpgradeInfo2 GetInfo()
	{
		return _info;
	}
	
	/// <summary>
	/// Expose the first slot toggle and the upgrade button as GameObjects for code outside this
	/// item.
	/// </summary>
	public GameObject GetUpgradeItem()
	{
		return GetGameObject(Components.Button_UpgradeItem_0);
	}
	
	public GameObject GetUpgradeButton()
	{
		return GetGameObject(Components.Button_Upgrade);
	}

	#endregion
	
	public void Select()
	{
		if (_workInfo != null)
		{
		}
	}

	/// <summary>
	/// Unity calls this every frame. The guard keeps the progress work off while there is no
	/// visible slider.
	/// </summary>
	void Update()
	{
		if (_slider != null && _slider.gameObject.activeInHierarchy)
			Update_TimeProgress();
	}

	/// <summary>
	/// Progress is elapsed time over total time. For example, start 1000 and complete 1600 give a
	/// total of 600. With 150 remaining the label shows 150 formatted and the slider is 1 − 150/600
	/// = 0.75.
	/// </summary>
	void Update_TimeProgress()
	{
		if (_workInfo == null)
			return;
		
		// 종료시점에서 진행시점을 빼면 총 시간이 나옴.
		long totalTime = _workInfo.COMPLETETIME - _workInfo.STARTTIME;	// 총 걸리는 시간

		// 현재시점에서 종료시점을 빼면 남은 시간이 나옴.
		long curRemainTime = PublicMethod.leftUTCDueDay( _workInfo.COMPLETETIME );
		// Once no time is left the slider is hidden, which also stops `Update` from calling this
		// again until something reactivates it.
		if (0 >= curRemainTime)
		{
			_slider.gameObject.SetActive(false);
			return;
		}

		_labelRemainTime.text = PublicMethod.TimeToString(curRemainTime);
		// The float cast keeps the division from being integer division, which would give 0
		// whenever remaining is below total.
		_slider.value = 1f - (curRemainTime / (float)totalTime);
	}

	#region get/set
	#endregion

	#region event method

	// index set
	private void SetItemIndex(int pIndex)
	{
		// The index is stored before the data check, so cost methods follow the clicked slot. The
		// toggle's value is read after the click, so the dialog and the select effect get the
		// toggled-on or toggled-off state.
		_itemIndex = pIndex;
		if( null != _info.shipUpgradeData[_itemIndex] )
		{
			ShipUpgrade2Dlg dlg = UIFormManager.Instance.GetUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg","UI Root");
			if( null != dlg )
			{
				long shipId = dlg.GetSelectShipID();
				dlg.SetInfoData(shipId, _info.shipUpgradeData[pIndex].Kind, _info.shipUpgradeData[pIndex].Group, _btnUpgrade[pIndex].value);	
				selectEffectObj[pIndex].SetActive( _btnUpgrade[pIndex].value );
			}
		}
	}
	
	/// <summary>
	/// Fires only for a slot whose toggle is on. Turning the object off and then on again restarts
	/// the effect even when it is already active.
	/// </summary>
	public void OnCompleteEffect(int index)
	{
		if( _btnUpgrade[index].value )
		{
			completeEffectObj[index].SetActive(false);
			completeEffectObj[index].SetActive(true);
		}
	}

	// IMM 버튼 업그레이드
	private void OnClick_ImmUpgrade()
	{
		// Checked before anything else. A false value shows an alarm popup and sends nothing.
		if( ! IsEnableBuy )
		{
			PopUpAlarmDlg noKeyItemAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg","UI Root");
			noKeyItemAlarm.Set( "키아이템이 없습니다.", "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common" );
			return;
		}
		
		ShipUpgrade2Dlg upgradeDlg = UIFormManager.Instance.GetUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg","UI Root");
		if( null != upgradeDlg )
		{
			// 비동기 서버 콜 중(서버에서 응답이 돌아오지 않음) 에는 iMM 방지 
			if (upgradeDlg.WaitImmUpgradeComplete)
				return;
		}

		// A non-null `WorkInfo` on the dialog means an upgrade is already running. The user gets a
		// queue-full message box with `UpgradeMsgDelegate` as its confirm callback, and no request
		// is sent.
		if( null != upgradeDlg.WorkInfo )
		{
			MessageBoxDlg queueFullBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
			queueFullBox.Set(	NTextManager.Instance.GetText("UI_COMMON_WARNING"),
			        	NTextManager.Instance.GetText("ERROR_SHIPYARD_FULL_UPGRADE_QUEUE"),
			        	NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
			        	UpgradeMsgDelegate,
			        	null,
			        	null,
			        	MessageBoxDlg.DlgTypeFlag.None);			
			return;
		}

		// Gold exactly equal to `_immNeedGold` passes, and only strictly less shows the gold
		// warning.
		if( NrTSingleton<User>.Instance.Gold < _immNeedGold )
		{
			PublicUIMethod.WarningEnoughGold();
		}
		else
		{
			long shipId = upgradeDlg.GetSelectShipID();
			int shipKind = upgradeDlg.GetSelectShipKind();
			// The trailing `true` marks the request as immediate. Kind and Level come from the
			// currently selected slot.
			NrTSingleton<Territory>.Instance.Send_GS_COMMAND_SHIP_UPGRADE_REQ_ShipUpgrade(shipId, _info.shipUpgradeData[_itemIndex].Kind, _info.shipUpgradeData[_itemIndex].Level, true);

			if (null != upgradeDlg)
			{
				upgradeDlg.WaitImmUpgradeComplete = true;
			}
		}
	}

	// 업그레이드 실행
	private void OnClick_Upgrade()
	{
		// Same key-item gate as the immediate path.
		if( ! IsEnableBuy )
		{
			PopUpAlarmDlg noKeyItemAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg","UI Root");
			noKeyItemAlarm.Set( "키아이템이 없습니다.", "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common" );
			return;
		}

		// The sound and the tutorial-step clear run before the queue and resource checks, so they
		// happen even when no request ends up being sent.
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.SHIP_UPGRADE);
		
		ShipUpgrade2Dlg upgradeDlg = UIFormManager.Instance.GetUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg","UI Root");

		if( null != upgradeDlg.WorkInfo )
		{
			MessageBoxDlg queueFullBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
			queueFullBox.Set(	NTextManager.Instance.GetText("UI_COMMON_WARNING"),
			        	NTextManager.Instance.GetText("ERROR_SHIPYARD_FULL_UPGRADE_QUEUE"),
			        	NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
			        	UpgradeMsgDelegate,
			        	null,
			        	null,
			        	MessageBoxDlg.DlgTypeFlag.None);
			
			return;
		}
		
		long nLeft = 0;
		// The checks run in the order food, oil, iron, silver. The `||` stops at the first
		// shortfall, and any shortfall shows a single not-enough-resource alarm.
		if (	Check_Resource(GameDefine.eRESOURCE_TYPE.FOOD, out nLeft) == false
		    ||	Check_Resource(GameDefine.eRESOURCE_TYPE.OIL, out nLeft)  == false
		    ||	Check_Resource(GameDefine.eRESOURCE_TYPE.IRON, out nLeft) == false
		    ||	Check_Resource(GameDefine.eRESOURCE_TYPE.SILVER, out nLeft) == false )
		{
			PopUpAlarmDlg notEnoughResourceAlarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg","UI Root");
			notEnoughResourceAlarm.Set( NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common" );
			return;
		}

		// If the selected ship is not in the user's list, the method returns silently.
		Ship shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(upgradeDlg.GetSelectShipID());
		if(shipInfo==null)
		{
			return;
		}

		long shipId2 = upgradeDlg.GetSelectShipID();
        int shipKind2 = upgradeDlg.GetSelectShipKind();
		// The trailing `false` requests a timed upgrade. Unlike the immediate path, no wait flag
		// is set on the dialog.
		NrTSingleton<Territory>.Instance.Send_GS_COMMAND_SHIP_UPGRADE_REQ_ShipUpgrade(shipId2, _info.shipUpgradeData[_itemIndex].Kind, _info.shipUpgradeData[_itemIndex].Level, false);	
	}

	public void UpgradeMsgDelegate()
	{
	}

	// 슬롯 선택
	private void OnClick_SelectItem_0()
	{
		// Each of the four slot handlers plays the click sound first and ignores slots without
		// data, so an empty slot never becomes `_itemIndex`.
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		
		int index = 0;
		if( null == _info.shipUpgradeData[index] )
			return;
		
		SetItemIndex(index);
	}
	
	private void OnClick_SelectItem_1()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		
		int index = 1;
		if( null == _info.shipUpgradeData[index] )
			return;

		SetItemIndex(index);
	}

	private void OnClick_SelectItem_2()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		
		int index = 2;
		if(null == _info.shipUpgradeData[index] )
			return;

		SetItemIndex(index);
	}

	private void OnClick_SelectItem_3()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		
		int index = 3;
		if(null == _info.shipUpgradeData[index] )
			return;

		SetItemIndex(index);
	}

	#endregion

	#region refresh data
	
	// 슬롯 아이템 정보 갱신
	public override void Refresh()
	{
		base.Refresh();

	}

	// 선택 우측 영역의 Icon_master Item 정보 갱신 
	private void Update_ExtensionWindow_MasterItem()
	{
		// 선택 스프라이트 끄기
		for( int i=0; i<4; ++i )
		{
			// Clears all four side-panel frames before lighting the one at `_itemIndex`, so
			// exactly one frame is left on.
			Set_SelectSprite_Ext1(i, false);
		}
		SetText(Components.Label_UpgradeName_Final, NTextManager.Instance.GetText(_info.shipUpgradeData[_itemIndex].Name));
		SetText(Components.Label_Master5, NTextManager.Instance.GetText("UI_SHIPUPGRADE_MASTER"));

		// 선택 스프라이트
		Set_SelectSprite_Ext1(_itemIndex, true);

		// 현재 단계 정보
		ShipUpgrade2Dlg dlg = UIFormManager.Instance.GetUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg","UI Root");
		// If the ship or its `ShipInfo` record is missing, the name and master labels are already
		// set but `Label_FinalInfo` is left unchanged.
		Ship shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(dlg.GetSelectShipID());
		if (shipInfo == null)
		{
			return;
		}
		ShipInfoData shipData = ShipInfo.Find( shipInfo.ShipKind );
		if (shipData == null)
		{
			return;
		}
		
		SHIP_UPGRADEINFO shipUpgradeInfo = shipInfo.GetShipUpgradeInfo_FromKindGroup(_info.shipUpgradeData[_itemIndex].Group);
		
		int upgradeLevel = 0;
		if( null != shipUpgradeInfo){ upgradeLevel = shipUpgradeInfo.UpgradeLevel; }
		int nTier = shipInfo.GetTier() - 1;		
		// The text describes the slot's own Kind and Level, and the method stops quietly when that
		// pair has no data.
		ShipUpgradeInfoData shipUpgradeInfoData = ShipUpgradeInfoExtensions.Get(_info.shipUpgradeData[_itemIndex].Kind, _info.shipUpgradeData[_itemIndex].Level);
		if (null == shipUpgradeInfoData)
			return;

		string strLevelFormat = string.Empty;
		bool bPercentFormat = false;
		StringBuilder finalText = new StringBuilder();
		finalText.Append(string.Format("{0}", NTextManager.Instance.GetText(shipUpgradeInfoData.Desc)));
		// Above level 1, each buff of the entry adds one value at this level. A percentage buff
		// uses the percent format and is divided by 100, so a quantity of 1500 prints as 15. Other
		// buffs get a `+` prefix. At level 1 or below, a single 0 is appended using the format
		// without `+`.
		if (_info.shipUpgradeData[_itemIndex].Level > 1)
		{
			for (int i = 0; i < shipUpgradeInfoData.BuffUidLength; ++i)
			{
				int dat = shipUpgradeInfoData.GetBuffUid(i);

				BuffInfoData data = BuffInfo.Find(dat);
				if (data == null)
					continue;

				double value = data.MakeQuantity(_info.shipUpgradeData[_itemIndex].Level);
				if (data.IsPercentage())
				{
					strLevelFormat = NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT_PERCENT");
					value /= 100.0;
					bPercentFormat = true;
				}
				else
				{
					strLevelFormat = String.Format("+{0}", NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT"));
				}

				finalText.Append(" ");
				finalText.AppendFormat(strLevelFormat, value);
			}
		}
		else
		{
			if (bPercentFormat)
			{
				strLevelFormat = NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT_PERCENT");
			}
			else
			{
				strLevelFormat = String.Format("{0}", NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT"));
			}
			finalText.Append(" ");
			finalText.AppendFormat(strLevelFormat, 0);
		}
		SetText(Components.Label_FinalInfo, finalText.ToString() );
	}

	// 업그레이드 정보 갱신
	private void Update_ExtensionWindowData()
	{
		// Fills the upgrade name and a three-part explanation: the description, the current-level
		// values and the next-level values. It then shows or hides both buttons and recomputes
		// costs.
		_labelUpgradeName.text = NTextManager.Instance.GetText(_info.shipUpgradeData[_itemIndex].Name);		

		// 현재 단계 정보
		ShipUpgrade2Dlg dlg = UIFormManager.Instance.GetUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg","UI Root");
		// If the ship or its `ShipInfo` record is missing, only the name label is updated.
		Ship shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(dlg.GetSelectShipID());
		if (shipInfo == null)
		{
			return;
		}
		ShipInfoData shipData = ShipInfo.Find( shipInfo.ShipKind );
		if (shipData == null)
		{
			return;
		}
		
		SHIP_UPGRADEINFO shipUpgradeInfo = shipInfo.GetShipUpgradeInfo_FromKindGroup(_info.shipUpgradeData[_itemIndex].Group);
		
		int upgradeLevel = 0;
		int upgradeMaxLv = 0;
		if( null != shipUpgradeInfo){ upgradeLevel = shipUpgradeInfo.UpgradeLevel; }
		upgradeMaxLv = shipData.UpgradeMaxLv;
		
		int nTier = shipInfo.GetTier() - 1;		
		
		string curLevel = NTextManager.Instance.GetText("UI_SHIP_UPGRADE_LEVEL_NOW");
		string nextLevel = NTextManager.Instance.GetText("UI_COMMON_NEXT_LEVEL");
		
		_lblNewExplanation.gameObject.SetActive(true);
		
		StringBuilder sb = new StringBuilder();
		
		// The current column is described from one level below the slot's Level, never below 1.
		// For example, Level 3 gives 2, and Level 1 gives 1.
		int nDescLevel = 0;
		if (_info.shipUpgradeData[_itemIndex].Level > 1)
		{
			nDescLevel = _info.shipUpgradeData[_itemIndex].Level - 1;
		}
		else
		{
			nDescLevel = 1;
		}
		
		ShipUpgradeInfoData nextData = ShipUpgradeInfoExtensions.Get(_info.shipUpgradeData[_itemIndex].Kind, nDescLevel);
		if (null == nextData)
			return;
		
		string nexttext = NTextManager.Instance.GetText(nextData.Desc);
		
		// The `[b]` tags make the description bold in the NGUI label.
		sb.Append(string.Format("[b]{0}[/b]", nexttext));
		sb.Append(string.Format("    {0} ", curLevel));
		
		string strFormat = string.Empty;
		bool bPercentFormat = false;
		// Current values are buff quantities at `nDescLevel`. A percentage buff's quantity is
		// divided by 100 before formatting.
		if (_info.shipUpgradeData[_itemIndex].Level > 1)
		{
			for (int i = 0; i < nextData.BuffUidLength; ++i)
			{
				int dat = nextData.GetBuffUid(i);

				BuffInfoData data = BuffInfo.Find(dat);
				if (data == null)
					continue;

				double value = data.MakeQuantity(nDescLevel);
				if(data.IsPercentage())
				{
					strFormat = NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT_PERCENT");
					value /= 100.0;
					bPercentFormat = true;
				}
				else
				{
					strFormat = String.Format("+{0}", NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT"));
				}
				
				sb.AppendFormat(" " + strFormat, value);
			}
		}
		else
		{
			if (bPercentFormat)
			{
				strFormat = NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT_PERCENT");
			}
			else
			{
				strFormat = String.Format("{0}", NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT"));
			}
			sb.AppendFormat(" " + strFormat, 0);
		}
		// Cleared before the next-level section so that section starts from the non-percent
		// format.
		bPercentFormat = false;
		
		sb.AppendFormat("  {0}", nextLevel);
		
		Ship shipInfo2 = NrTSingleton<User>.Instance.GetSearchShipInfo(dlg.GetSelectShipID());     
		if(shipInfo2==null) return;
		ShipUpgradeInfoData upgradeData = _info.shipUpgradeData[_itemIndex]; 
		// Next-level values are listed only while the ship's group level is below the ship's
		// `UpgradeMaxLv` and the slot has data. Otherwise a single 0 is appended.
		if (upgradeLevel < upgradeMaxLv && null != upgradeData)
		{
			for (int i = 0; i < upgradeData.BuffUidLength; ++i)
			{
				int dat = nextData.GetBuffUid(i);

				BuffInfoData data = BuffInfo.Find(dat);
				if (data == null)
					continue;

				double value = data.MakeQuantity(upgradeData.Level);
				if(data.IsPercentage())
				{
					strFormat = NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT_PERCENT");
					value /= 100.0;
					bPercentFormat = true;
				}
				else
				{
					strFormat = String.Format("+{0}", NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT"));
				}
				
				sb.AppendFormat(" " + strFormat, value);
			}
		}
		else
		{
			if (bPercentFormat)
			{
				strFormat = NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT_PERCENT");
			}
			else
			{
				strFormat = String.Format("{0}", NTextManager.Instance.GetText("SHIP_UPGRADE_FORMAT"));
			}
			sb.AppendFormat(" " + strFormat, 0);
		}
		
		_lblNewExplanation.text = sb.ToString();
		
		// Both action buttons disappear once the group level reaches the maximum, matching the
		// master state drawn in `Refresh_GridItem`.
		this.GetControl<UIButton>(Components.Button_Imm).gameObject.SetActive( upgradeLevel < upgradeMaxLv);
		this.GetControl<UIButton>(Components.Button_Upgrade).gameObject.SetActive( upgradeLevel < upgradeMaxLv);
		
		UpdateResourceInfo();
	}
	
	// ====================================================================
	// 자원보유정보 및 비용 갱신 
	// ====================================================================
	private void UpdateResourceInfo()
	{
		// Walks food, iron, oil, silver and then the key item, computing each need and whether it
		// is covered. Only needs above 0 take a row, and `nItemNo` advances per row, so rows pack
		// without gaps. For example, food 0, iron 500 and oil 200 put iron at row 0 and oil at row
		// 1.
		bool bCheck = false;
		long pNeedFood = 0;
		long pNeedIron = 0;
		long pNeedOil = 0;
		long pNeedSilver = 0;
		long pNeedKeyItem = 0;
		
		int nItemNo = 0;
		
		// 식량
		bCheck = Check_Resource(GameDefine.eRESOURCE_TYPE.FOOD, out pNeedFood);
		// Zero-cost resources show nothing and get no shortage handler.
		if (pNeedFood > 0)
		{
			UIButton btn_food = Update_NeedResourceData( nItemNo++, "icon_resource_bread", PublicUIMethod.ThousandSeparateString(pNeedFood), bCheck);
			if( null != btn_food)
			{
				if( ! bCheck )
				{
					EventDelegate.Add(btn_food.onClick, OnLack_Food);
				}
			}
		}
		
		// 철
		bCheck = Check_Resource(GameDefine.eRESOURCE_TYPE.IRON, out pNeedIron);
		if (pNeedIron > 0)
		{
			UIButton btn_iron = Update_NeedResourceData( nItemNo++, "icon_resource_iron", PublicUIMethod.ThousandSeparateString(pNeedIron), bCheck);
			if( null != btn_iron)
			{
				if( ! bCheck )
				{
					EventDelegate.Add(btn_iron.onClick, OnLack_Iron);
				}
			}
		}
		
		// 기름
		bCheck = Check_Resource(GameDefine.eRESOURCE_TYPE.OIL, out pNeedOil);
		if (pNeedOil > 0)
		{
			UIButton btn_oil = Update_NeedResourceData( nItemNo++, "icon_resource_wood", PublicUIMethod.ThousandSeparateString(pNeedOil), bCheck);
			if( null != btn_oil)
			{
				if( ! bCheck )
				{
					EventDelegate.Add(btn_oil.onClick, OnLack_Oil);
				}
			}
		}
		
		// 실버
		bCheck = Check_Resource(GameDefine.eRESOURCE_TYPE.SILVER, out pNeedSilver);
		if (pNeedSilver > 0)
		{
			UIButton btn_silver = Update_NeedResourceData( nItemNo++, "icon_resource_silver", PublicUIMethod.ThousandSeparateString(pNeedSilver), bCheck);
			if( null != btn_silver)
			{
				if( ! bCheck )
				{
					EventDelegate.Add(btn_silver.onClick, OnLack_Silver);
				}
			}
		}
		
		// 개조완료 카드
		bCheck = Check_KeyItem(out pNeedKeyItem);
		if (pNeedKeyItem > 0)
		{
			ItemInfoData ItemData = ItemInfo.GetKeyItem(GameDefine.eKEYITEM_TYPE.UPGRADE);
			UIButton btn_KeyItem = Update_NeedResourceData( nItemNo++, ItemData.Icon, PublicUIMethod.ThousandSeparateString(pNeedKeyItem), bCheck );
			if( null != btn_KeyItem )
			{
				if( ! bCheck )
				{
					EventDelegate.Add(btn_KeyItem.onClick, OnLack_KeyItem);
				}
			}
		}
		// `bCheck` was last set by `Check_KeyItem`, so `IsEnableBuy` tracks only key-item
		// availability. Resource shortages are enforced separately in `OnClick_Upgrade`.
		IsEnableBuy = bCheck;	// now, upgrade. key item : use gold

		// 건조 시간
		int nShipyardUpgradeValue = 1020;
		// Upgrade time comes from `BuffCalculator.GetTimeWithSpeedBuff`, using the user's buff
		// stat manager, this constant and the slot's `SpendEnchantPoint`. The same time feeds the
		// gold cost below.
		long upgradeTime = BuffCalculator.GetTimeWithSpeedBuff( NrTSingleton<User>.Instance.GetBuffStatManager(), nShipyardUpgradeValue, _info.shipUpgradeData[_itemIndex].SpendEnchantPoint);
		GetControl<UILabel>(Components.Label_UpgradeTime).text = PublicMethod.TimeToString(upgradeTime);

		// IMM 비용
		_immNeedGold = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(pNeedFood, pNeedIron, pNeedOil, pNeedSilver, upgradeTime);

		// The two buttons are grayed only through `IsEnableBuy`, so they mirror the key-item
		// check.
		this.GetControl<UISprite>(Components.Button_Imm).gray = !IsEnableBuy;
		this.GetControl<UISprite>(Components.Button_Upgrade).gray = !IsEnableBuy;
		
		_lblGoldNum.gameObject.SetActive( IsEnableBuy );
		_lblGoldNum.text = PublicUIMethod.ThousandSeparateString(_immNeedGold);

		// The label keeps its authored color only when gold is strictly greater than the cost.
		// Equal or less shows red.
		_lblGoldNum.color = (NrTSingleton<User>.Instance.Gold > _immNeedGold) ? _colorGold : Color.red;		
		UISprite iconGold = GetControl<UISprite>(Components.Sprite_Gold);
		if( null != iconGold )
		{
			// Anchors are refreshed before the icon's visibility is toggled along with the gold
			// label.
			iconGold.UpdateAnchors();
			iconGold.SetActive( IsEnableBuy );
		}
		UISprite iconClock = GetControl<UISprite>(Components.Sprite_Clock);
		if( null != iconClock )
		{
			iconClock.UpdateAnchors();
			iconClock.SetActive( IsEnableBuy );
		}
	}

	// UIButton : 보유(부족)자원i
	private UIButton Update_NeedResourceData( int index, string iconName, string needText, bool check )
	{

		return null;
	}

	// 보유 자원이 변경 되었을 때
	private void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
		// The arguments are ignored, and any resource change recomputes the whole cost panel for
		// the current slot.
		UpdateResourceInfo();
	}
	
	/// 자원 보유 체크 - not : DialogScreen GetOverResourceCount()
	/// pNeedResource == 살 수있는 개수(0보다 크면)
	private bool Check_Resource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, out long needResource)
	{
		// The need is the slot's required amount passed through `GetTotalInverse` with `buffType`
		// and truncated to `long`. The method returns true when the amount owned is at least that
		// need. For example, owning 800 against a need of 1000 returns false with `needResource`
		// 1000. A type other than the four cases leaves both values at 0 and returns true.
		needResource = 0;
		long pNeedResource = 0;
		long pMyResource = 0;		
		// The same constant is used by `Check_KeyItem`, so both checks go through the same buff
		// inverse.
		int buffType = 2020;
				
		switch(resourceType)
		{
		case GameDefine.eRESOURCE_TYPE.FOOD:
			pNeedResource = (long)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalInverse(buffType, _info.shipUpgradeData[ _itemIndex ].ReqFood);
			pMyResource = NrTSingleton<User>.Instance.Food;
			break;
		case GameDefine.eRESOURCE_TYPE.OIL:
			pNeedResource = (long)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalInverse(buffType, _info.shipUpgradeData[ _itemIndex ].ReqOil);
			pMyResource = NrTSingleton<User>.Instance.Oil;
			break;
		case GameDefine.eRESOURCE_TYPE.IRON:
			pNeedResource = (long)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalInverse(buffType, _info.shipUpgradeData[ _itemIndex ].ReqIron);
			pMyResource = NrTSingleton<User>.Instance.Iron;
			break;
		case GameDefine.eRESOURCE_TYPE.SILVER:
			pNeedResource = (long)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalInverse(buffType, _info.shipUpgradeData[ _itemIndex ].ReqSilver);
			pMyResource = NrTSingleton<User>.Instance.Silver;
			break;
		}
		needResource = pNeedResource;
		
		return ((pMyResource >= pNeedResource)?true:false);
	}

	private bool Check_KeyItem(out long needResource)
	{
		// The owned count is the inventory count of the upgrade key item's kind. When no such key
		// item record exists, the owned count stays 0, and any positive need then fails the check.
		needResource = 0;
		long pNeedResource = 0;
		long pMyResource = 0;
		
		int buffType = 2020;
		
		ItemInfoData Ite = NrTSingleton<Inventory>.Instance.GetKeyItem(GameDefine.eKEYITEM_TYPE.UPGRADE);
		if( Ite != null )
		{
			pMyResource = NrTSingleton<Inventory>.Instance.GetItemNum( Ite.Kind );
		}

		// The required key-item count goes through the same inverse and truncation as the
		// resources.
		pNeedResource = (long)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalInverse(buffType, _info.shipUpgradeData[ _itemIndex ].ReqItem.Value);
		
		needResource = pNeedResource;
		
		return ((pMyResource >= pNeedResource)?true:false);
	}

	/// 부족 자원 확보
	private void OnLack_Food()
	{
		// Each shortage handler opens the purchase dialog for its own resource.
		PurchaseResourceDlg.OpenFood();
	}

	private void OnLack_Oil()
	{
		PurchaseResourceDlg.OpenOil();
	}

	private void OnLack_Iron()
	{
		PurchaseResourceDlg.OpenIron();
	}

	private void OnLack_Silver()
	{
		PurchaseResourceDlg.OpenSilver();
	}
	
	private void OnLack_KeyItem()
	{
		if( ! IsEnableBuy )
		{
			return;
		}
	}

	/// <summary>
	/// Starts true so the buttons are not grayed before the first `UpdateResourceInfo`, which
	/// overwrites it.
	/// </summary>
	private bool IsEnableBuy = true;
	private void OnLack_Cannon()
	{
	}
	
	// forge update
	private void OnChangeForge(int kind, int count)
	{
		// The kind and count are ignored, and any forge change recomputes costs, including the
		// key-item count.
		UpdateResourceInfo();
	}

	#endregion

	public void Refresh_WithoutCreate()
	{
		// Redraws the slots from the stored `_info` without going through `SetGridData`.
		Refresh_GridItem();
	}

	// 갱신
	private void Refresh_GridItem()
	{
		// Without info or slot data nothing is redrawn, and the previous visuals remain.
		if( _info == null || _info.shipUpgradeData == null)
		{
			return;
		}

		ShipUpgrade2Dlg dlg = UIFormManager.Instance.GetUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg","UI Root");

		Ship shipInfo = null;
		ShipInfoData shipData = null;
		SHIP_UPGRADEINFO shipUpgradeInfo = null;

		// Each slot is drawn from its own entry. An empty entry hides the icon, shows the lock,
		// clears the level text and disables both the toggle and the frame.
		for( int i=0; i<4; ++i)
		{
			// 빈 아이템이면...
			if( null == _info.shipUpgradeData[i])
			{
				_sprIcon[i].enabled	= false;
				spriteIconLock[i].enabled = true;
				_lblUpNum[i].text = string.Empty;
				_btnUpgrade[i].enabled = false;
				_sprSelectFrame[i].enabled = false;

			}
			else
			{
				_btnUpgrade[i].enabled = true;
				_sprSelectFrame[i].enabled = true;
				_sprIcon[i].enabled = true;			// active
				_sprIcon[i].spriteName = Info.shipUpgradeData[i].Icon;			// icon
				spriteIconLock[i].enabled = false;


				// 개조 단계
				if( null != dlg.WorkInfo )
				{
					// When the dialog's running work has this slot's kind, the shared upgrade
					// effect is reparented under this toggle at its local origin. If several slots
					// match, the last one in the loop keeps it.
					if( dlg.WorkInfo.KIND == _info.shipUpgradeData[i].Kind )
					{
						dlg.UpgradeEffect.SetActive(true);
						dlg.UpgradeEffect.transform.parent = _btnUpgrade[i].transform;
						dlg.UpgradeEffect.transform.localPosition = Vector3.zero;
					}
				}				
				
				// The ship is looked up inside the loop. If it or its `ShipInfo` record is
				// missing, the method returns mid-loop, and later slots keep their previous state.
				shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(dlg.GetSelectShipID());				
				if (shipInfo == null)
				{
					return;
				}
				shipData = ShipInfo.Find(shipInfo.ShipKind);
				if (shipData == null)
				{
					return;
				}
				
				shipUpgradeInfo = shipInfo.GetShipUpgradeInfo_FromKindGroup(_info.shipUpgradeData[i].Group);
				
				int upgradeLevel = 0;
				int upgradeMaxLv = 0;
				int upgradeType = 0;
				upgradeType = _info.shipUpgradeData[i].UpgradeType;
				if( null != shipUpgradeInfo)
				{
					upgradeLevel = shipUpgradeInfo.UpgradeLevel;	// 현재 레벨
				}
				
				upgradeMaxLv = shipData.UpgradeMaxLv;	// MAX 레벨
				
				// A slot counts as master when the group level is at or above the ship's maximum.
				// Level 5 of 5 shows the master text, turns the toggle off and hides its effect.
				// Level 2 of 5 shows "2 / 5".
				bool bIsMasterItem = (upgradeLevel >= upgradeMaxLv) ? true : false;
				
				// 현재 레벨이 MAX 레벨이면...
				if( bIsMasterItem )
				{
					_lblUpNum[i].text = NTextManager.Instance.GetText("UI_SHIPUPGRADE_MASTER");
					_btnUpgrade[i].value = false;
					selectEffectObj[i].SetActive( false );
					
					if(null != _sprRound[i])
					{
						_sprRound[i].gameObject.SetActive( false );
					}
				}
				else
				{
					if(null != _sprRound[i])
					{
						_sprRound[i].gameObject.SetActive( true );
					}
					
					_lblUpNum[i].text = upgradeLevel + " / " + upgradeMaxLv;
				}
			}
		}
	}
	
	/// <summary>
	/// Reports whether the slot's group level on the selected ship has reached the ship's
	/// `UpgradeMaxLv`. Returns false when the ship or its `ShipInfo` record cannot be found.
	/// </summary>
	private bool IsMasterUpgradeItem(int itemIdx)
	{
		ShipUpgrade2Dlg dlg = UIFormManager.Instance.GetUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg","UI Root");
		Ship shipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(dlg.GetSelectShipID());		
		ShipInfoData shipData = null;
		SHIP_UPGRADEINFO shipUpgradeInfo = null;
		
		if (shipInfo == null)
		{
			return false;
		}
		shipData = ShipInfo.Find(shipInfo.ShipKind);
		if (shipData == null)
		{
			return false;
		}
		
		// 빈 아이템이면...
		if( null == _info.shipUpgradeData[itemIdx])
		{
			_sprIcon[itemIdx].enabled	= true;			// active
			_sprIcon[itemIdx].spriteName = Info.shipUpgradeData[itemIdx].Icon;			// icon
			spriteIconLock[itemIdx].enabled = false;
			return true;
		}
		
		shipUpgradeInfo = shipInfo.GetShipUpgradeInfo_FromKindGroup(_info.shipUpgradeData[itemIdx].Group);
		
		int upgradeLevel = 0;
		int upgradeMaxLv = 0;
		if( null != shipUpgradeInfo)
		{
			upgradeLevel = shipUpgradeInfo.UpgradeLevel;	// 현재 레벨
		}
		
		upgradeMaxLv = shipData.UpgradeMaxLv;	// MAX 레벨
		
		return (upgradeLevel >= upgradeMaxLv);
	}

	// [선택창] 정보 우측 확장  1,2,3 선택 판넬 셋 스프라이트	// idx : 0,1,2,3
	private void Set_SelectSprite_Ext1(int idx, bool bactive)
	{
		// The enum value is computed from the index, so `idx` 2 selects `Sprite_SelectFrame23`.
		// Only 0..3 map to the four frames.
		SetActive((Components)( (int)Components.Sprite_SelectFrame21 + idx), bactive);
	}
}
