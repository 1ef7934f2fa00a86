/*
 * Drives the package shop dialog and its accumulated-payment reward track. StoreApackageDlg builds
 * a scrolling grid from the user's package shop entries and runs the purchase confirmation, store
 * purchase and server request. It polls every second for the reward period's expiry and asks the
 * server for fresh data once it passes. AccumPaymentPointSlider draws the reward track from the
 * reward table for the user's current table step. It places one AccumPaymentPointItem marker per
 * reward and animates the progress bar as points arrive. When the bar reaches the table's last
 * point it rebuilds the whole track from the user's updated data.
 */
using UnityEngine;
using System.Collections;
using ValtaNix;
using System;
using static Dradevo.User;
using Newtonsoft.Json;
using System.Collections.Generic;
using PROTOCOL.GAME;
using ScrollGrid;
using PROTOCOL;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;

public class StoreApackageDlg : UIForm
{
	public static bool IsOpen = false;
	InfinityGrid _PackageGrid;

	public enum Components
    {
		Button_Return,
		Button_Gold,
		Sprite_Goldbox,
		Grid_Package_Item,
		Label_Title,
		PayPointTab,
		Label_Close_Time,
		Label_Description,
		Sprite_Time_Icon
    }

	public enum RestoreFormType
	{
		None,
		ShopResourceFood,
		ShopResourceIron,
		ShopResourceOil,
		ShopResourceSilver,
		ShopStamina,
	}

	public RestoreFormType restoreFormType = RestoreFormType.None;

	GameObject _goldBoxEffect = null;

	TopResourceBar	_topResourceBar;
	AccumPaymentPointSlider _AccumPaymentPointSlider;
	UILabel _AccumPaymentCloseTimeLabel;
	/// <summary>
	/// Set while a GS_ACCUMPAYMENT_GET_REQ is pending. It stops the one-second poll from resending
	/// the request each tick until AckAccumPointGet, OnEnable or OnDisable clears it.
	/// </summary>
	private bool IsTimeChecking = false;
	
	private void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
		_topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
	}

	/// <summary>
	/// Subscribes the resource bar to user resource changes and starts the expiry poll. The poll
	/// first runs after one second and then repeats every second. OnDisable undoes both, so no
	/// callbacks arrive while the dialog is inactive.
	/// </summary>
	public void OnEnable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Add((System.Action<DEFINE.GameDefine.eRESOURCE_TYPE, long, long>) OnChangeUserResource);
		InvokeRepeating("CheckAccumPaymentExpireTime", 1f, 1f);
		IsTimeChecking = false;
	}

	public void OnDisable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Remove((System.Action<DEFINE.GameDefine.eRESOURCE_TYPE, long, long>) OnChangeUserResource);
		CancelInvoke("CheckAccumPaymentExpireTime");
		IsTimeChecking = false;
	}

	public override void BindUIControls()
	{
		base.BindUIControls();

		// Controls must be bound before the slider, description label and close-time label are
		// looked up below. CheckAccumPaymentExpireTime runs once here so the label is filled
		// before the first repeating tick.
		BindControl<Components>();
		
		GameObject slider = this.GetGameObject((System.Enum)Components.PayPointTab);
		if (null != slider)
		{
			this._AccumPaymentPointSlider = slider.SetComponent<AccumPaymentPointSlider>();
		}

		SetText((System.Enum)Components.Label_Description, NTextManager.Instance.GetText("UI_ACCUMULATE_REWARD_PROMOTE_INFO"));
		_AccumPaymentCloseTimeLabel = GetControl<UILabel>((System.Enum)Components.Label_Close_Time);
		CheckAccumPaymentExpireTime();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>((System.Enum)Components.Button_Return, new EventDelegate.Callback(OnClick_Exit));
		BindEvent<UIButton>((System.Enum)Components.Button_Gold, new EventDelegate.Callback(OnClick_Gold));
	}

	/// <summary>
	/// Reuses an existing TopResourceBar or adds one. It then prepares the grid template and fills
	/// the grid, so the grid holds items before Open runs.
	/// </summary>
	public override void Init()
	{
		base.Init();

		_topResourceBar = gameObject.GetComponent<TopResourceBar>();
		if ( _topResourceBar == null )
		{
			_topResourceBar = gameObject.AddComponent<TopResourceBar>();
		}
		_topResourceBar.Init(gameObject);

		_PackageGrid = GetControl<InfinityGrid>((System.Enum)Components.Grid_Package_Item);

		InitGrid();

		UpdateData();
	}

	public override void Open()
	{
		// When the previous form is still open, the open and close tweens are skipped.
		if (UIFormManager.IsPrevUIFormOpen(this))
		{
			IsPlayTweenOpenClose = ePlayTween.SkipTween;
		}

		base.Open();
		_topResourceBar.UpdateResource();

		// The gold box effect is acquired only once per open cycle. CloseProcess releases it and
		// nulls the field so the next Open acquires a fresh one.
		if (null == _goldBoxEffect)
		{
			_goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_Store_Goldbox, GetControl<UISprite>((System.Enum)Components.Sprite_Goldbox).gameObject, false, -1);
		}

		SetText((System.Enum)Components.Label_Title, NTextManager.Instance.GetText("UI_GOLDSHOP_TITLE"));

		// Rebuilds the grid again after Init's fill. This is harmless because every rebuild clears
		// the grid first.
		refreshData();	

		UpdateAccumPoint();
	}

	public override void Close()
	{
		if (UIFormManager.IsPrevUIFormOpen(this))
		{
			IsPlayTweenOpenClose = ePlayTween.SkipTween;
		}

		base.Close();
	}

	public override void CloseProcess()
	{
		base.CloseProcess();
		ClearGrid();

		if (null != _goldBoxEffect)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_Store_Goldbox, _goldBoxEffect);
			_goldBoxEffect = null;
		}
	}

	/// <summary>
	/// Turns the grid's serialized item into a hidden template carrying GridItem_Package_Item, then
	/// initialises the grid with no data. UpdateGrid fills it later.
	/// </summary>
	void InitGrid() {
		_PackageGrid._serializeInfo.item.name = "GridItem_Package_Item";
		_PackageGrid._serializeInfo.item.AddComponent<GridItem_Package_Item>();
		_PackageGrid._serializeInfo.item.SetActive(false);
		
		_PackageGrid.Init(new List<object>(),_PackageGrid._serializeInfo.item);
	}

	void ClearGrid() {
		if( _PackageGrid == null)
		{
			return;
		}
		
		// Removes every row from index 0 up to the data manager's total count. An empty grid
		// removes zero rows.
		_PackageGrid.RemoveRange(0, _PackageGrid._dataManager._TotalDataCount);
	}

	/// <summary>
	/// Rebuilds the grid from the package shop entries for shop id 2, read by index and skipping
	/// null slots. It clears first so repeated calls never duplicate rows, then scrolls back to the
	/// first row. For example, three entries with one null gives two rows.
	/// </summary>
	void UpdateGrid() {
		if (_PackageGrid == null) {
			return;
		}
		
		ClearGrid();
		
		List<object> items = new List<object>();
		List<object> packages = new List<object>();

		for (int idx = 0; idx < NrTSingleton<User>.Instance.PackageShop.GetShopItemCount(2); ++idx)
		{
			PackageShopItem item = NrTSingleton<User>.Instance.PackageShop.GetbyIndex(2, idx);
			if (item != null)
			{
				packages.Add(new GridItem_packageItemInfo(item));
			}
		}
		
		items.AddRange(packages);
		
		_PackageGrid.InsertRange(0, items);
		_PackageGrid.JumpOnTarget(0, true);
	}

	/// <summary>
	/// Passing true skips the rebuild entirely. Any other call rebuilds the grid.
	/// </summary>
	public void UpdateData(bool IsSame = false)
	{
		if (IsSame == true)
		{
			return;
		}

		UpdateGrid();
	}
	
	void refreshData()
	{
		UpdateData();
	}

	/// <summary>
	/// Closes the dialog, then reopens the purchase dialog recorded in restoreFormType, if any.
	/// </summary>
	void OnClick_Exit()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);	
		UIFormManager.Instance.CloseUIForm<StoreApackageDlg>();
		RestoreForm();
	}

	/// <summary>
	/// Leaves without calling RestoreForm, so the recorded return dialog is not reopened on this
	/// path.
	/// </summary>
	void OnClick_Gold()
	{
		UIFormManager.Instance.CloseUIForm<StoreApackageDlg>();

		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
	}

	/// <summary>
	/// Reopens the resource or stamina purchase dialog matching restoreFormType, then resets it to
	/// None. This way a later exit does not reopen it again.
	/// </summary>
	private void RestoreForm()
	{
		if (restoreFormType == RestoreFormType.None)
		{
			return;
		}

		if (restoreFormType == RestoreFormType.ShopResourceFood)
		{
			PurchaseResourceDlg.OpenFood();
		}
		else if (restoreFormType == RestoreFormType.ShopResourceOil)
		{
			PurchaseResourceDlg.OpenOil();
		}
		else if (restoreFormType == RestoreFormType.ShopResourceIron)
		{
			PurchaseResourceDlg.OpenIron();
		}
		else if (restoreFormType == RestoreFormType.ShopResourceSilver)
		{
			PurchaseResourceDlg.OpenSilver();
		}
		else if (restoreFormType == RestoreFormType.ShopStamina)
		{
			PurchaseStaminaDlg.OpenStamina(false);
		}

		restoreFormType = RestoreFormType.None;
	}
	
	/// <summary>
	/// Does nothing if the package cannot be found or purchases are locked. Otherwise it asks for
	/// confirmation, and only the Yes delegate starts the store purchase.
	/// </summary>
	public void PurchasePacakage(int shopId, int kind)
	{
		PackageShopItem shopItem = NrTSingleton<User>.Instance.PackageShop.GetbyKind(shopId, kind);
		if (shopItem == null)
		{
			return;
		}

		if (NrTSingleton<User>.Instance.GetLockPurchase())
		{
			return;
		}
		
		MessageBoxDlg.VoidDelegate voidDelegate =
			delegate
		{
			// The package is looked up again when Yes is pressed, because it is read at
			// confirmation time rather than captured from the earlier lookup.
			PackageShopItem shopPackageItem = NrTSingleton<User>.Instance.PackageShop.GetbyKind(shopId, kind);
			string sku = shopPackageItem.ProductCode;
			
			PublicUIMethod.ShowLoadingSpin(true);
			PublicSoundMethod.PlayBuyGold();
			
			// The store's callback receives a payment key. That key is sent with the package kind
			// in the server purchase request and also used in the logged purchase event.
			NrTSingleton<User>.Instance.LorrorixShop.BuyItem(sku, (string paymentKey) =>
			{
				NrTSingleton<User>.Instance.PackageShop.SendGS_SHOP_PACKAGE_PURCHASE_REQ(shopItem.PackageKind, paymentKey, LocalUser.UserKey, null);
			
				double price = 0;
				string currency = string.Empty;
				bool isFailed = false;
				if ( shopPackageItem.PriceType != 0)
				{
					price = PublicUIMethod.GetPriceUSD(shopPackageItem.PriceType, out isFailed);
					currency = "USD";
				}
			
				if ( isFailed == false )
				{
					price = shopPackageItem.ShowDiscountPrice;
					currency = shopPackageItem.currency;
				}

				// The build level reported in the purchase event is the level of building kind 1,
				// as a string.
				string buildLevel = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1).ToString();
			
				InAppEventLogger.Instance.LogAppEvent(LogEventType.Purchase,new LogPurchaseInfo(paymentKey,sku,LocalUser.UserKey.ToString(),price,currency, buildLevel));
				return;
			});
			return;
		};

		string text;
		// Users in China, and users whose device MCC is not "450", get the _01 confirmation text.
		// Devices reporting MCC "450" get the other confirmation text.
		if( User.IsChina() == true)
		{
			text = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_01"), shopItem.Title);
		}
		else if( Dradevo.Common.GetDeviceMCC() == "450")
		{
			text = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM"), shopItem.Title);
		}
		else
		{
			text = string.Format(NTextManager.Instance.GetText("UI_GOLDSHOP_MESSAGE_BUY_CONFIRM_01"), shopItem.Title);
		}

		string title = NTextManager.Instance.GetText("UI_GOLDSHOP_TITLE");
		string strOk = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES");
		string strNo = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO");

		MessageBoxDlg MsgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>();
		MsgBox.Set(title, text, strOk, voidDelegate, strNo);
	}

	#region STATIC

	/// <summary>
	/// Opens, or fetches, the dialog, stores where to return on exit and refills the grid. The
	/// click sound plays only when isPlaySfx is true and both the audio manager and UI camera
	/// exist.
	/// </summary>
	public static void OpenStorePackage(RestoreFormType restoreFormType = RestoreFormType.None, bool isPlaySfx = true )
	{
		StoreApackageDlg dlg = UIFormManager.Instance.OpenUIForm<StoreApackageDlg>();

		if (dlg != null)
		{
			dlg.restoreFormType = restoreFormType;
			dlg.UpdateData();
        
			if( isPlaySfx == true )
			{
				if( AudioManager.Instance != null && UICamera.mainCamera != null )
				{
					AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.OVERLAP, 0.0f, 0.0f, 1.0f );
				}
			}
		}
	}
	#endregion
	
	/// <summary>
	/// Static hook that rebuilds the grid only if the dialog is currently found by the form
	/// manager. Otherwise it does nothing.
	/// </summary>
	public static void getUpdateGrid()
	{
		if (null != UIFormManager.Instance.FindUIForm<StoreApackageDlg>())
		{
			StoreApackageDlg dlg = UIFormManager.Instance.GetUIForm<StoreApackageDlg>();
			dlg.UpdateGrid();
		}
	}
	/// <summary>
	/// Runs on each one-second tick. With a nonzero expire time it shows the remaining time, capped
	/// at 86400, and shows the time icon. With an expire time of zero it blanks the label and hides
	/// the icon.
	/// </summary>
	private void CheckAccumPaymentExpireTime()
	{
		if (_AccumPaymentCloseTimeLabel != null)
		{
			if (NrTSingleton<User>.Instance.AccumPaymentInfo.ExpireTime != 0)
			{
				long leftSec = System.Math.Min(PublicMethod.leftUTCDueDay(NrTSingleton<User>.Instance.AccumPaymentInfo.ExpireTime), (long)86400);
				_AccumPaymentCloseTimeLabel.text = string.Format(NTextManager.Instance.GetText("UI_ACCUMULATE_REWARD_TIME_RUNOUT"), PublicMethod.TimeToString(leftSec));
				SetActive((System.Enum)Components.Sprite_Time_Icon, true);
				UISprite sprite = GetControl<UISprite>((System.Enum)Components.Sprite_Time_Icon);
				sprite.UpdateAnchors();

				// Once the time has run out, only one refresh request is sent and a loading
				// spinner is shown. IsTimeChecking blocks repeats until the acknowledgement
				// arrives.
				if (leftSec <= 0 && !IsTimeChecking)
				{
					IsTimeChecking = true;
					System.Func<object> serializefunc = () =>
					{
						return GS_ACCUMPAYMENT_GET_REQ.CreateGS_ACCUMPAYMENT_GET_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID);
					};
					NFlatBufferBuilder.SendBytes<GS_ACCUMPAYMENT_GET_REQ>(ePACKET_ID.GS_ACCUMPAYMENT_GET_REQ, ePACKET_ID.GS_ACCUMPAYMENT_GET_ACK, serializefunc);
					PublicUIMethod.ShowLoadingSpin(true);
				}

			}
			else
			{
				_AccumPaymentCloseTimeLabel.text = "";
				SetActive((System.Enum)Components.Sprite_Time_Icon, false);
			}
		}
	}
	/// <summary>
	/// Forwards to the slider only when the PayPointTab object was found during binding.
	/// </summary>
	public void UpdateAccumPoint()
	{
		if (_AccumPaymentPointSlider != null)
		{
			_AccumPaymentPointSlider.OnUpdate();
		}
	}
	/// <summary>
	/// Animates the bar by the added points. Both the ack and the slider must be present.
	/// </summary>
	public void AckAccumPointAdd(GS_ACCUMPAYMENT_POINT_SET_ACK ack)
	{
		if (ack != null && _AccumPaymentPointSlider != null)
		{
			_AccumPaymentPointSlider.AddPoint(ack.AddedPaymentPoint);
			_AccumPaymentPointSlider.UpdateUI(ack.BeforePaymentPoint + ack.AddedPaymentPoint, ack.RewardStep, ack.ExpireTime);
		}
	}
	/// <summary>
	/// Rebuilds the reward track from the user's current data, then reopens the expiry poll for
	/// further requests.
	/// </summary>
	public void AckAccumPointGet(GS_ACCUMPAYMENT_GET_ACK ack)
	{
		if (ack != null && _AccumPaymentPointSlider != null)
		{
			_AccumPaymentPointSlider.RefreshUI();
		}
		IsTimeChecking = false;
	}
}

/// <summary>
/// One reward marker on the track. It owns the cloned marker object, shows a details popup when
/// clicked and greys its icon once the reward's grade is reached.
/// </summary>
public class AccumPaymentPointItem
{
	private int ItemKind = 0;
	private int ItemCount = 0;
	private GameObject parent = null;
	private UIButton button = null;
	private UISprite sprite = null;
	private long grade = 0;
	private int step = 0;
	private bool isRewarded = false;

	public AccumPaymentPointItem(int step, long grade, int kind, int count, GameObject parent, UIButton btn, UISprite spr)
	{
		this.step = step;
		this.grade = grade;
		this.ItemKind = kind;
		this.parent = parent;
		this.button = btn;
		this.ItemCount = count;
		this.sprite = spr;
		this.isRewarded = false;
		SetCallback();
	}
	private void SetCallback()
	{
		if (button != null)
		{
			UIEventListener.Get(button.gameObject).onClick += OnClick;
		}
	}

	/// <summary>
	/// Greys the icon the first time the given point total is at least this marker's grade. For
	/// example, with grade 100, a total of 150 greys it and later calls change nothing.
	/// </summary>
	public void SetRewarded(long grade)
	{
		if (this.grade <= grade && isRewarded == false)
		{
			sprite.gray = true;
			isRewarded = true;
		}
	}

	/// <summary>
	/// Shows a popup with the reward step and "name x count" for the item. It only does so if the
	/// item exists in ItemInfo and a MessageBoxDlg is found.
	/// </summary>
	public void OnClick(GameObject sender)
	{
		Datas.ItemInfoData item = Datas.ItemInfo.Find(ItemKind);
		if (item != null)
		{
			MessageBoxDlg dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>();
			if (dlg != null)
			{
				PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);	
				dlg.SetIconPopup(string.Format(NTextManager.Instance.GetText("UI_ACCUMULATE_REWARD_PHASE_INFO"), step), 
				                 string.Format("{0}x{1}", NTextManager.Instance.GetText(item.Name), ItemCount), 
				                 item.Icon, 
				                 NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), 
				                 null, null, null);

				UIAtlas atlas = AtlasManager.Instance.Get(item.IconAtlas);
				if (atlas != null)
				{
					dlg.SetAtlas(atlas);
				}
				dlg.Open();
			}
		}
	}

	/// <summary>
	/// Destroys the cloned marker object immediately. The slider calls this before clearing
	/// rewardList, so each rebuild starts without old markers.
	/// </summary>
	public void Release()
	{
		GameObject.DestroyImmediate(parent);
	}
}

/// <summary>
/// Reward track for accumulated payment points. It sizes the track, clones one marker per reward,
/// animates the progress bar and scrolls the view to follow the thumb.
/// </summary>
public class AccumPaymentPointSlider : UICom_Parent
{
	Coroutine _sliderRoutine = null;
	GameObject _thumb = null;
	UIProgressBar _progressbar = null;
	UIScrollViewEx _scrollview = null;
	GameObject _originalObj;
	UISprite _background;
	UISprite _foreground;
	UIWidget _widget;
	BoxCollider _box;
	UILabel _pointlabel;
	/// <summary>
	/// Markers created for the current table step. It is emptied, and each marker released, on
	/// every rebuild.
	/// </summary>
	List<AccumPaymentPointItem> rewardList = new List<AccumPaymentPointItem>();
	
	/// <summary>
	/// Full track length in local units. Bar, scroll area and marker spacing all scale to it.
	/// </summary>
	static readonly float width = 1440f;
	/// <summary>
	/// Offset added to every marker's x position after scaling.
	/// </summary>
	const int firstpos = -172;

	long currentPoint = 0;
	/// <summary>
	/// Last payment point of the current table step. A value of zero leaves the bar empty and skips
	/// animation to avoid dividing by zero.
	/// </summary>
	int sliderMaxLength = 0;
	/// <summary>
	/// A value of 1 switches the bar and marker positions to a square-root scale. Any other step
	/// uses a linear scale.
	/// </summary>
	int CurrentTableStep = 0;

	public enum Components
	{
		Slider_Progress_1,
		First_1,
		ScrollView_Pay,
		Thumb_1,
		Background_1,
		Foreground_1,
		ScrollDrag_Pay,
		Label_My_PayPoint,
		Button_First_1
	}
	

	protected override void OnDestory()
	{
		base.OnDestory();
		StopAllCoroutines();
	}	

	protected override void BindControls()
	{
		base.BindControls();
		
		BindControl<Components>();
		
		_progressbar = GetControl<UIProgressBar>((System.Enum)Components.Slider_Progress_1);
		_scrollview = GetControl<UIScrollViewEx>((System.Enum)Components.ScrollView_Pay);
		_thumb = GetGameObject((System.Enum)Components.Thumb_1);
		_originalObj = GetGameObject((System.Enum)Components.First_1);
		_progressbar.value = 0;
		_background = GetControl<UISprite>((System.Enum)Components.Background_1);
		_foreground = GetControl<UISprite>((System.Enum)Components.Foreground_1);
		_widget = GetControl<UIWidget>((System.Enum)Components.ScrollDrag_Pay);
		_box = GetControl<BoxCollider>((System.Enum)Components.ScrollDrag_Pay);
		_pointlabel = GetControl<UILabel>((System.Enum)Components.Label_My_PayPoint);

		// The track is built as soon as controls are bound, so the components it uses must be
		// looked up first.
		InitializeRewardTable();
	}

	protected override void BindEvents()
	{
	}

	public void OnUpdate()
	{
	}

	public void AddPoint(int point)
	{
		AddProgressBar(point);
	}

	public void UpdateUI(int currentPoint, int step, long expiretime)
	{
		RefreshThumValue();
	}

	public void RefreshUI()
	{
		RefreshRewardTableValues();
	}
	/// <summary>
	/// Animates from the bar's current value to the user's point ratio over 0.5 seconds. It stops
	/// any running animation so two coroutines never drive the bar at once. For example, with 100
	/// of 400 points, step 1 gives sqrt(0.25) = 0.5, while other steps give 0.25.
	/// </summary>
	void InitProgressBar()
	{
		if (sliderMaxLength == 0)
		{
			_progressbar.value = 0f;		
			return;
		}
		
		if (_sliderRoutine != null)
		{
			StopCoroutine(_sliderRoutine);
		}
		
		float start_point = _thumb != null ? _thumb.transform.localPosition.x : 0;
		float last_point = width;
		float current_value = 0;
		if ( CurrentTableStep == 1 )
		{
			current_value = Mathf.Sqrt((float)currentPoint / (float)sliderMaxLength);
		}
		else
		{
			current_value = (float)currentPoint / (float)sliderMaxLength;
		}

		_sliderRoutine = StartCoroutine(ChangeProgressSmoth(0.5f, _progressbar.value, current_value, start_point, last_point));
	}
	
	/// <summary>
	/// Computes the target from the points after the addition, then records them and animates over
	/// one second. For example, with 300 of 400 points plus 100 on a linear step, the target is
	/// 1.0.
	/// </summary>
	void AddProgressBar(int AddPoint)
	{
		if (sliderMaxLength == 0)
		{
			_progressbar.value = 0f;			
			return;
		}
		
		if (_sliderRoutine != null)
		{
			StopCoroutine(_sliderRoutine);
		}
		
		float start_point = _thumb != null ? _thumb.transform.localPosition.x : 0;
		float last_point = width;
		float current_value = currentPoint + AddPoint;
		float value = 0;
		if ( CurrentTableStep == 1 )
		{
			value = Mathf.Sqrt(current_value / sliderMaxLength);
		}
		else
		{
			value = current_value / sliderMaxLength;
		}

		currentPoint += AddPoint;
		_sliderRoutine = StartCoroutine(ChangeProgressSmoth(1f, _progressbar.value, value, start_point, last_point));
	}

	/// <summary>
	/// Interpolates the bar linearly from s to l over duration seconds, refocusing the scroll view
	/// on the thumb each frame. It ends exactly on l.
	/// </summary>
	IEnumerator ChangeProgressSmoth(float duration, float s, float l, float sp, float lp)
	{
		float time = 0;
		float totalLength = l - s;

		float pointlength = lp - sp;

		while(time <= duration)
		{
			float progress = (time / duration);
			_progressbar.value = s + (totalLength * progress);

			float curPoint = sp + (pointlength * progress);

			FocusThumbPosition();

			time += Time.deltaTime;
			yield return null;
		}

		_progressbar.value = s + totalLength;

		float lastPoint = sp + pointlength;

		// After the animation, markers are greyed using the updated point total.
		rewardList.ForEach(iter => iter.SetRewarded(currentPoint));

		// Reaching or passing the step's last point waits 0.3 seconds, then rebuilds the track
		// from the user's data and shows the next-set message.
		if (currentPoint >= (long)sliderMaxLength)
		{
			yield return YieldInstructionCache.WaitForSeconds(0.3f);

			RefreshRewardTableValues();

			PublicUIMethod.AddPopUpAlarmMsg(NTextManager.Instance.GetText("UI_ACCUMULATE_REWARD_NEXT_SET_MESSAGE"));
		}	
	}

	/// <summary>
	/// Sets the bar, the scroll drag widget and the collider to the full track width, then empties
	/// the bar.
	/// </summary>
	void InitSlideSize()
	{
		ChangeSliderLength(width);
		ChangeScrollViewArea(width);
		_progressbar.value = 0f;
	}


	/// <summary>
	/// Creates one marker per reward entry of the user's current table step. On step 1 the spacing
	/// base is the integer square root of the last point. The template is hidden afterwards, while
	/// the clones activate themselves in Copy.
	/// </summary>
	void InitRewardPosition()
	{
		System.Collections.Generic.IEnumerator<Datas.ShopAccumulateRewardInfoData> iter = Datas.ShopAccumulateRewardInfo.GetDatasCurrentStep(NrTSingleton<User>.Instance.AccumPaymentInfo.RewardTableStep);
		int max_count = Datas.ShopAccumulateRewardInfo.GetLastPaymentPointCurrentStep(NrTSingleton<User>.Instance.AccumPaymentInfo.RewardTableStep);
		CurrentTableStep = NrTSingleton<User>.Instance.AccumPaymentInfo.RewardTableStep;
		if ( CurrentTableStep == 1 )
		{
			max_count = (int)Mathf.Sqrt((float)max_count);
		}

		while(iter.MoveNext())
		{
			Datas.ShopAccumulateRewardInfoData reward = (Datas.ShopAccumulateRewardInfoData) iter.Current;
			AccumPaymentPointItem item = Copy(reward.Grade, reward.Reward, max_count, reward.Step, reward.Image);
			rewardList.Add(item);
		}

		_originalObj.SetActive(false);
	}
	/// <summary>
	/// Releases and forgets every marker, then rebuilds the whole track from the user's current
	/// data.
	/// </summary>
	void RefreshRewardTableValues()
	{
		foreach(var iter in rewardList)
		{
			iter.Release();
		}
		rewardList.Clear();
		InitializeRewardTable();
	}
	/// <summary>
	/// Resets the bar, reloads points, the last point and the table step from the user, and then
	/// runs the steps in order. That order is sizing, markers, the bar animation and the point
	/// label.
	/// </summary>
	void InitializeRewardTable()
	{
		if (_progressbar != null)
		{
			_progressbar.value = 0;
		}

		currentPoint = NrTSingleton<User>.Instance.AccumPaymentInfo.AccumPaymentPoint;
		sliderMaxLength = Datas.ShopAccumulateRewardInfo.GetLastPaymentPointCurrentStep(NrTSingleton<User>.Instance.AccumPaymentInfo.RewardTableStep);
		CurrentTableStep = NrTSingleton<User>.Instance.AccumPaymentInfo.RewardTableStep;
	
		InitSlideSize();
		InitRewardPosition();
		InitProgressBar();
		RefreshThumValue();
	}

	void RefreshThumValue()
	{
		if (_pointlabel != null)
		{
			_pointlabel.text = currentPoint.ToString();
		}
	}
	void ChangeSliderLength(float width)
	{
		if (_background != null)
		{
			_background.width = (int)width;
		}
		if (_foreground != null)
		{
			_foreground.width = (int)width;
		}
	}
	/// <summary>
	/// The collider's center sits at half the width, so its box spans from 0 to width along x.
	/// </summary>
	void ChangeScrollViewArea(float width)
	{
		if (_widget != null)
		{
			_widget.width = (int)width;
		}
		if (_box != null)
		{
			_box.size = new Vector3(width, _box.size.y, _box.size.z);
			_box.center = new Vector3(width * 0.5f, _box.center.y, _box.center.z);
		}
	}

	/// <summary>
	/// Clones the hidden template under the same parent and fills in the icon and grade label. It
	/// places the clone at grade times the spacing plus firstpos. For example, with a last point of
	/// 400 on step 1, the spacing is 1440/20 = 72 and grade 100 sits at 72*10-172 = 548. On other
	/// steps the spacing is 3.6 and it sits at 188.
	/// </summary>
	AccumPaymentPointItem Copy(int grade, Datas.IntPair reward, int Maxlength, int step, int imageItemKind)
	{
		float item_length = (width / (float)Maxlength);

		GameObject item = UnityEngine.Object.Instantiate<GameObject>(_originalObj);
		
		if (item == null)
		{
			return null;
		}

		item.transform.parent = _originalObj.transform.parent;
		item.transform.localPosition = new Vector3(0f, 0f, 0f);
		item.transform.localScale = new Vector3(1f, 1f, 1f);

		UIButton btn = null;
		UISprite spr = null;
		UILabel lab = null;

		Transform go_image = item.transform.Find("Sprite_First_1");
		if (go_image != null)
		{
			spr = go_image.GetComponent<UISprite>();
			Datas.ItemInfoData data = Datas.ItemInfo.Find(imageItemKind);
			if (data != null)
			{
				UIAtlas atlas = AtlasManager.Instance.Get(data.IconAtlas);
				if (atlas != null)
				{
					spr.atlas = atlas;
					spr.spriteName = data.Icon;
				}
			}
			Transform go_btn = go_image.transform.Find("Button_First_1");
			if (go_btn != null)
			{
				btn = go_btn.GetComponent<UIButton>();
			}
		}
		
		Transform go_label = item.transform.Find("Label_First_1");
		if (go_label != null)
		{
			lab = go_label.GetComponent<UILabel>();
			lab.text = grade.ToString();
		}
		
		item.SetActive(true);

		if ( CurrentTableStep == 1 )
		{
			// Uses the integer square root of the grade so markers line up with the square-root
			// bar scale.
			int value = (int)Mathf.Sqrt(grade);
			item.transform.localPosition = new Vector3(item_length * value + (float)firstpos, 0f, 0f);
		}
		else
		{
			item.transform.localPosition = new Vector3(item_length * grade + (float)firstpos, 0f, 0f);
		}
		
		AccumPaymentPointItem reward_item = new AccumPaymentPointItem(step, grade, imageItemKind, reward.Value, item, btn, spr);
		
		return reward_item;
	}
	
	Vector3 GetLastThumbPos()
	{
		if (_thumb != null)
		{
			long currentPoint = NrTSingleton<User>.Instance.AccumPaymentInfo.AccumPaymentPoint;
			Vector3 pos = _thumb.transform.localPosition;
			pos.x = currentPoint + 20;
			return pos;	
		}
		
		return Vector3.zero;
	}

	/// <summary>
	/// Scrolls the view to the thumb's current local x.
	/// </summary>
	void FocusThumbPosition()
	{
		float localPos = _thumb.transform.localPosition.x;
		
		MoveScrollView(localPos);
	}
	
	/// <summary>
	/// Sets the panel's clip offset and its local x by opposite amounts, delta+100, so the visible
	/// window moves without the content shifting. RestrictWithinBounds then pulls it back inside
	/// the content bounds without animating.
	/// </summary>
	void MoveScrollView(float delta)
	{
		Vector2 pOffset = _scrollview.panel.clipOffset;
		pOffset.x = delta + 100;
		_scrollview.panel.clipOffset = pOffset;
		
		Vector3 cPos = _scrollview.transform.localPosition;
		cPos.x = -(delta + 100);
		_scrollview.transform.localPosition = cPos;

		_scrollview.RestrictWithinBounds(false);
	}
}
