/*
 * A UI form for the main-screen shop button bar. It binds its controls from the Components enum
 * and drives two pop-out child menus: one of shop buttons and one of event buttons, and opening
 * either menu closes the other. UIUpdate refreshes the drop box countdown every frame until the
 * countdown reaches zero, and on the territory stage it also checks the attendance notice. A
 * coroutine started in Open redraws the rotating purchase-event button once a second, and Close
 * stops it. The red notice on the main button is kept in step with the child-menu notices through
 * an active-changed callback.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using ValtaNix;
using Framework;
using Framework.CFSM;
using System.Collections;
using DEFINE;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;
using FlatBuffers;
using EVENT;
using System.Linq;
using Datas;

public class MainBmButtonDlg : UIForm
{
	/// <summary>
	/// Member values match the indexes of _listButton and _listBtnSprite, and they are also the
	/// keys in mainChildNoticeObjectManager. Reordering members would move notices onto different
	/// buttons.
	/// </summary>
	public enum ButtomChildMenu
	{
		MainChildMenuStart = 0,

		MainChildMenuShop = MainChildMenuStart,
		MainChildMenuDropBox,
		MainChildMenuGoldShop,
		MainChildMenuTemp1,
		MainChildMenuTemp2,
		MainChildMenuPeriodShop,
		MainChildMenuGrowthSupport,	// 성장 지원(성장지원 패키지 적용됨)
		MainChildMenuEnd = MainChildMenuGoldShop
	}
	
	/// <summary>
	/// True while the shop child menu is toggled open. SetToggleMainChild is the only method that
	/// writes it.
	/// </summary>
	private bool _bmToggle = false;
	/// <summary>
	/// Number of shop child buttons. SetChildButton sets it to 7, and OpenAnimationStart uses it to
	/// choose a clip.
	/// </summary>
	private int _btnCount = 0;
	private Animator _animator;
	private Animator _animatorFirstPurchase;

	UISprite Bm_Sprite_Back;

	UILabel _Label_Time;
	UILabel _Label_FirstPurchase_Time;

	private List<UIButton> _listButton = new List<UIButton>();
	private List<UISprite> _listBtnSprite = new List<UISprite>();
	private List<UISprite> _listLabelBackSprite = new List<UISprite>();
	private List<UILabel> _listLabel = new List<UILabel>();
	
	/// <summary>
	/// Whether UIUpdate keeps recomputing the drop box countdown. UpdateRewardTime clears it once
	/// the time runs out, and SetDropBoxRewardTime sets it again.
	/// </summary>
	bool _isTimeUpdate = true;
	GameObject _noticeMain;
	GameObject _buttonChild = null;
	GameObject _notiEffectDropBox = null;
	GameObject _notiEffectBM = null;
	/// <summary>
	/// Seconds added up since the last attendance-notice check. UpdateAttendanceNotice resets it to
	/// zero after each check.
	/// </summary>
	float fElapsedTime_attendance = 0.0f;

	UIGrid _mainParents;
	UIGrid _mainGrid;

	/// <summary>
	/// BindUIControls walks several ranges of this enum with ++ between a first and a last member.
	/// Each range therefore has to stay contiguous and in the same order as its list: Bm_Button_1
	/// through Bm_Button_GrowthSupport gives 7 buttons, and Label_Time1 through Label_Time6 gives 6
	/// labels.
	/// </summary>
	public enum Components
	{
		// Main_Main Bm_Main
		BM_Parents,
		Bm_MainButton,
		Label_Time,

		Notice_main,
		Notice_main_02,
		Notice_main_03,

		MainButton_02,			//상시 이벤트 타입
		MainButton_03,			//이벤트 타입
		MainButton_04,			//주력지원 타입

		Bm_Child,
		Bm_Button_1,
		Bm_Button_2,
		Bm_Button_3,
		Bm_Button_4,
		Bm_Button_5,
		Bm_Button_6,
		Bm_Button_GrowthSupport,
		Sprite_bm1,
		Sprite_bm2,
		Sprite_bm3,
		Sprite_bm4,
		Sprite_bm5,
		Sprite_bm6,
		Sprite_GrowthSupport,
		Label_Time1,
		Label_Time2,
		Label_Time3,
		Label_Time4,
		Label_Time5,
		Label_Time6,
		Sprite_Time1_Back,
		Sprite_Time2_Back,
		Sprite_Time3_Back,
		Sprite_Time4_Back,
		Sprite_Time5_Back,
		Sprite_Time6_Back,
		Notice_1,
		Notice_2,
		Notice_3,
		Notice_4,
		Notice_5,
		Notice_6,
		Notice_GrowthSupport,

		/// <summary>
		/// The four event buttons, from Bm_Button_1_02 to Bm_Button_PowerRakingEvent, are in the
		/// same order as the EVENT_BUTTON_CHILD values 0 to 3. SetChildButtonEvent depends on this
		/// and uses each enum value directly as a list index.
		/// </summary>
		Bm_Child_02,
		Bm_Button_1_02,
		Bm_Button_2_02,
		Bm_Button_GoldBounus,	// 임시이벤트 - 골드
		Bm_Button_PowerRakingEvent, // 임시이벤트 - 파워
		Sprite_bm1_02,
		Sprite_bm2_02,
		Sprite_GoldBounus,	// 골드
		Sprite_PowerRakingEvent, // 파워

		Label_Time1_02,
		Label_Time2_02,
		Label_Time_GoldBounus,	// 골드
		Label_PowerRakingEvent, // 파워

		Notice_1_02,
		Notice_2_02,
		Notice_GoldBounus,
		Notice_PowerRakingEvent,

		Bm_Button_Back,
		Bm_Sprite_Back,

		Bm_Button_Back_02,
		Bm_Button_Back_02_Back,

		Label_03,
		Sprite_Back_03,

		FX_BM_RFM_02,
		FX_BM_1Plue1,
		FX_BM_Gold,

		Sprite_Icon_03,
	}

	/// <summary>
	/// Holds the effect, icon, notice and countdown objects of the rotating purchase-event button,
	/// so UpdateFirstPurchaseEventRolling can switch them one at a time.
	/// </summary>
	PrefabGameObjectManager<Components> rollingObjectManager = new PrefabGameObjectManager<Components>();

	/// <summary>
	/// The rolling event type drawn last time. Close resets it to 0, so the first pass after
	/// reopening counts as a type change and redraws the button.
	/// </summary>
	uint befRollingEventType = 0;

	/// <summary>
	/// Handle to the once-a-second rolling coroutine. Null means no coroutine is running, and Open
	/// checks for this so it never starts a second one.
	/// </summary>
	Coroutine rollingCoroutineStep = null;

	/// <summary>
	/// The main bar buttons. Every active change goes through OnMainButtonActiveChanged, which
	/// repositions the parent grid.
	/// </summary>
	private PrefabGameObjectManager<Components> mainButtomObjectManager = new PrefabGameObjectManager<Components>();

	private PrefabGameObjectManager<ButtomChildMenu> mainChildNoticeObjectManager = new PrefabGameObjectManager<ButtomChildMenu>();

	/// <summary>
	/// Seconds left until the next drop box reward, as last computed by UpdateRewardTime.
	/// </summary>
	private long _remainSec = 0;

	#region EVENT

	private List<UIButton> _listButtonEvent = new List<UIButton>();
	private List<UISprite> _listBtnSpriteEvent = new List<UISprite>();
	private List<UILabel> _listLabelEvent = new List<UILabel>();
	private List<GameObject> _noticeEffectEventList = new List<GameObject>();
	private List<GameObject> _noticeChildEvent = new List<GameObject>();

	private int _btnCountEvent = 0;
	private bool _eventToggle = false;

	/// <summary>
	/// Stays false until onSceneChange reports a scene other than FieldStage. Until then
	/// UpdateFirstPurchaseEventRolling refreshes the rolling info but draws nothing.
	/// </summary>
	private bool _isProcessFirstPurchaseEvent = false;

	GameObject _buttonChildEvent = null;
	UIGrid _secondGrid;
	UISprite _secondSpriteBack;

	/// <summary>
	/// Values are list indexes into _listButtonEvent, _listBtnSpriteEvent and _noticeChildEvent.
	/// MAX is the count used as the loop bound in SetChildButtonEvent.
	/// </summary>
	private enum EVENT_BUTTON_CHILD : int
	{
		ATTENDANCE = 0,
		EVENTLIST = 1,
		PAYBACK_EVENT = 2,
		RANK_EVENT = 3,

		MAX
	}

	/// <summary>
	/// Groups one event button's root, sprite, time label and notice under its event type.
	/// </summary>
	private class Item
	{
		public EVENT_BUTTON_CHILD EventType;
		public Transform Root;
		public UISprite mainSprite;
		public UILabel Label_Time;
		public Transform Notice;

		public Item(EVENT_BUTTON_CHILD EventType, Transform root, UISprite mainSprite, UILabel label_Time, Transform notice)
		{
			this.EventType = EventType;
			this.Root = root;
			this.mainSprite = mainSprite;
			this.Label_Time = label_Time;
			this.Notice = notice;
		}
	}

	List<Item> secondGridItems = new List<Item>();
	#endregion

	/// <summary>
	/// Returns early while IsStatic is false. Init sets IsStatic only after _Label_Time and the
	/// other controls have been fetched, so the timer refresh waits until those exist.
	/// </summary>
	private void OnEnable() 
	{
		if (IsStatic == false)
			return;

		UpdateRewardTime();
	}

	/// <summary>
	/// Binding order matters. _buttonChild is fetched before its UIGrid is read, and each button,
	/// sprite and label is hidden as it is added to its list. The lists are filled by index, so
	/// later code can address them with the positions that the enums define.
	/// </summary>
	public override void BindUIControls()
	{
		base.BindUIControls ();
		BindControl<Components>();
		
		_buttonChild = GetGameObject(Components.Bm_Child);
		_buttonChildEvent = GetGameObject(Components.Bm_Child_02);

		secondGridItems.Add(new Item(EVENT_BUTTON_CHILD.ATTENDANCE, GetControl<Transform>(Components.Bm_Button_1_02), GetControl<UISprite>(Components.Sprite_bm1_02), GetControl<UILabel>(Components.Label_Time1_02), GetControl<Transform>(Components.Notice_1_02)) );
		secondGridItems.Add(new Item(EVENT_BUTTON_CHILD.EVENTLIST, GetControl<Transform>(Components.Bm_Button_1_02), GetControl<UISprite>(Components.Sprite_bm1_02), GetControl<UILabel>(Components.Label_Time1_02), GetControl<Transform>(Components.Notice_2_02)) );
		secondGridItems.Add(new Item(EVENT_BUTTON_CHILD.RANK_EVENT, GetControl<Transform>(Components.Bm_Button_PowerRakingEvent), GetControl<UISprite>(Components.Sprite_PowerRakingEvent), GetControl<UILabel>(Components.Label_PowerRakingEvent), GetControl<Transform>(Components.Notice_PowerRakingEvent)) );
		secondGridItems.Add(new Item(EVENT_BUTTON_CHILD.PAYBACK_EVENT, GetControl<Transform>(Components.Bm_Button_GoldBounus), GetControl<UISprite>(Components.Sprite_GoldBounus), GetControl<UILabel>(Components.Label_Time_GoldBounus), GetControl<Transform>(Components.Notice_GoldBounus)) );

		GameObject temp = GetGameObject(Components.BM_Parents);
		this._mainParents = temp.GetComponent<UIGrid>();
		this._mainGrid = this._buttonChild.GetComponent<UIGrid>();
		this.Bm_Sprite_Back = GetControl<UISprite>(Components.Bm_Sprite_Back);
		SetActive(Components.Bm_Child_02, false);
		SetActive(Components.Bm_Button_Back_02, false);
		this._secondGrid = this._buttonChildEvent.GetComponent<UIGrid>();
		this._secondSpriteBack = GetControl<UISprite>(Components.Bm_Button_Back_02_Back);

		int x = 0;

		// Adds 7 buttons and hides each one. SetChildButton later decides which of them to show.
		for (Components i = Components.Bm_Button_1; i <= Components.Bm_Button_GrowthSupport; ++i)
		{
			_listButton.Add(GetControl<UIButton>(i));
			_listButton[x++].SetActive(false);
		}

		x = 0;

		for (Components i = Components.Sprite_bm1; i <= Components.Sprite_GrowthSupport; ++i)
		{
			_listBtnSprite.Add(GetControl<UISprite>(i));
			_listBtnSprite[x++].SetActive(false);
		}

		x = 0;

		// Only 6 labels exist against 7 buttons, so index 6 (growth support) has no time label.
		// SetButtonText checks for this.
		for (Components i = Components.Label_Time1; i <= Components.Label_Time6; ++i)
		{
			_listLabel.Add(GetControl<UILabel>(i));
			_listLabel[x++].enabled = false;
		}

		x = 0;

		for (Components i = Components.Sprite_Time1_Back; i <= Components.Sprite_Time6_Back; ++i)
		{
			_listLabelBackSprite.Add(GetControl<UISprite>(i));
			_listLabelBackSprite[x++].SetActive(false);
		}

		/** EVENT **/
		x = 0;

		// Adds a null placeholder for each event button, which keeps _noticeEffectEventList the
		// same length as _listButtonEvent.
		for (Components i = Components.Bm_Button_1_02; i <= Components.Bm_Button_PowerRakingEvent; ++i)
		{
			_listButtonEvent.Add(GetControl<UIButton>(i));
			_listButtonEvent[x++].SetActive(false);
			_noticeEffectEventList.Add(null);
		}

		x = 0;

		for (Components i = Components.Sprite_bm1_02; i <= Components.Sprite_PowerRakingEvent; ++i)
		{
			_listBtnSpriteEvent.Add(GetControl<UISprite>(i));
			_listBtnSpriteEvent[x++].SetActive(false);
		}

		x = 0;

		for (Components i = Components.Label_Time1_02; i <= Components.Label_PowerRakingEvent; ++i)
		{
			_listLabelEvent.Add(GetControl<UILabel>(i));
			_listLabelEvent[x++].enabled = false;
		}

		x = 0;

		for (Components i = Components.Notice_1_02; i <= Components.Notice_PowerRakingEvent; ++i)
		{
			_noticeChildEvent.Add(GetGameObject(i));
			_noticeChildEvent[x++].SetActive(false);
		}

		/** End EVENT **/

		_noticeMain = GetGameObject(Components.Notice_main);

		// These objects are registered under their own Components keys, so the rolling method can
		// toggle them by name.
		rollingObjectManager.Add(Components.FX_BM_RFM_02, GetGameObject(Components.FX_BM_RFM_02));
		rollingObjectManager.Add(Components.FX_BM_1Plue1, GetGameObject(Components.FX_BM_1Plue1));
		rollingObjectManager.Add(Components.FX_BM_Gold, GetGameObject(Components.FX_BM_Gold));

		rollingObjectManager.Add(Components.Sprite_Icon_03, GetGameObject(Components.Sprite_Icon_03));
		rollingObjectManager.Add(Components.Notice_main_03, GetGameObject(Components.Notice_main_03));
		rollingObjectManager.Add(Components.Label_03, GetGameObject(Components.Label_03));
		rollingObjectManager.Add(Components.Sprite_Back_03, GetGameObject(Components.Sprite_Back_03));

		// GameObject 초기화는 가능하면 Open할 때 해주세요.

		// MainBmButton

		mainButtomObjectManager.AddActiveChangedEvent(OnMainButtonActiveChanged);

		// The callback is registered before these Adds, so any active change on the main buttons
		// triggers a grid reposition.
		mainButtomObjectManager.Add(Components.Bm_MainButton, GetGameObject(Components.Bm_MainButton));
		mainButtomObjectManager.Add(Components.MainButton_02, GetGameObject(Components.MainButton_02));
		mainButtomObjectManager.Add(Components.MainButton_03, GetGameObject(Components.MainButton_03));
		mainButtomObjectManager.Add(Components.MainButton_04, GetGameObject(Components.MainButton_04));

		// ChildButtonNotice

		mainChildNoticeObjectManager.Add(ButtomChildMenu.MainChildMenuStart, GetGameObject(Components.Notice_1));
		mainChildNoticeObjectManager.Add(ButtomChildMenu.MainChildMenuDropBox, GetGameObject(Components.Notice_2));
		mainChildNoticeObjectManager.Add(ButtomChildMenu.MainChildMenuGoldShop, GetGameObject(Components.Notice_3));
		mainChildNoticeObjectManager.Add(ButtomChildMenu.MainChildMenuTemp1, GetGameObject(Components.Notice_4));
		mainChildNoticeObjectManager.Add(ButtomChildMenu.MainChildMenuTemp2, GetGameObject(Components.Notice_5));
		mainChildNoticeObjectManager.Add(ButtomChildMenu.MainChildMenuPeriodShop, GetGameObject(Components.Notice_6));
		mainChildNoticeObjectManager.Add(ButtomChildMenu.MainChildMenuGrowthSupport, GetGameObject(Components.Notice_GrowthSupport));
		// The callback is registered after _noticeMain is fetched, because UpdateMainNotice reads
		// it. The notices are then hidden so that every child notice starts off.
		mainChildNoticeObjectManager.AddActiveChangedEvent(UpdateMainNotice);
		mainChildNoticeObjectManager.SetActiveAll(false);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents ();
		
		// Bm_MainButton opens the shop child menu, and MainButton_02 opens the event child menu.
		// The other bindings are direct actions.
		BindEvent<UIButton> ( Components.Bm_MainButton, OnClick_Toggle );

		BindEvent<UIButton> ( Components.Bm_Button_1, OnClick_BmButton1 );
		BindEvent<UIButton> ( Components.Bm_Button_2, OnClick_BmButton2 );
		BindEvent<UIButton> ( Components.Bm_Button_3, OnClick_BmButton3 );
		BindEvent<UIButton> ( Components.Bm_Button_4, OnClick_BmButton4 );
		BindEvent<UIButton> ( Components.Bm_Button_5, OnClick_BmButton5 );
		BindEvent<UIButton> ( Components.Bm_Button_6, OnClick_BmButton6 );
		BindEvent<UIButton> ( Components.Bm_Button_GrowthSupport, OnClick_BmButtonGrowthSupport );
		BindEvent<UIButton> ( Components.MainButton_03, OnClick_MainButton3 );
		BindEvent<UIButton> ( Components.MainButton_04, OnClick_MainButton4 );

		BindEvent<UIButton> ( Components.MainButton_02, OnClick_ToggleEvent );

		BindEvent<UIButton> ( Components.Bm_Button_1_02, OnClick_EventButton1 );
		BindEvent<UIButton> ( Components.Bm_Button_2_02, OnClick_EventButton2 );
		BindEvent<UIButton> ( Components.Bm_Button_PowerRakingEvent, OnClick_EventButton3 );

		BindEvent<UIButton> ( Components.Bm_Button_GoldBounus, OnClick_GoldBounus );
	}

	public override void Init()
	{
		base.Init();

		_Label_Time = GetControl<UILabel>(Components.Label_Time);
		_Label_FirstPurchase_Time = GetControl<UILabel>(Components.Label_03);

		_animator = GetComponent<Animator>();
		
		GameObject temp = GetGameObject(Components.MainButton_03);
		_animatorFirstPurchase = temp.GetComponent<Animator>();

		// The alarm effect is acquired only when none is held. Close returns it to FXManager and
		// clears the field.
		if (null == _notiEffectBM)
		{
			_notiEffectBM = FXManager.Instance.AcquireInstance( Recycler.KIND_OBJ.FX_MAIN_BUTTON_ALARM, GetControl<UIButton>(Components.Bm_Button_1).gameObject );
		}

		// Setting IsStatic last lets OnEnable refresh the timer from this point on.
		IsStatic = true;
	}

	public override void Open()
	{
		base.Open();

		// Subscribed on each Open, as Close unsubscribes: a form closed and opened again still
		// follows the scene changes.
		if (GameMain.Instance != null)
		{
			GameMain.Instance.onChangeScene -= onSceneChange;
			GameMain.Instance.onChangeScene += onSceneChange;
		}

		// Main Button Set
		ButtonActivation();

		// Child Button Set

		CloseChildButton();

		if (rollingCoroutineStep == null)
			rollingCoroutineStep = Util.StaticCoroutine.DoCoroutine(CoUpdateFirstPurchaseEventRolling());

		// The purchase listener added here is removed in Close. As a result, MainButton_04 shows
		// or hides right after a purchase while the form is open.
		PopupShopItem item = NrTSingleton<User>.Instance.PopupShop.GetShopItemByShopType(PopupShop.POPUP_SHOP_TYPE.TERRITORY_STAGE_COME_POPUP);
		if (item != null)
			item.OnPurchaseEvent += OnTerritoryStageComePopupChecker;

		mainButtomObjectManager.SetActive(Components.MainButton_04, item != null && item.IsAvailableForPurchase());
	}

	public override void Close()
	{
		// Unsubscribe before base.Close, matching the subscription added in Open.
		if (GameMain.Instance != null)
			GameMain.Instance.onChangeScene -= onSceneChange;

		base.Close();

		// Main Button Set
		ButtonActivation();

		// Child Button Set
		CloseChildButton();

		SetEffectDropBox(false);

		if( null != _notiEffectBM )
		{
			FXManager.Instance.ReleaseInstance( Recycler.KIND_OBJ.FX_MAIN_BUTTON_ALARM, _notiEffectBM );
			_notiEffectBM = null;
		}

		// Stops the rolling coroutine so that it does not keep running while the form is closed.
		// Open starts a new one.
		if (rollingCoroutineStep != null)
		{
			Util.StaticCoroutine.KillCoroutine(rollingCoroutineStep);
			rollingCoroutineStep = null;
		}

		befRollingEventType = 0;

		PopupShopItem item = NrTSingleton<User>.Instance.PopupShop.GetShopItemByShopType(PopupShop.POPUP_SHOP_TYPE.TERRITORY_STAGE_COME_POPUP);
		if (item != null)
			item.OnPurchaseEvent -= OnTerritoryStageComePopupChecker;
	}

	public override void UIUpdate()
	{
		base.UIUpdate();

		// After the countdown reaches zero this stays false, so the label keeps its reward text
		// and is not redrawn every frame.
		if (_isTimeUpdate)
		{
			UpdateRewardTime();
		}

		// Attendance notices are polled only on the territory stage, and UpdateAttendanceNotice
		// throttles the polling to once a second.
		if(GameMain.Instance.mainStage.Equals("TerritoryStage"))
		{
			UpdateAttendanceNotice();
		}
	}

	public override void OnLanguageChange()
	{
		base.OnLanguageChange();
		
		// SetChildButton fetches the button texts again by key, and UpdateRewardTime redraws the
		// time and reward labels in the new language.
		SetChildButton();

		UpdateRewardTime();
	}

	/// <summary>
	/// Repositions the parent grid whenever a main button is shown or hidden, so the remaining
	/// buttons close the gap.
	/// </summary>
	private void OnMainButtonActiveChanged(Components component, bool isActive, bool isChangeActive)
	{
		_mainParents.Reposition();
	}
	
	/// <summary>
	/// Shows MainButton_04 only while the territory-stage popup item exists and can still be
	/// bought. The item's purchase event and OnCastleLevelUp both call this method.
	/// </summary>
	public void OnTerritoryStageComePopupChecker()
	{
		PopupShopItem item = NrTSingleton<User>.Instance.PopupShop.GetShopItemByShopType(PopupShop.POPUP_SHOP_TYPE.TERRITORY_STAGE_COME_POPUP);
		mainButtomObjectManager.SetActive(Components.MainButton_04, item != null && item.IsAvailableForPurchase());
	}


	public void OnCastleLevelUp()
	{
		OnTerritoryStageComePopupChecker();
	}

	/// <summary>
	/// On FieldStage, only the main shop button is left showing and rolling updates are paused. On
	/// any other scene, rolling is resumed and the event and purchase buttons are refreshed
	/// straight away.
	/// </summary>
	private void onSceneChange(CoState state)
	{
		if (state.stateName.Equals("FieldStage"))
		{
			mainButtomObjectManager.SetActiveAll(false);
			mainButtomObjectManager.SetActive(Components.Bm_MainButton, true);
			_isProcessFirstPurchaseEvent = false;
		}
		else
		{
			_isProcessFirstPurchaseEvent = true;

			UpdateEvent();
			UpdateFirstPurchaseEvent();

		}
	}

	/// <summary>
	/// The isUpdate parameter is not read. Each tick passes true, so the rolling method skips
	/// redraws that would change nothing.
	/// </summary>
	private IEnumerator CoUpdateFirstPurchaseEventRolling(bool isUpdate = false)
	{
		while (true)
		{
			UpdateFirstPurchaseEventRolling(true);
			yield return YieldInstructionCache.WaitForSeconds(1f);
		}
	}

	/// <summary>
	/// The rolling info is advanced before the early return, so it keeps moving while the form is
	/// hidden or rolling is paused. Type 1 is the first-purchase event and uses the user's notice
	/// flag. Type 2 is the special product, which never shows a notice. Any other type hides
	/// MainButton_03.
	/// </summary>
	private void UpdateFirstPurchaseEventRolling(bool isUpdate = false)
	{
		NrTSingleton<User>.Instance.purchaseEventRollingInfo.UpdateEventType();

		if (_isProcessFirstPurchaseEvent == false || gameObject.activeInHierarchy == false)
			return;

		uint type = NrTSingleton<User>.Instance.purchaseEventRollingInfo.rollingEventType;
		
		bool isNotice = false;
		bool firstPuchase = false;
		bool spProductBM = false;
		switch (type)
		{
			
		case 1:
			firstPuchase = true; //첫구매
			isNotice = NrTSingleton<User>.Instance.IsNoticeFirstPurchase;
			break;
		case 2:
			spProductBM = true; //스페셜
			isNotice = false;
			break;
		default:
			break;
		}

		mainButtomObjectManager.SetActive(Components.MainButton_03, firstPuchase || spProductBM);

		bool isRefreshTime = NrTSingleton<User>.Instance.purchaseEventRollingInfo.refreshTime > 0;

		// A redraw is skipped only when the type is unchanged, the call comes from the coroutine,
		// and there is no refresh time. For example: if a tick arrives with type still 1 and
		// refreshTime 0, the method returns here. With refreshTime above 0, every tick passes so
		// the countdown label advances.
		if (befRollingEventType != type)
		{
			befRollingEventType = type;
		}
		else if (isUpdate == true && isRefreshTime == false)
		{
			return;
		}

		// All effect objects and the icon are turned off before the branch. Nothing below turns
		// them back on.
		rollingObjectManager.SetActive(Components.FX_BM_RFM_02, false);
		rollingObjectManager.SetActive(Components.FX_BM_1Plue1, false);
		rollingObjectManager.SetActive(Components.FX_BM_Gold, false);
		rollingObjectManager.SetActive(Components.Sprite_Icon_03, false);

		if (_animatorFirstPurchase != null)
		{

			if(firstPuchase)//첫구매
			{
				// The change animation restarts only when the current layer-0 state lacks the
				// FX_Bm03_RFM tag. This keeps the clip from being restarted on every tick while it
				// is already showing.
				if (!_animatorFirstPurchase.GetCurrentAnimatorStateInfo(0).IsTag("FX_Bm03_RFM"))
				{
					_animatorFirstPurchase.Rebind();
					_animatorFirstPurchase.Play("FX_UI_MainButton_03_Change", 0, 0);
					_animatorFirstPurchase.SetInteger("Bm03",0);
				}
			}
			else if(spProductBM)//스페셜구매
			{
				if (!_animatorFirstPurchase.GetCurrentAnimatorStateInfo(0).IsTag("FX_Bm03_RFM"))
				{
					_animatorFirstPurchase.Rebind();
					_animatorFirstPurchase.Play("FX_UI_MainButton_03_Change", 0, 0);
					_animatorFirstPurchase.SetInteger("Bm03",0);
				}
			}
		}

		rollingObjectManager.SetActive(Components.Notice_main_03, isNotice);

		if (isRefreshTime == true)
		{
			// Converts the refresh time into seconds left and formats the result for the countdown
			// label.
			long remainSec = PublicMethod.leftUTCDueDay( NrTSingleton<User>.Instance.purchaseEventRollingInfo.refreshTime );
			_Label_FirstPurchase_Time.text = PublicMethod.TimeToString(remainSec);
		}

		rollingObjectManager.SetActive(Components.Label_03, isRefreshTime);
		rollingObjectManager.SetActive(Components.Sprite_Back_03, isRefreshTime);
	}

	/// <summary>
	/// Passes false so that the redraw always runs, even when the rolling type has not changed.
	/// </summary>
	public void UpdateFirstPurchaseEvent()
	{
		UpdateFirstPurchaseEventRolling(false);
	}

	#region Main BM Child
	/// <summary>
	/// This body is empty, so every call from the drop box and close code has no effect.
	/// </summary>
	private void SetEffectDropBox( bool bShow )
	{
	}
	
	/// <summary>
	/// The index has to be valid for both the label list and the back-sprite list. Index 6 has no
	/// label, so the call is ignored for it.
	/// </summary>
	private void SetButtonText(int index, string textKey)
	{
		if (index < 0 || index >= _listLabel.Count || index >= _listLabelBackSprite.Count) return;

		_listLabel[index].enabled = true;
		_listLabelBackSprite[index].SetActive(true);
		_listLabel[index].text = NTextManager.Instance.GetText(textKey);
	}

	/// <summary>
	/// All 7 buttons are shown first. Gold shop, temp1 and temp2 (indexes 2 to 4) are then hidden,
	/// and growth support (6) is shown only while the castle-level-up item can be bought. That
	/// leaves 3 or 4 visible buttons.
	/// </summary>
	private void SetChildButton()
	{
		_btnCount = 7;
		for (int i = 0; i < _btnCount; ++i)
		{
			_listButton[i].SetActive(true);
			_listBtnSprite[i].SetActive(true);
		}
		
		SetButtonText(0, "UI_SUPPLY_BUTTON_PACKAGESHOP"); //"상점"
		
		// The drop box notice is lit once its reward time has passed, meaning the seconds left are
		// zero or below.
		bool isNotice = PublicMethod.leftUTCDueDay(NrTSingleton<User>.Instance.dropBoxRewardTime) <= 0;
		mainChildNoticeObjectManager.SetActive(ButtomChildMenu.MainChildMenuDropBox, isNotice);

		_listButton[2].SetActive(false);
		_listBtnSprite[2].SetActive(false);

		_listButton[3].SetActive(false);
		_listBtnSprite[3].SetActive(false);

		_listButton[4].SetActive(false);
		_listBtnSprite[4].SetActive(false);
		
		SetButtonText(5, "UI_PERIOD_BUTTON"); //"기간 제한"

		var item = NrTSingleton<User>.Instance.PopupShop.GetShopItemByShopType(PopupShop.POPUP_SHOP_TYPE.CASTLE_LEVEL_UP_POPUP);
		bool isAvailableForPurchase = false;
		if (item != null && item.IsAvailableForPurchase())
		{
			isAvailableForPurchase = true;
		}
		
		_listButton[6].SetActive(isAvailableForPurchase);

		// Buttons are counted with activeInHierarchy. While _buttonChild is closed the count is 0,
		// so the back plate is hidden. The width is 100 per button plus 20: four visible buttons
		// give 420.
		int count = GetCountMainButtons();
		if (count > 0)
		{
			SetActive(Components.Bm_Button_Back, true);
			_mainGrid.Reposition();
			Bm_Sprite_Back.width = 100 * GetCountMainButtons() + 20;
		}
		else
		{
			SetActive(Components.Bm_Button_Back, false);
		}
	}
	
	/// <summary>
	/// Replaces the click handler on the UIEventListener of the button at this index and swaps its
	/// sprite.
	/// </summary>
	private void SetEventButton(int iIndex, string spriteName, UIEventListener.VoidDelegate pCallBack)
	{
		GameObject buttonObject = _listButton[iIndex].gameObject;
		_listBtnSprite[iIndex].spriteName = spriteName;
		UIEventListener.Get(buttonObject).onClick = pCallBack;
	}

	/// <summary>
	/// _buttonChild is activated before SetChildButton runs, so that method's count sees the
	/// buttons as visible. On opening, the event menu is closed. That call cannot recurse back
	/// here, because SetToggleEventChild only calls this method when it is opening.
	/// </summary>
	private void SetToggleMainChild( bool isEnable )
	{
		_bmToggle = isEnable;
		_buttonChild.SetActive( _bmToggle );
		
		SetChildButton();

		if (_bmToggle)
		{
			SetToggleEventChild(false);

			// Asks the server for shop info each time the menu opens, and shows the drop box time
			// label at index 1.
			HttpRequest.Instance.RequestShopInfo();
			_listLabel[1].enabled = true;
			_listLabelBackSprite[1].SetActive(true);
		}
	}

	private void OnClick_Toggle(GameObject sender)
	{
		AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE );

		SetToggleMainChild(!_bmToggle);

		// Notifies an open guide arrow that the shop button was clicked, so it can close under its
		// CLICK_BM condition.
		GuideArrowDlg dlg = UIFormManager.Instance.FindUIForm<GuideArrowDlg>("GuideArrowDlg");
		if( null != dlg )
		{
			dlg.Click( GuideArrowDlg.CloseCondition.CLICK_BM );
		}
	}

	public bool IsShowChildButton()
	{
		if(null == _buttonChild)
		{
			return false;
		}

		return _buttonChild.activeInHierarchy;
	}

	/// <summary>
	/// Reads _buttonChild without a null check, so it expects BindUIControls to have run first.
	/// </summary>
	public void CloseChildButton()
	{
		if(_buttonChild.activeInHierarchy)
		{
			SetToggleMainChild(false);
		}
	}

	public bool IsShowChildButtonAll()
	{
		if(null == _buttonChild)
		{
			return false;
		}

		if(null == _buttonChildEvent)
		{
			return false;
		}

		return (_buttonChild.activeInHierarchy || _buttonChildEvent.activeInHierarchy);
	}

	public void CloseChildButtonAll()
	{
		CloseChildButton();
		CloseChildButtonEvent();
	}

	public void SetActiveGrowthSupportNotice(bool isActive)
	{
		mainChildNoticeObjectManager.SetActive(ButtomChildMenu.MainChildMenuGrowthSupport, isActive);
	}
	
	#region SetChildButtonText
	/// <summary>
	/// Requests the package list when the main shop is active. Otherwise it sets the no-product
	/// alarm text on PopUpAlarmDlg. In both cases the menu is closed afterwards.
	/// </summary>
	private void OnClick_BmButton1(GameObject go)
	{
		if (NrTSingleton<User>.Instance.IsActiveMainShop())
		{
			NrTSingleton<User>.Instance.PackageShop.SendGS_SHOP_PACKAGE_LIST_GET_REQ(DEFINE.GameDefine.eSHOP_TYPE.NONE, PackageShop.PAYMENT_LOG_ENTRY_ROUTE.BM_BUTTON);
		}
		else
		{
			PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			if (alarmDlg != null)
			{
				alarmDlg.Set( NTextManager.Instance.GetText("UI_PACKAGESHOP_MESSAGE_NO_PRODUCT") , "Round_Alarm" , UICom_AlarmInfo.ALARM_TYPE.NONE , "Atlas_Common" , string.Empty );
			}
		}

		CloseChildButton();
	}

	private void OnClick_BmButton2(GameObject go)
	{
		// 가이드 중지
		GuideArrowDlg dlg = UIFormManager.Instance.FindUIForm<GuideArrowDlg>("GuideArrowDlg");
		if( null != dlg )
		{
			dlg.Click( GuideArrowDlg.CloseCondition.CLICK_BM );
		}

		// A negative drop count returns at once and leaves the menu open.
		if(NrTSingleton<User>.Instance.dropBoxdropCount < 0)
		{
			return;
		}

		PopUpAlarmDlg alarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
		if (alarmDlg == null)
		{
			return;
		}

		// If the drop box was already called or is full, the alarm text is set and no request is
		// sent. The sound and close still run if the drop box has disappeared.
		bool isRequestCall = true;
		if (NrTSingleton<User>.Instance.IsDropBoxCalled())
		{
			alarmDlg.Set(NTextManager.Instance.GetText("UI_DROPBOX_MESSAGE_CANNOT_CALLED_NOREADY"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			isRequestCall = false;
		}
		else if (NrTSingleton<User>.Instance.IsDropBoxDropMax())
		{
			alarmDlg.Set(NTextManager.Instance.GetText("UI_DROPBOX_MESSAGE_CANNOT_CALLED_FULL"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			isRequestCall = false;
		}

		// Returns while the drop box unit has not disappeared, with no sound and the menu left
		// open.
		if (false == TerritoryUnit_DropBox.IsDropboxDisappear())
			return;

		PublicSoundMethod.PlayUI("ui_button_dropbox", AudioManager.ePlayType.FORCE);

		if (isRequestCall)
		{
			// Sends the current drop count in the request and expects GS_CALLED_DROPBOX_DROP_ACK
			// in reply.
			NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_CALLED_DROPBOX_DROP_REQ>(ePACKET_ID.GS_CALLED_DROPBOX_DROP_REQ, ePACKET_ID.GS_CALLED_DROPBOX_DROP_ACK, () =>
			{
				return PROTOCOL.FLATBUFFERS.GS_CALLED_DROPBOX_DROP_REQ.CreateGS_CALLED_DROPBOX_DROP_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.dropBoxdropCount);
			}, false);
		}

		CloseChildButton();
	}

	private void OnClick_BmButton3(GameObject go)
	{
		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_FIRST_EVENT);

		CloseChildButton();
	}

	private void OnClick_BmButton4(GameObject go)
	{
		CloseChildButton();
	}

	private void OnClick_BmButton5(GameObject go)
	{
		CloseChildButton();
	}

	private void OnClick_BmButton6(GameObject go)
	{
		NrTSingleton<User>.Instance.PackageShop.SendGS_SHOP_PACKAGE_LIST_GET_REQ(DEFINE.GameDefine.eSHOP_TYPE.PERIOD_PRODUCT_SHOP, PackageShop.PAYMENT_LOG_ENTRY_ROUTE.BM_BUTTON);

		CloseChildButton();
	}

	/// <summary>
	/// Opens the castle-level-up popup when it exists. The growth-support notice is cleared even
	/// when no item is found.
	/// </summary>
	private void OnClick_BmButtonGrowthSupport(GameObject go)
	{
		var item = NrTSingleton<User>.Instance.PopupShop.GetShopItemByShopType(PopupShop.POPUP_SHOP_TYPE.CASTLE_LEVEL_UP_POPUP);
		if (item != null)
		{
			NrTSingleton<User>.Instance.PopupShop.ShowPopupShop(item);
		}
		SetActiveGrowthSupportNotice(false);

		CloseChildButton();
	}

	#endregion

	/// <summary>
	/// Reads the same rollingEventType as UpdateFirstPurchaseEventRolling. Type 1 opens the event
	/// popup and clears the first-purchase notice flag, so Notice_main_03 is hidden on the next
	/// redraw. Type 2 requests the special shop list. Any other value does nothing.
	/// </summary>
	private void OnClick_MainButton3(GameObject go)
	{
		switch (NrTSingleton<User>.Instance.purchaseEventRollingInfo.rollingEventType)
		{
		case 1:

			UIFormManager.Instance.OpenUIForm<EventPopupDlg>("EventPopupDlg", "UI Root", true);
			NrTSingleton<User>.Instance.IsNoticeFirstPurchase = false;
			break;
		case 2:
			NrTSingleton<User>.Instance.PackageShop.SendGS_SHOP_PACKAGE_LIST_GET_REQ(DEFINE.GameDefine.eSHOP_TYPE.SPECIAL_SHOP, PackageShop.PAYMENT_LOG_ENTRY_ROUTE.MISSION_PURCHASE_BUTTON);
			break;
		}
	}

	/// <summary>
	/// Opens the territory-stage popup when the item exists. Whether the button itself stays
	/// visible is decided by OnTerritoryStageComePopupChecker.
	/// </summary>
	private void OnClick_MainButton4(GameObject go)
	{
		var item = NrTSingleton<User>.Instance.PopupShop.GetShopItemByShopType(PopupShop.POPUP_SHOP_TYPE.TERRITORY_STAGE_COME_POPUP);
		if (item != null)
		{
			NrTSingleton<User>.Instance.PopupShop.ShowPopupShop(item);
		}
	}

	/// <summary>
	/// Hides the main shop button on the world-map stage and shows it everywhere else.
	/// </summary>
	private void ButtonActivation()
	{
		bool isActiveMainButton = true;

		//세계지도
		if (GameMain.IsWorldMapStage == true)
			isActiveMainButton = false;

		mainButtomObjectManager.SetActive(Components.Bm_MainButton, isActiveMainButton);
	}
	#endregion
		
	/// <summary>
	/// Anchors are refreshed before the rebind. A clip plays only for _btnCount values from 1 to 4;
	/// any other count only rebinds.
	/// </summary>
	private void OpenAnimationStart()
	{
		UpdateAnchors();

		_animator.Rebind();
		switch (_btnCount)
		{
			case 1:
				_animator.Play("MainBuildSelectDlg_1Set", 0, 0);
				break;
			case 2:
				_animator.Play("MainBuildSelectDlg_2Set", 0, 0);
				break;
			case 3:
				_animator.Play("MainBuildSelectDlg_3Set", 0, 0);
				break;
			case 4:
				_animator.Play("MainBuildSelectDlg_4Set", 0, 0);
				break;
		}
	}

	/// <summary>
	/// Dynamically Update Anchor Position.
	/// </summary>
	public void UpdateAnchors()
	{
		// Entries are checked for null because each list can hold controls that GetControl did not
		// find.
		for (int i = 0; i < _listLabel.Count; i++ )
		{
			if (null != _listLabel[i])
				_listLabel[i].UpdateAnchors();
		}

		for (int i = 0; i < _listLabelBackSprite.Count; i++ )
		{
			if (null != _listLabelBackSprite[i])
				_listLabelBackSprite[i].UpdateAnchors();
		}

		for (int i = 0; i < _listLabelEvent.Count; ++i)
		{
			if (null != _listLabelEvent[i])
				_listLabelEvent[i].UpdateAnchors();
		}
	}
	
	#region DropBox

	public void SetDropBoxInitTime( long DropboxInitTime )
	{
		NrTSingleton<User>.Instance.dropBoxInitTime = DropboxInitTime;
	}

	/// <summary>
	/// Stores the drop count and next wait time on the user, then looks up dropbox data for that
	/// count at the current castle level.
	/// </summary>
	public void SetDropBoxRewardTime( int DropCount,  long NextWaitTime )
	{
		NrTSingleton<User>.Instance.dropBoxdropCount = DropCount;
		NrTSingleton<User>.Instance.dropBoxRewardTime = NextWaitTime;

		int caslteLevel = NrTSingleton<Territory>.Instance.GetCastleLevel();
		Datas.IntPair data = DropboxInfo.GetDropboxInfo(DropCount, caslteLevel);

		// UI 처리
		mainChildNoticeObjectManager.SetActive(ButtomChildMenu.MainChildMenuDropBox, false);
		SetEffectDropBox( false );

		// When dropbox data exists, countdown updates restart. If the shop menu is open, its time
		// label at index 1 is shown as well.
		if (null != data )
		{
			_isTimeUpdate = true;

			_Label_Time.enabled = true;
			if (_buttonChild.activeInHierarchy)
			{
				// Child 계열 버튼에 Text 있다면 처리
				_listLabel[1].enabled = true;
				_listLabelBackSprite[1].SetActive(true);
				SetEffectDropBox(true);
			}
		}
		else if (NrTSingleton<User>.Instance.IsDropBoxRewardEnd())
		{
			_isTimeUpdate = true;

			// 시간 초기화 될 때 까지 최대한 마지막 시간 다시 초기화 될때까지 출력해서 보여주자.
			NrTSingleton<User>.Instance.dropBoxRewardTime = NrTSingleton<User>.Instance.dropBoxInitTime;

		}
	}

	/// <summary>
	/// Computes the seconds left on every call, even if _Label_Time is still null. The method also
	/// reads _listLabel[1], so it needs BindUIControls to have run.
	/// </summary>
	private void UpdateRewardTime()
	{
		// 실제적인 시간 처리는 받아서
		_remainSec = PublicMethod.leftUTCDueDay(NrTSingleton<User>.Instance.dropBoxRewardTime);		

		if (_Label_Time == null)
		{
			return;
		}
		else if (_remainSec <= 0)
		{
			_isTimeUpdate = false;

			// 초 출력
			_Label_Time.enabled = true;
			_listLabel[1].enabled = true;
			_listLabelBackSprite[1].SetActive(true);
			mainChildNoticeObjectManager.SetActive(ButtomChildMenu.MainChildMenuDropBox, true);
			SetEffectDropBox(true);

			if (false == NrTSingleton<User>.Instance.IsDropBoxCalled())
			{
				_Label_Time.text = NTextManager.Instance.GetText("UI_SUPPLY_BUTTON");
				_listLabel[1].text = NTextManager.Instance.GetText("UI_DROPBOX_BUTTON_CALL");
			}
		}
		else
		{
			// The time is mirrored into child label 1 only while the shop menu is open.
			_Label_Time.text = PublicMethod.TimeToString(_remainSec);
			if (_buttonChild.activeInHierarchy)
			{
				_listLabel[1].text = _Label_Time.text;
			}
		}
	}

	/// <summary>
	/// Shows _noticeMain when any child notice is active. SetActive is called only when the state
	/// actually changes.
	/// </summary>
	public void UpdateMainNotice(ButtomChildMenu component, bool isActive, bool isChangeActive)
	{
		bool notice = mainChildNoticeObjectManager.IsAnyActive();

		if (_noticeMain.activeSelf != notice)
			_noticeMain.SetActive(notice);
	}
	
	#endregion

	#region Event

	/// <summary>
	/// MainButton_02 is always shown. The alarm is lit by claimable attendance before all 7 rewards
	/// are taken, or by a pending event reward. For example, with ReceivedRewardCount at 7,
	/// attendance never lights it, even when CanReceiveReward is true.
	/// </summary>
	public void UpdateEvent()
	{
		mainButtomObjectManager.SetActive( Components.MainButton_02, true );

		bool isAlarm = false;
		UserAttendanceShortTerm info = NrTSingleton<User>.Instance.attendanceShortTerm;

		if ((info.ReceivedRewardCount != 7)
		    && (info.CanReceiveReward() == true))
			isAlarm = true;

		if( NrTSingleton<User>.Instance.IsEventRewardExist )
			isAlarm = true;

		SetActive(Components.Notice_main_02, isAlarm);
	}
	
	/// <summary>
	/// This body is empty, so the effect calls in SetChildButtonEvent have no effect.
	/// </summary>
	private void SetEffectEvent(EVENT_BUTTON_CHILD type, bool bShow)
	{
		
	}

	private void SetButtonTextEvent(int index, string textKey)
	{
		if (index < 0 || index >= _listLabelEvent.Count) return;

		_listLabelEvent[index].enabled = true;
		_listLabelEvent[index].text = NTextManager.Instance.GetText(textKey);
	}

	/// <summary>
	/// Each pass of the loop uses the enum value as the list index. Text keys are set even for
	/// buttons that end up hidden. The event list button is always shown, while attendance, ranking
	/// and payback are shown only when their conditions hold.
	/// </summary>
	private void SetChildButtonEvent()
	{
		_btnCountEvent = 2;
		
		for (int i = 0; i < (int)EVENT_BUTTON_CHILD.MAX; ++i)
		{
			switch ((EVENT_BUTTON_CHILD)i)
			{
				case EVENT_BUTTON_CHILD.EVENTLIST:
				{
					_listButtonEvent[i].SetActive(true);
					_listBtnSpriteEvent[i].SetActive(true);

					if (NrTSingleton<User>.Instance.IsEventRewardExist)
					{
						_noticeChildEvent[i].SetActive( true );
						SetEffectEvent(EVENT_BUTTON_CHILD.EVENTLIST, true);
					}
					else
					{
						_noticeChildEvent[i].SetActive( false );
						SetEffectEvent(EVENT_BUTTON_CHILD.EVENTLIST, false);
					}

					SetButtonTextEvent(1, "UI_EVENTCENTER");
				}
				break;
				case EVENT_BUTTON_CHILD.ATTENDANCE:
				{
					if (NrTSingleton<User>.Instance.attendanceShortTerm.ReceivedRewardCount != 7)
					{
						_listButtonEvent[i].SetActive(true);
						_listBtnSpriteEvent[i].SetActive(true);

						if (NrTSingleton<User>.Instance.attendanceShortTerm.CanReceiveReward())
						{
							_noticeChildEvent[i].SetActive(true);
							SetEffectEvent(EVENT_BUTTON_CHILD.ATTENDANCE, true);
						}
						else
						{
							_noticeChildEvent[i].SetActive(false);
							SetEffectEvent(EVENT_BUTTON_CHILD.ATTENDANCE, false);
						}	
					}
					else
					{
						_listButtonEvent[i].SetActive(false);
						_listBtnSpriteEvent[i].SetActive(false);
						SetEffectEvent(EVENT_BUTTON_CHILD.ATTENDANCE, false);
					}

					SetButtonTextEvent(0, "UI_ATTENDANCE");
				}
				break;
				case EVENT_BUTTON_CHILD.RANK_EVENT:
				{
					if(NrTSingleton<EVENT.EventManager>.Instance.Get(Datas.EVENT_TYPE.EVENT_TYPE_RANKING_POWER) != null)
					{
						_listButtonEvent[i].SetActive(true);
						_listBtnSpriteEvent[i].SetActive(true);
						SetEffectEvent(EVENT_BUTTON_CHILD.RANK_EVENT, true);
					}
					else
					{
						_listButtonEvent[i].SetActive(false);
						_listBtnSpriteEvent[i].SetActive(false);
                        SetEffectEvent(EVENT_BUTTON_CHILD.RANK_EVENT, false);
                    }

					SetButtonTextEvent(3, "EVENT_RANKING_POWER_ICON_TITLE");
				}
				break;
				case EVENT_BUTTON_CHILD.PAYBACK_EVENT:
				{
					IEvent paybackEvent = NrTSingleton<EVENT.EventManager>.Instance.Get(Datas.EVENT_TYPE.EVENT_TYPE_PAYBACK);
					// Payback shows only while the event exists and its period reports PROCESSING
					// at the current UTC time.
					if((paybackEvent != null) && (paybackEvent.Period.ValidationCheck(PublicMethod.GetDueDay_UTC(0)) == EVENT.PeriodResult.PROCESSING))
					{
						_listButtonEvent[i].SetActive(true);
						_listBtnSpriteEvent[i].SetActive(true);
						SetEffectEvent(EVENT_BUTTON_CHILD.PAYBACK_EVENT, true);
					}
					else
					{
						_listButtonEvent[i].SetActive(false);
						_listBtnSpriteEvent[i].SetActive(false);
						SetEffectEvent(EVENT_BUTTON_CHILD.PAYBACK_EVENT, false);
					}

					SetButtonTextEvent(2, "EVENT_POPUP_GOLD_MAIN_TITLE");

					// This reposition runs at index 2, before the RANK_EVENT case at index 3.
					// SetToggleEventChild repositions again after the loop.
					_secondGrid.Reposition();
				}
				break;
			}			
		}
	}

	/// <summary>
	/// Sub-buttons are counted with activeSelf, so the count does not depend on whether the event
	/// menu is open. The width is 100 per button plus 20: attendance plus event list gives 220.
	/// Opening this menu closes the shop menu.
	/// </summary>
	private void SetToggleEventChild( bool isEnable )
	{
		_eventToggle = isEnable;
		_buttonChildEvent.SetActive( _eventToggle );
		SetActive(Components.Bm_Button_Back_02, _eventToggle);

		// Child 계열 버튼에 Text 있다면 처리
		SetChildButtonEvent();

		_secondGrid.Reposition();
		_secondSpriteBack.width = GetCountSubButtons() * 100 + 20; 

		if (_eventToggle)
		{
			// 다른 메뉴 끄기
			SetToggleMainChild(false);
		}
	}

	private void OnClick_ToggleEvent(GameObject sender)
	{
		AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE );

		SetToggleEventChild(!_eventToggle);

		GuideArrowDlg dlg = UIFormManager.Instance.FindUIForm<GuideArrowDlg>("GuideArrowDlg");
		if (null != dlg)
		{
			dlg.Click(GuideArrowDlg.CloseCondition.CLICK_BM);
		}
	}

	public bool IsShowChildButtonEvent()
	{
		if (null == _buttonChildEvent)
		{
			return false;
		}
		return _buttonChildEvent.activeInHierarchy;
	}

	/// <summary>
	/// Uses activeInHierarchy, so the count is 0 while the shop menu is closed.
	/// </summary>
	public int GetCountMainButtons()
	{
		return _listButton.FindAll(x => x.gameObject.activeInHierarchy).Count;
	}
	/// <summary>
	/// Uses activeSelf, so this counts the buttons that are switched on even while their menu is
	/// closed.
	/// </summary>
	public int GetCountSubButtons()
	{
		return _listButtonEvent.FindAll(x => x.gameObject.activeSelf).Count;
	}

	public void CloseChildButtonEvent()
	{
		if (_buttonChildEvent.activeInHierarchy)
		{
			SetToggleEventChild(false);
		}
	}

	#region SetChildButtonEvent

	private void OnClick_EventButton1(GameObject go)
	{
		// Opens the attendance dialog and then closes the event menu.
		AttendanceShortTermDlg dlg = UIFormManager.Instance.OpenUIForm<AttendanceShortTermDlg>("AttendanceShortTermDlg", "UI Root", true);

		CloseChildButtonEvent();
	}

	private void OnClick_EventButton2(GameObject go)
	{
		AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE );

		// [Event List 연결 처리]
		NrTSingleton<EventManager>.Instance.Send_GS_EVENT_LIST_REQ();

		CloseChildButtonEvent();
	}

	/// <summary>
	/// Opens the gold bonus dialog and hides it straight away, then shows the loading spinner. The
	/// cast uses Unity's object-to-bool conversion, which is false for a missing or destroyed
	/// object.
	/// </summary>
	void OnClick_GoldBounus()
	{
		AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE );

		PopupEventGoldBounusDlg dlg = UIFormManager.Instance.OpenUIForm<PopupEventGoldBounusDlg>("PopupEventGoldBounusDlg", "UI Root", true);
		if ((bool)dlg == true)
		{
			dlg.Hide();
		}

		PublicUIMethod.ShowLoadingSpin(true);
	}

	/// <summary>
	/// Opens the power ranking dialog. This handler leaves the event menu open.
	/// </summary>
	void OnClick_EventButton3(GameObject go)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

		EventDetailPowerRankingDlg dlg = UIFormManager.Instance.OpenUIForm<EventDetailPowerRankingDlg>("EventDetailPowerRankingDlg", "UI Root", true);
	}
	#endregion

	/// <summary>
	/// Adds up frame time and checks once the total passes one second, then resets it. The
	/// attendance notice is only turned on here, never off: the event menu must be open, the
	/// attendance button shown, its notice not yet shown, and a reward claimable.
	/// </summary>
	void UpdateAttendanceNotice()
	{
		fElapsedTime_attendance += Time.deltaTime;

		// 부하 주지마
		if (fElapsedTime_attendance > 1.0f)
		{
			//자식버튼이 있을때만 새로 출석체크
			if (_eventToggle)
			{
				if (IsActive(Components.Bm_Button_1_02)
					&& !IsActive(Components.Notice_1_02)
					&& NrTSingleton<User>.Instance.attendanceShortTerm.CanReceiveReward())
				{
					_noticeChildEvent[0].SetActive(true);
				}
			}

			fElapsedTime_attendance = 0.0f;
		}
	}
	#endregion
}
