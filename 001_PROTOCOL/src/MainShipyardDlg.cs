/*
 * Drives the shipyard screen, where the player picks a ship kind and starts building it with
 * resources or with gold. Open reads the fortress_fence building's data. Show rebuilds the paged
 * list of buildable ships. Centering a list item selects that ship and rebuilds the need grid,
 * which caches buff-adjusted costs that UpdateButtons turns into a gold price and button states.
 * The two build paths check the building, unlock and resource rules again and send a
 * GS_COMMAND_SHIP_TYPE_REQ flatbuffer packet, then mark the dialog as producing. Work info from
 * SetWorkInfo_ByPosIndex or Recv drives a countdown that refreshes once per second.
 */
using Datas;
using DEFINE;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME;
using ScrollGrid;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// Dialog class; it also serves as the caller for the 360 preview dialog, which reports back
/// through the three explicit interface methods at the end.
/// </summary>
public class MainShipyardDlg : UIForm, Hangar360PreviewDlg.IHangar360Caller
{
	/// <summary>
	/// Values key the controls bound by BindControl and fetched with GetControl.
	/// Button_ResourceFood is pinned to 0 and each later member counts up in declaration order, so
	/// inserting a member shifts the value of every member after it.
	/// </summary>
	public enum Components
	{
		///////////////////////////// 에디터 연결
		// Buttons

		/// <summary>
		///  재료 버튼
		/// </summary>
		Button_ResourceFood = 0,
		Button_ResourceIron,
		Button_ResourceOil,
		Button_ResourceSilver,

		Button_Gold,

		/// <summary>
		///  함선 급하게 구입하기
		/// </summary>
		Sprite_Goldbox,

		/// <summary>
		///  함선 급하게 구입하기
		/// </summary>
		Sprite_Gold,

		/// <summary>
		///  바로 건조하기
		/// </summary>
		Button_Built,
		/// <summary>
		/// 급하게 건조하기
		/// </summary>
		Button_ImmBuilt,
		/// <summary>
		/// 돌아가기
		/// </summary>
		Button_Return,
		/// <summary>
		/// 함종 상세정보
		/// </summary>
		Button_DetailInfo,

		// Grids
		/// <summary>
		/// 함종 목록
		/// </summary>
		Grid_Item,
		/// <summary>
		/// 필요 조건
		/// </summary>
		Grid_NeedCondiotion,
		/// <summary>
		/// 도트 (페이지 이동)
		/// </summary>
		DotIndicator,

		// Labels
		Label_Need,
		Label_Alarm,
		Label_Food,
		Label_Iron,
		Label_Oil,
		Label_Silver,
		Label_Name,			// -> 함명, Texture
		Label_Built,
		Label_BuiltTime,
		Label_GoldNum,

		Label_ImmBuilt,		// -> 금화 Label

		// Images
		Texture_Unit,
		Sprite_Clock,
		Slider_Timeleft,
		Label_TimeLeft,

		Sprite_ImmBuilt,    // -> 급하게 건조하기 버튼 Sprite
		Sprite_Built,       // -> 건조하기 버튼 Sprite

		Button_360Preview,

		Button_Debuff,        // 품목 디버프 기능 누르기
		Debuff_Tooltip,        // 품목 디버프 내용

		DetailInfo_Aircraft, // 항공기 상세 정보
		Label_Grade,

		DetailInfo,
		Label_SelectUnitTier,
        Sprite_SelectUnitType,		// -> 전함
        Label_SelectUnitType,


        Slider_Hire,		// Hide UnitType 용

		Label_Owned,        // ( 10 / 10 )

		Button_ListBook,

		Texture_BG,

		FX_UI_Button_SpeededUp,
	}

	//------------------------------ Grid
	private ScrollGrid.InfinityGrid _GridShip;
	/// <summary>
	/// Holds the requirement rows for the selected ship. IsMakeShip reads its live rows, so its
	/// contents affect whether a ship counts as buildable.
	/// </summary>
	private ScrollGrid.InfinityGrid _GridNeed;

	/// <summary>
	/// Dot indicator that pages through the ship list; it is kept in step with the list index of
	/// the centered ship.
	/// </summary>
	private UIPageGrid pageGrid;

	public GameObject _ShipGridItemPrefab;          //건조 가능함 종류
	public GameObject _NeedGridItemPrefab;          //필요한 종류

	/// <summary>
	/// Data for the ship currently selected. It is set in SelectShipyardShipInfo and read by both
	/// build paths, the preview and the detail popup.
	/// </summary>
	private GridItem_ShipInfo selectShipItemInfo;

	//기본정보
	private Datas.BuildingInfoData _NrBuildingDataInfo;

	private UILabel _Label_Food;
	private UILabel _Label_Iron;
	private UILabel _Label_Oil;
	private UILabel _Label_Silver;

	private UILabel _Label_ImmGold;
	private UILabel label_gold;

	/// <summary>
	/// Grid object last reported as centered; Refresh and OnDragFinished act on it.
	/// </summary>
	private GameObject _centerObject;

	// 버튼 눌렀을 때 이펙트
	private GameObject _buttonEffect;

	// 골드 박스 눌렀을 때 이펙트
	private GameObject _goldBoxEffect;

	private UISprite _BuiltSprite;      //건조하기
	private UISprite _ImmBuiltSprite;      //바로 건조하기
	private UISprite _sprClock;      //인원(시간)시계
	private UITexture textureUnit;        //선택한 함선 모델링.

	/// <summary>
	/// Reused buffer for the unmet-condition text in BuildProcess; it is emptied by setting Length
	/// to 0 before each use.
	/// </summary>
	private StringBuilder _alarm = new StringBuilder();

	// 건조 가능한 상태
	private bool bChekShipMake;

	// UnitResource
	private TopResourceBar _topResourceBar;

	/// <summary>
	/// Progress bar for the current build. Only the work-info paths show it, and
	/// Hide_AccelerationUI hides it again.
	/// </summary>
	private UISlider _sliderTimeleft;

	private UILabel _lblTimeLeft;
	private UILabel _lblTime;

	private UILabel labelBuilt;

	/// <summary>
	/// Current build job: set from the territory work table or from Recv, and cleared when
	/// production completes or fails. Update_TimeLeft reads its COMPLETETIME.
	/// </summary>
	private PROTOCOL.COMMON.WORK_INFO _workinfo;
	/// <summary>
	/// Seconds from STARTTIME to COMPLETETIME of _workinfo; the divisor for the progress bar.
	/// </summary>
	private long _totalTime;
	/// <summary>
	/// True while a build is known to be running or has just been requested. It switches the build
	/// button to the speed-up action and blocks an immediate build.
	/// </summary>
	private bool _bIsProducing;

	/// <summary>
	/// Gold price for an immediate build, computed in UpdateButtons from the cached costs and
	/// checked against the user's gold before the immediate request.
	/// </summary>
	private long _needGold;

	/// <summary>
	/// Default colours captured in BindUIControls, so UpdateButtons can restore the time and gold
	/// labels after greying them.
	/// </summary>
	private Color timeColor = Color.white;
	private Color _goldColor = Color.white;

	private Color grayColor = Color.gray;
	private Color whiteColor = Color.white;

	/// <summary>
	/// Text like "3 / 10": the ships held against the fortress_fence data's Value3, built in Open
	/// and shown next to each ship's owned count.
	/// </summary>
	private string dockCount = string.Empty;


	/// <summary>
	/// Grid component of the selected ship. UpdateButtons, CheckUserResource and the
	/// resource-change handlers read it; selectShipItemInfo holds the same Info.
	/// </summary>
	private GridItem_ShipForSale _selectedGridItemUnit;

	// 식량, 철, 기름, 은, 시간
	private long[] _requireResources = new long[5];

	/// <summary>
	/// Reused struct holding the cached costs in the form CalcNeedGoldFromMyAssets takes.
	/// </summary>
	private BuffAssistant.RequireToProduce m_requiredResource = default(BuffAssistant.RequireToProduce);

	/// <summary>
	/// Subscribes to user resource and forge changes, so the need grid and buttons follow the
	/// player's holdings while the dialog is enabled.
	/// </summary>
	public void OnEnable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Add(new Action<DEFINE.GameDefine.eRESOURCE_TYPE, long, long>(this.OnChangeUserResource));
		NrTSingleton<Inventory>.Instance.onChangeForge.Add(OnChangeForge);
	}


	/// <summary>
	/// Unsubscribes the handlers added in OnEnable, using the same method targets.
	/// </summary>
	public void OnDisable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Remove(new Action<DEFINE.GameDefine.eRESOURCE_TYPE, long, long>(this.OnChangeUserResource));
		NrTSingleton<Inventory>.Instance.onChangeForge.Remove(OnChangeForge);
	}

	/// <summary>
	/// Fetches controls, turns each grid's serialized item into a hidden template carrying its item
	/// component, starts both grids empty and sets up the top resource bar.
	/// </summary>
	public override void Init()
	{
		base.Init();

		_GridShip = GetControl<InfinityGrid>(Components.Grid_Item);
		_GridNeed = GetControl<InfinityGrid>(Components.Grid_NeedCondiotion);

		// 자원
		_Label_Food = GetControl<UILabel>(Components.Label_Food);
		_Label_Iron = GetControl<UILabel>(Components.Label_Iron);
		_Label_Oil = GetControl<UILabel>(Components.Label_Oil);
		_Label_Silver = GetControl<UILabel>(Components.Label_Silver);

		// 긴급 획득
		_Label_ImmGold = GetControl<UILabel>(Components.Label_GoldNum);

		// 페이지
		this.label_gold = GetControl<UILabel>(Components.Label_ImmBuilt);
		pageGrid = GetControl<UIPageGrid>(Components.DotIndicator);

		// 함선 테스쳐
		textureUnit = GetControl<UITexture>(Components.Texture_Unit);

		// 함선 넘기기
		this._ShipGridItemPrefab = this._GridShip._serializeInfo.item;
		// The template gets the component that later lookups call GetComponent for; it is
		// deactivated so only grid copies appear.
		this._ShipGridItemPrefab.AddComponent<GridItem_ShipForSale>();
		this._ShipGridItemPrefab.SetActive(false);
		this._GridShip.AddOnCenterCallback(new UICenterOnChild.OnCenterCallback(this.OnCenterCallback));

		// 필요자원
		this._NeedGridItemPrefab = this._GridNeed._serializeInfo.item;
		this._NeedGridItemPrefab.AddComponent<GridItem_NeedResource>();
		this._NeedGridItemPrefab.SetActive(false);
		this._GridNeed.AddOnCenterCallback(new UICenterOnChild.OnCenterCallback(this.OnCenterCallback));


		// Both grids start empty; Show fills the ship list and a selection fills the need list.
		List<object> AircraftItemInfo = new List<object>();
		this._GridShip.Init(AircraftItemInfo, this._ShipGridItemPrefab, new Type[0]);
		List<object> AirNeedItemInfo = new List<object>();
		this._GridNeed.Init(AirNeedItemInfo, this._NeedGridItemPrefab, new Type[0]);


		this.SetGlow_AllGridItem(false);

		// Reuses an existing TopResourceBar on this object and adds one only when none is there,
		// so repeated Init calls do not stack components.
		this._topResourceBar = base.gameObject.GetComponent<TopResourceBar>();
		if (this._topResourceBar == null)
		{
			this._topResourceBar = base.gameObject.AddComponent<TopResourceBar>();
		}
		this._topResourceBar.Init(base.gameObject);
	}

	/// <summary>
	/// Binds the enum controls, caches the labels and sprites that later steps recolour, and hides
	/// the widgets this screen does not use.
	/// </summary>
	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();

		_lblTime = GetControl<UILabel>(Components.Label_BuiltTime);
		labelBuilt = GetControl<UILabel>(Components.Label_Built);

		_sliderTimeleft = GetControl<UISlider>(Components.Slider_Timeleft);
		_lblTimeLeft = GetControl<UILabel>(Components.Label_TimeLeft);
		_sprClock = GetControl<UISprite>(Components.Sprite_Clock);

		// Remembers the designed colours before UpdateButtons greys anything out.
		timeColor = _lblTime.color;
		_goldColor = GetControl<UILabel>(Components.Label_GoldNum).color;

		_BuiltSprite = GetControl<UISprite>(Components.Sprite_Built);
		_ImmBuiltSprite = GetControl<UISprite>(Components.Sprite_ImmBuilt);

        // The preview, debuff, hire slider and list-book widgets start hidden, and the aircraft
        // detail panel is hidden in favour of the ship panel.
        SetActive(Components.Button_360Preview, false);

        SetActive(Components.Button_Debuff, false);
        SetActive(Components.Debuff_Tooltip, false);
        SetActive(Components.Slider_Hire, false);

        SetActive(Components.Button_ListBook, false);

		// 항공기
		SetActive(Components.DetailInfo, true);
		SetActive(Components.DetailInfo_Aircraft, false);
	}

	/// <summary>
	/// Wires buttons to handlers. The build button gets the GameObject-taking delegate because
	/// MakeShip passes the sender's name to the tutorial.
	/// </summary>
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		this.BindEvent<UIButton>(Components.Button_Built, new UIEventListener.VoidDelegate(this.MakeShip));
		this.BindEvent<UIButton>(Components.Button_Return, new UIEventListener.VoidDelegate(this.OnClick_Return));
		this.BindEvent<UIButton>(Components.Button_DetailInfo, (EventDelegate.Callback)this.OnClick_ShowDetailInfo);
		this.BindEvent<UIButton>(Components.Button_ImmBuilt, (EventDelegate.Callback)this.Click_Imm);
		this.BindEvent<UIButton>(Components.Button_Gold, (EventDelegate.Callback)this.OnClick_GoldBox);
		this.BindEvent<UIButton>(Components.Button_ResourceFood, (EventDelegate.Callback)this.OnClick_ResourceFood);
		this.BindEvent<UIButton>(Components.Button_ResourceIron, (EventDelegate.Callback)this.OnClick_ResourceIron);
		this.BindEvent<UIButton>(Components.Button_ResourceOil, (EventDelegate.Callback)this.OnClick_ResourceOil);
		this.BindEvent<UIButton>(Components.Button_ResourceSilver, (EventDelegate.Callback)this.OnClick_ResourceSilver);

		// Still bound even though BindUIControls hides the preview button.
		this.BindEvent<UIButton>(Components.Button_360Preview, (EventDelegate.Callback)this.OnClick_360Preview);
	}

	/// <summary>
	/// Shows the ship image by swapping the texture's material for the one ShipInfo keeps at this
	/// index; callers pass a ship Kind.
	/// </summary>
	public void ChangeMainTexture(int index)
	{
		this.textureUnit.material = ShipInfo.GetTextureMaterial(index);
	}

	/// <summary>
	/// Handles the main build button. While producing it opens acceleration instead. Otherwise it
	/// checks the building, unlock and need-grid resources, then the ship-build tech check, then
	/// the selection, and hands off to BuildProcess before playing the sound, reporting the
	/// tutorial click and closing.
	/// </summary>
	public void MakeShip(GameObject sender)
	{
		// The same button is relabelled speed-up during production, so a click here means
		// acceleration.
		if (this._bIsProducing)
		{
			this.OnClick_Accel();
			return;
		}

		bool bSuccess = true;

		// Rechecks with current resources instead of trusting bChekShipMake from selection time.
		bSuccess = this.IsMakeShip(this.selectShipItemInfo.shipKind);

		if (bSuccess == false)
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			if (popUpAlarmDlg != null)
			{
				popUpAlarmDlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_PRODUCTION_FAIL_LACK"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}

			return;
		}

		// CheckMakeableShip is asked with 0; a false result shows the shipyard-required alarm.
		if (NrTSingleton<User>.Instance.CheckMakeableShip(0) == false)
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
			if (popUpAlarmDlg != null)
			{
				popUpAlarmDlg.Set(string.Format(ValtaNix.NTextManager.Instance.GetText("ERROR_SHIPYARD_REQUIRE_SHIPYARD")), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
			return;
		}

		// With no selection or a kind below 1 the tutorial guide is reset, so a guided step does
		// not wait on a click that did nothing.
		if (this.selectShipItemInfo == null)
		{
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}

		int shipKind = this.selectShipItemInfo.shipKind;
		if (shipKind <= 0)
		{
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			return;
		}

		// 생산 프로세스 시작
		BuildProcess(TerritoryObject.OBJECTTYPE.OBJECTYPE_SHIP, shipKind);

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_Complete_ShipProduce", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);

		// Reports the click by dialog name and button name so a tutorial step tied to this button
		// can clear.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this.gameObject.name, sender.name);

		this.Close();
	}

	/// <summary>
	/// Decides whether an immediate gold build may start, and gives back the message to show. The
	/// order is: ship data exists, gold covers _needGold, building tier and unlock pass, nothing is
	/// in production. An empty resultStr means the caller should show nothing, because the gold
	/// warning has already been raised.
	/// </summary>
	private bool IsImmMakeShipPossible(out string resultStr)
	{
		//데이타 참조
		bool bBasE = (_NrBuildingDataInfo.Value0 >= selectShipItemInfo.shipKind);
		// Unlock rule used throughout: with no node for UnlockCondition.Key, only a Key of 0 or
		// less passes; with a node, its level must reach UnlockCondition.Value (level 2 against
		// Value 3 fails).
		bool bcon = true;
		Datas.ShipInfoData nr = Datas.ShipInfo.Find(selectShipItemInfo.shipKind);
		if (nr == null)
		{
			resultStr = "NDT Error!";
			return false;
		}

		RSNode rs = NrTSingleton<User>.Instance._rsSkillTree.GetNode(nr.UnlockCondition.Key);
		if (rs == null)
		{
			if (0 < nr.UnlockCondition.Key)
				bcon = false;
		}
		else
		{
			if (rs.STOCK._level < nr.UnlockCondition.Value)
				bcon = false;
		}

		//서버 골드 체크
		if (NrTSingleton<User>.Instance.Gold < this._needGold)
		{
			// The gold warning is shown here, and the empty string tells Click_Imm not to open a
			// second alarm.
			PublicUIMethod.WarningEnoughGold();
			resultStr = string.Empty;
			return false;
		}

		// Gold is checked before the building and unlock rules, so a player short of both sees
		// only the gold warning.
		if (!bcon || !bBasE)
		{
			resultStr = ValtaNix.NTextManager.Instance.GetText("ERROR_PRODUCTION_FAIL_LACK");
			return false;
		}

		if (_bIsProducing == true)
		{
			resultStr = ValtaNix.NTextManager.Instance.GetText("ERROR_SHIP_PRODUCTION_FAIL_PRODUCING");
			return false;
		}

		resultStr = string.Empty;
		return true;
	}

	/// <summary>
	/// Handles the immediate (gold) build button: validates through IsImmMakeShipPossible, then
	/// checks tech, selection, gold, any pending launching ceremony and the building tier, sends
	/// the immediate request and closes.
	/// </summary>
	public void Click_Imm()
	{
		string resultStr = string.Empty;
		if (!IsImmMakeShipPossible(out resultStr))
		{
			// An empty message means the failure was already reported by the gold warning.
			if (resultStr.Equals(string.Empty))
			{
				return;
			}
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			if (popUpAlarmDlg != null)
			{
				popUpAlarmDlg.Set(resultStr, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
			return;
		}

		if (this._bIsProducing == true) //생산중일때 생산하기 클릭시
			return;

		//테크 체크
		if (NrTSingleton<User>.Instance.CheckMakeableShip(0) == false)
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
			if (popUpAlarmDlg != null)
			{
				popUpAlarmDlg.Set(string.Format(ValtaNix.NTextManager.Instance.GetText("ERROR_SHIPYARD_REQUIRE_SHIPYARD")), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
			return;
		}

		//오브젝트 체크
		if (this.selectShipItemInfo == null)
			return;

		int shipKind = this.selectShipItemInfo.shipKind;
		if (shipKind <= 0)
			return;

		if (this.selectShipItemInfo == null)
			return;

		// 서버 골드 체크
		if (bChekShipMake == false && NrTSingleton<User>.Instance.Gold < this._needGold)
			return;

		// A ship waiting for its launching ceremony blocks new builds; the user gets a warning box
		// instead.
		if (NrTSingleton<User>.Instance.GetLaunchingCeremonyShip() != null)
		{
			MessageBoxDlg dialog = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			dialog.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), ValtaNix.NTextManager.Instance.GetText("ERROR_SHIPYARD_WAIT_SHIPLAUNCHINGCEREMONY"), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None);
			return;
		}

		// Second tier gate with its own message. With Value0 = 4 and kind 5 the format gets (4,
		// 5).
		if (selectShipItemInfo.shipKind > this._NrBuildingDataInfo.Value0)
		{
			MessageBoxDlg dialog = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			dialog.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), string.Format(ValtaNix.NTextManager.Instance.GetText("UI_SHIPYARD_AVAILABLE_SHIP_SELECTED_TIER_FORMAT"), _NrBuildingDataInfo.Value0, selectShipItemInfo.shipKind),
				ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None);
			return;
		}

		//데이타 전송.
		this.Send_GS_COMMAND_SHIP_TYPE_REQ_Imm_MakeShip(shipKind);

		// Closes only after the request has been handed to the sender.
		this.Close();
	}

	/// <summary>
	/// Opens the acceleration dialog for the running job. It needs work info whose IDX
	/// canAccelerate accepts, and an AccelerationDlg that accepts the current building's position
	/// index; otherwise that dialog is closed.
	/// </summary>
	private void OnClick_Accel()
	{
		if (null == this._workinfo)
		{
			return;
		}

		if (!PublicUIMethod.canAccelerate(this._workinfo.IDX))
		{
			return;
		}

		AccelerationDlg accelDlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
		if (null == accelDlg)
		{
			return;
		}

		// The form is fetched first so it can be pointed at this building; it is opened only if
		// SetBuilding_PosIndex succeeds.
		if (accelDlg.SetBuilding_PosIndex(TerritoryBuildingController.CurBuildingController.BuildingData.posIndex))
		{
			UIFormManager.Instance.OpenUIForm<AccelerationDlg>("AccelerationDlg", "UI Root", true);
		}
		else
		{
			UIFormManager.Instance.CloseUIForm<AccelerationDlg>("AccelerationDlg");
		}
	}

	/// <summary>
	/// Prepares per-open state: the fortress_fence building data for its current level, the dock
	/// count text, the gold box effect and any running work. Show depends on _NrBuildingDataInfo
	/// being set here.
	/// </summary>
	public override void Open()
	{
		name = GetType().Name;

		base.Open();

		// Every tier check in this class compares against the data found for this building's kind
		// and level.
		TerritoryBuildingController tbc = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDTYPE.fortress_fence);
		_NrBuildingDataInfo = Datas.BuildingInfo.Find(tbc.BuildingData.kind, tbc.BuildingData.Level);

		if (_NrBuildingDataInfo == null)
			return;

		_topResourceBar.UpdateResource();

		// Example: 3 ships held and Value3 of 10 give "3 / 10".
		int cur = NrTSingleton<Territory>.Instance.GetShipHasCount();
		dockCount = cur.ToString() + " / " + _NrBuildingDataInfo.Value3.ToString();

		// The effect is acquired once per open and given back in Close_End.
		if (null == _goldBoxEffect)
		{
			_goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_GOLD_SHOP, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject, false);
		}

		
		// Work info is loaded only when a current building controller exists;
		// SetWorkInfo_ByPosIndex reads its position index.
		if (TerritoryBuildingController.CurBuildingController)
		{
			this.SetWorkInfo_ByPosIndex();
			TutorialGuide _guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
			// A tutorial guide of Kind 17 forces the list back to its first ship.
			if (_guide != null && _guide.Kind == 17)
			{
				this._GridShip.JumpOnTarget(0, true, true);
			}
		}

		this.ChangeBG();
	}

	/// <summary>
	/// Loads the shipyard background texture from the asset bundle path and puts it on the BG
	/// control.
	/// </summary>
	private void ChangeBG()
	{
        string path = "Assets/Bundles/UI/Texture/Ship_Tex/UITex_Ship_BG.tga";

		GetControl<UITexture>(Components.Texture_BG).mainTexture = Assets.Bundles.Load<Texture>(path);
	}

	/// <summary>
	/// Refreshes resource labels, clears and rebuilds the ship list, empties the need list and puts
	/// the main UI into the state this screen uses.
	/// </summary>
	public override void Show()
	{
		base.Show();

		RefreshUserResources();
		// The data manager can be null before the grid holds data, so it is checked before
		// removing rows.
		if (_GridShip._dataManager != null)
		{
			_GridShip.RemoveRange(0, _GridShip._dataManager._TotalDataCount);
		}
		// Rebuilds from the ship table with the building data loaded in Open.
		this.SetShipyardAllInfo();

		if (_GridNeed._dataManager != null)
		{
			_GridNeed.RemoveRange(0, _GridNeed._dataManager._TotalDataCount);
		}

		// Matched by the MainUI(true, ...) call in Close_End.
		PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
	}

	public override void CloseProcess()
	{
		base.CloseProcess();
	}

	public override void Close()
	{
		base.Close();
	}

	/// <summary>
	/// Releases what Open and the timers took: the gold box effect, the repeating countdown and
	/// both grids' rows; then restores the main UI.
	/// </summary>
	public override void Close_End()
	{
		base.Close_End();

		if (null != _goldBoxEffect)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_UI_GOLD_SHOP, _goldBoxEffect);
		}

		// Without this the countdown would keep firing by name after the dialog closed.
		base.CancelInvoke("Update_TimeLeft");

		this._GridShip.RemoveRange(0, _GridShip._dataManager._TotalDataCount);
		this._GridNeed.RemoveRange(0, _GridNeed._dataManager._TotalDataCount);
		PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
	}

	/// <summary>
	/// Reselects the centered ship, which rebuilds its need grid, gold price and button states from
	/// current data.
	/// </summary>
	public override void Refresh()
	{
		base.Refresh();

		if (this._centerObject != null)
		{
			this.SelectShipyardShipInfo(this._centerObject.GetComponent<GridItem_ShipForSale>());
		}
	}

	//보여지는 오브젝트에 정보
	private void OnCenterCallback(GameObject centeredObject)
	{
		// Centering callback for both grids. A non-ship object yields a null component, and
		// SelectShipyardShipInfo ignores it.
		if (centeredObject == null)
			return;
		// Kept so Refresh and OnDragFinished can act on the centered item later.
		this._centerObject = centeredObject;

		this.SelectShipyardShipInfo(centeredObject.GetComponent<GridItem_ShipForSale>());

		// Every item is reset to normal scale before the centered one tweens, so only one item
		// stays enlarged.
		this.SetInitScaling();
		this.OnDragFinished();

		// The dot follows the list position stored in shipIndex, not the ship kind.
		this.pageGrid.SetReturnDot(this.selectShipItemInfo.shipIndex);
	}

	//전체 함선 셋팅
	public void SetShipyardAllInfo()
	{
		// Builds one list entry per ship-type row whose Kind does not exceed
		// ConstInfo.ShipBuildBlock, works out whether it and the kind below it can be built, fills
		// the grid and the dots, then jumps to a buildable ship.
		GridItem_ShipInfo itemUnit = null;
		List<object> itemUnitList = new List<object>();

		int iShipCount = 0;
		// Walks the ship table by position; null rows and non-ship types are skipped.
		for (int i = 0; i < ShipInfo.Length; i++)
		{
			ShipInfoData sid = ShipInfo.Get(i);

			ShipInfoData nsid = sid;
			if (nsid == null)
				continue;

			if (sid.Type != (int)DEFINE.ITEM_KIND.SHIP)
				continue;

			// 블록되어 있다면 건조가능함 목록에서 제외.
			if (Datas.ConstInfo.ShipBuildBlock < sid.Kind)
				continue;

			// shipIndex counts only kept rows, so it matches the grid position even when table
			// rows are skipped.
			itemUnit = new GridItem_ShipInfo(nsid);

			// 스크롤 그리드에서 인덱스 강제 재정렬. 데이타 조작이 없으므로, 첫 시작변수라도 따로 유지시켜주고 있다.
			itemUnit.shipIndex = iShipCount;

			itemUnit.shipKind = nsid.Kind;
			itemUnit.strName = ValtaNix.NTextManager.Instance.GetText(nsid.Name);

			// enableShip needs both the building tier (Value0 >= kind) and the unlock rule. With
			// Value0 = 4 a kind-5 ship is disabled whatever its unlock state.
			RSNode rs = NrTSingleton<User>.Instance._rsSkillTree.GetNode(nsid.UnlockCondition.Key);
			if (rs == null)
			{
				// 기술이 없는데 0보다 큰 기술이 필요하면 사용불가.
				if (0 < nsid.UnlockCondition.Key)
					itemUnit.enableShip = false;
				else
					itemUnit.enableShip = (this._NrBuildingDataInfo.Value0 >= itemUnit.shipKind);
			}
			else
			{
				// 기술과 건물이 모자르면 사용불가.
				itemUnit.enableShip = this._NrBuildingDataInfo.Value0 >= itemUnit.shipKind && !(rs.STOCK._level < nsid.UnlockCondition.Value);
			}

			// 이전 함선이 가능한지를 확인하기 위한 프로퍼티
			int prevKind = itemUnit.shipKind - 1;
			// Kind 1 would give 0, so the first ship checks itself as its predecessor.
			if (prevKind < 1) prevKind = 1; // 최초 함선이 아닌 경우 '건조 불가' 텍스트에 0 이 붙는 걸 막음

			// PrevEnableShip applies the same building and unlock rule to kind minus one.
			ShipInfoData prevSid = ShipInfo.Find(prevKind);
			rs = NrTSingleton<User>.Instance._rsSkillTree.GetNode(prevSid.UnlockCondition.Key);
			if (rs == null)
			{
				// 기술이 없는데 0보다 큰 기술이 필요하면 사용불가.
				if (0 < prevSid.UnlockCondition.Key)
					itemUnit.PrevEnableShip = false;
				else
					itemUnit.PrevEnableShip = (this._NrBuildingDataInfo.Value0 >= prevKind);
			}
			else
			{
				// 기술과 건물이 모자르면 사용불가.
				itemUnit.PrevEnableShip = this._NrBuildingDataInfo.Value0 >= prevKind && !(rs.STOCK._level < prevSid.UnlockCondition.Value);
			}

			itemUnitList.Add(itemUnit);

			iShipCount++;
		};

		// Entries are inserted at the front, so Show must clear old rows first or the list would
		// hold both sets.
		this._GridShip.InsertRange(0, itemUnitList);

		this.pageGrid.SetPageInfo(itemUnitList.Count);

		// Picks the starting ship before the tutorial override below can replace it.
		FocusToMakableShip();

		// 일단 모두 끄고 시작함. 이펙트가 없으니까.
		SetGlow_AllGridItem(false);

		TutorialGuide _guide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
		if (_guide != null && _guide.Kind == 17)
		{
			this._GridShip.JumpOnTarget(0, true, true);
		}
	}

	/// <summary>
	/// Plays the click sound and restarts the centered item's TweenScale from its current scale to
	/// its own target, using the tween's duration.
	/// </summary>
	private void OnDragFinished()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		// Items without a TweenScale get the sound and no tween.
		TweenScale ts = this._centerObject.GetComponent<TweenScale>();
		if (ts)
		{
			TweenScale.Begin(this._centerObject, ts.duration, ts.to);
		}
	}

	/// <summary>
	/// Turns off every rolling ship item's scale tween and snaps it to unit scale, undoing the
	/// enlargement of a previously centered item.
	/// </summary>
	private void SetInitScaling()
	{
		if (_GridShip._rollingObjManager.RollingObjList.Count == 0)
			return;

		// Null slots in the rolling list are skipped.
		for (int i = 0; i < this._GridShip._rollingObjManager.RollingObjList.Count; i++)
		{
			if (this._GridShip._rollingObjManager.RollingObjList[i] == null)
				continue;
			TweenScale ts = this._GridShip._rollingObjManager.RollingObjList[i]._obj.GetComponent<TweenScale>();
			ts.enabled = false;
			this._GridShip._rollingObjManager.RollingObjList[i]._obj.transform.localScale = Vector3.one;
		}
	}

	//함선 건조 가능한가?
	private bool IsMakeShip(int shipkind)
	{
		// Checks whether a ship kind can be built now: the building controller and data exist,
		// Value0 reaches the kind, the unlock rule passes, and every visible need row for this
		// same kind has _check set. Labels are refreshed first as a side effect.
		RefreshUserResources();

		bool bCheck = true;

		ShipInfoData nrsd = Datas.ShipInfo.Find(shipkind);

		///////////////////////////////////////////////////////////////////////////////////////////////////
		// 건조소에 레벨 체크

		var BC = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDTYPE.fortress_fence);
		// bCheck only records failure; the lookups below still run after it.
		if (BC == null)
		{
			bCheck = false;
		}
		TerritoryBuilding _building = BC.BuildingData;

		if (_building != null)
		{
			BuildingInfoData _nrbuildingInfo = Datas.BuildingInfo.Find((int)BUILDTYPE.fortress_fence, _building.Level);
			if (_nrbuildingInfo == null)
			{
				bCheck = false;
			}

			// 건조가능한 건조소 레벨에 따른 진수종일때
			bool bBasE = (_NrBuildingDataInfo.Value0 >= shipkind);
			bool bcon = true;

			//인원체크
			RSNode rs = NrTSingleton<User>.Instance._rsSkillTree.GetNode(nrsd.UnlockCondition.Key);
			if (rs == null)
			{
				if (0 < nrsd.UnlockCondition.Key)
					bcon = false;
			}
			else
			{
				if (rs.STOCK._level < nrsd.UnlockCondition.Value)
					bcon = false;
			}

			if (!bcon || !bBasE)
			{
				bCheck = false;
			}
		}
		///////////////////////////////////////////////////////////////////////////////////////////////////

		//자원 체크
		if (bCheck)
		{
			// Only need rows tagged with this shipKind count. When another ship is selected, no
			// row matches and only the building and unlock rules decide, which FocusToMakableShip
			// relies on.
			for (int i = 0; i < _GridNeed._rollingObjManager.RollingObjList.Count; ++i)
			{
				// Inactive pooled rows are stale, so they are ignored.
				if (!_GridNeed._rollingObjManager.RollingObjList[i]._obj.activeInHierarchy)
					continue;

				GridItem_NeedResource item = _GridNeed._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_NeedResource>();
				GridItem_NeedResourceInfo info = item.Info;
				if (info == null)
					continue;

				if (info._shipKind != shipkind)
					continue;

				// The first unmet row is enough to fail.
				if (!info._check)
				{
					bCheck = false;
					break;
				}
			}
		}

		return bCheck;
	}

	/// <summary>
	/// Takes work info for a build. It skips a job whose complete and start times are equal, sets
	/// the total time, turns the build button into speed-up, and restarts the one-second countdown.
	/// </summary>
	public void Recv(PROTOCOL.COMMON.WORK_INFO workinfo)
	{
		this._workinfo = workinfo;

		if (this._workinfo == null)
		{
			return;
		}

		// Equal times would give a total of 0; Update_TimeLeft would clamp it, but here the bar is
		// not shown at all.
		if (this._workinfo.COMPLETETIME == this._workinfo.STARTTIME)
		{
			return;
		}
		if (null != _sliderTimeleft)
		{
			_sliderTimeleft.gameObject.SetActive(true);
		}

		this._totalTime = this._workinfo.COMPLETETIME - this._workinfo.STARTTIME;

		UILabel label_Built = this.GetControl<UILabel>(Components.Label_Built);
		if (null != label_Built)
		{
			label_Built.text = ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP");
		}

		// The collider stays on in speed-up mode so MakeShip can reach OnClick_Accel.
		this.GetGameObject(Components.Button_Built).GetComponent<BoxCollider>().enabled = true;

		this.SetActive(Components.FX_UI_Button_SpeededUp, false);

		// 건조하기
		if (_BuiltSprite)
		{
			_BuiltSprite.gray = false;
		}
		if (_ImmBuiltSprite)
		{
			_ImmBuiltSprite.gray = true;
		}
		_Label_ImmGold.color = this.grayColor;
		label_gold.color = this.grayColor;

		GetControl<UISprite>(Components.Sprite_Clock).gray = false;

		// Cancelling first keeps only one repeating countdown alive even if Recv runs several
		// times.
		base.CancelInvoke("Update_TimeLeft");

		//시간 계산
		base.InvokeRepeating("Update_TimeLeft", 0f, 1f);
	}

	/// <summary>
	/// Hides the progress bar, then closes the dialog.
	/// </summary>
	public void Hide_AccelerationUI()
	{
		if (null != _sliderTimeleft)
		{
			_sliderTimeleft.gameObject.SetActive(false);
		}
		Close();
	}

	/// <summary>
	/// Clears the job and producing flag and stops the countdown; the buttons are left as they are.
	/// </summary>
	public void ProduceComplete()
	{
		base.CancelInvoke("Update_TimeLeft");
		this._workinfo = null;
		this._bIsProducing = false;
	}

	/// <summary>
	/// Same reset as ProduceComplete, plus UpdateButtons so the build and gold buttons show the
	/// idle state again.
	/// </summary>
	public void ProduceFailed()
	{
		base.CancelInvoke("Update_TimeLeft");
		this._workinfo = null;
		this._bIsProducing = false;

		// Rebuilds button states from the cached costs of the selected ship.
		this.UpdateButtons();
	}

	//남은시간 체크
	private void Update_TimeLeft()
	{
		// Runs each second via InvokeRepeating by name, so renaming it stops the countdown.
		// Remaining time is clamped at 0; with 600 s total and 150 s left the bar reads 1 -
		// 150/600 = 0.75.
		long lefttime = PublicMethod.leftUTCDueDay(_workinfo.COMPLETETIME);
		if (lefttime < 0)
		{
			lefttime = 0;
		}
		// A total below 1 is raised to 1 so the division cannot be by zero.
		if (_totalTime < 1)
		{
			_totalTime = 1;
		}
		if (null != _sliderTimeleft)
		{
			this._sliderTimeleft.value = 1 - (lefttime / (float)_totalTime);
		}
		string timeStr = PublicMethod.TimeToString(lefttime);
		if (null != _lblTimeLeft)
		{
			this._lblTimeLeft.text = timeStr;
		}
		if (null != _lblTime)
		{
			// The time label may have been hidden by selection, so it is shown again before each
			// write.
			if (_lblTime.gameObject.activeSelf == false)
			{
				_lblTime.gameObject.SetActive(true);
			}
			this._lblTime.text = timeStr;
		}
	}

	//건조하기 WorkInfo 설정
	private void SetWorkInfo_ByPosIndex()
	{
		// Finds the running job for the current building: the building by position index, then its
		// work index from the object id, then the work entry. Each lookup that fails leaves
		// _workinfo null and no countdown starts.
		int posIndex = TerritoryBuildingController.CurBuildingController.BuildingData.posIndex;
		// Cleared first, so a job from an earlier open does not survive when this building has
		// none.
		this._workinfo = null;
		if (!NrTSingleton<Territory>.Instance.BuildingDic.ContainsKey(posIndex))
			return;
		PROTOCOL.COMMON.BUILD_INFO b = NrTSingleton<Territory>.Instance.BuildingDic[posIndex];
		long workidx = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(b.i64IDX);
		// A negative work index means no work is tied to this building.
		if (workidx < 0)
			return;
		if (!NrTSingleton<Territory>.Instance.WorkDic.ContainsKey(workidx))
			return;

		this._workinfo = NrTSingleton<Territory>.Instance.WorkDic[workidx];
		if (null != _sliderTimeleft)
		{
			_sliderTimeleft.gameObject.SetActive(true);
		}
		// Unlike Recv, this path also sets the producing flag, because the job already exists on
		// the territory.
		this._totalTime = this._workinfo.COMPLETETIME - this._workinfo.STARTTIME;
		this._bIsProducing = true;

		// Cancel before InvokeRepeating so the countdown never runs twice.
		base.CancelInvoke("Update_TimeLeft");

		//시간 계산
		base.InvokeRepeating("Update_TimeLeft", 0f, 1f);
	}

	//함대 건조 시작
	// 아이템 등록
	/// <summary>
	/// 생산
	/// </summary>
	/// <param name="objectType">생산할 오브젝트 종류</param>
	/// <param name="shipKind">건조할 함선 종류</param>
	public void BuildProcess(TerritoryObject.OBJECTTYPE objectType, int shipKind)
	{
		// Needs a selection and a true bChekShipMake from the last selection; both fail silently.
		if (this.selectShipItemInfo == null)
			return;

		if (this.bChekShipMake == false)
			return;

		// Rechecks the building tier and unlock for the selected kind; when either fails, a
		// warning box lists every unmet condition.
		Datas.ShipInfoData shipinfo = ShipInfo.Find(this.selectShipItemInfo.shipKind);

		bool bBasE = (_NrBuildingDataInfo.Value0 >= this.selectShipItemInfo.shipKind); //건조가능한 건조소 레벨에 따른 진수종일때
		bool bcon = true;
		//인원체크
		RSNode rs = NrTSingleton<User>.Instance._rsSkillTree.GetNode(shipinfo.UnlockCondition.Key);
		if (rs == null)
		{
			if (0 < shipinfo.UnlockCondition.Key)
				bcon = false;
		}
		else
		{
			if (rs.STOCK._level < shipinfo.UnlockCondition.Value)
				bcon = false;
		}

		// Empties the reused buffer so earlier alarms do not carry over.
		_alarm.Length = 0;

		// Building part: the level prefix, the level FindShipLevel returns for this kind, and the
		// building name.
		if (!bBasE)
		{
			_alarm.AppendFormat(
				"{0}{1} {2}",
				PublicUIMethod.GetLevelString(),
				FindShipLevel(selectShipItemInfo.shipKind),
				ValtaNix.NTextManager.Instance.GetText(_NrBuildingDataInfo.Name)
			);
		}

		// The research part is joined with " / " when the building part is present, so both
		// failing gives "building / research".
		if (!bcon)
		{
			if (0 < _alarm.Length)
			{
				_alarm.Append(" / ");
			}

			RoyalsocietyUiInfoData data = RoyalsocietyUiInfo.Find(shipinfo.UnlockCondition.Key);
			_alarm.AppendFormat(ValtaNix.NTextManager.Instance.GetText("ERROR_SHIPYARD_CONDITION_REEARCH"), shipinfo.UnlockCondition.Value, ValtaNix.NTextManager.Instance.GetText(data.Name));
		}

		if (!bBasE || !bcon)
		{
			MessageBoxDlg dialog = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			dialog.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"),
				string.Format(ValtaNix.NTextManager.Instance.GetText("ERROR_SHIPYARD_REQUIRE_CONDITION_FORMAT"),
				_alarm.ToString()),
				ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None);
			return;
		}

		//건조 조건
		if (this.CheckUserResource() == false)
		{
			return;
		}

		// Same launching-ceremony block as the immediate path.
		if (NrTSingleton<User>.Instance.GetLaunchingCeremonyShip() != null)
		{
			MessageBoxDlg dialog = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			dialog.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING"), ValtaNix.NTextManager.Instance.GetText("ERROR_SHIPYARD_WAIT_SHIPLAUNCHINGCEREMONY"), ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None);
			return;
		}

		TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDTYPE.fortress_fence);
		// The request is sent only when this check returns true; otherwise nothing is sent and the
		// producing flag stays as it was.
		if (NrTSingleton<Territory>.Instance.CheckAreadyRegistWorkAndErrorMessage(controller.BuildingData.idx) == true)
		{
			// The lambda builds the request: KIND_ADD, the kind, a count of 1, the building
			// position, flag 0 for a normal build, and the user's five asset totals read when it
			// runs.
			Func<System.Object> func =
				() =>
				{
					System.Object packet =
						GS_COMMAND_SHIP_TYPE_REQ.CreateGS_COMMAND_SHIP_TYPE_REQ(NFlatBufferBuilder.FBB,
						(sbyte)GameDefine.eWORK_TYPE.KIND_ADD,
						shipKind,
						1,
						(System.Int16)controller.BuildingData.posIndex,
						(sbyte)0,
						ASSET.CreateASSET(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold));
					return packet;
				};
			NFlatBufferBuilder.SendBytes<GS_COMMAND_SHIP_TYPE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_SHIP_TYPE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_SHIP_TYPE_ACK, func);
			// Set right after handing off the request, so further clicks go to acceleration before
			// any reply arrives.
			this._bIsProducing = true;
		}
	}

	//선택된 화면으로
	private void SelectShipyardShipInfo(GridItem_ShipForSale gridItemUnit)
	{
		// Selects a ship: shows its name, image, owned count, type and tier, rebuilds its need
		// grid and button states, records whether it can be built, and shows the build time or
		// keeps the countdown label visible.
		RefreshUserResources();

		// Resource labels refresh before the null checks, so even an ignored callback updates
		// them.
		if (gridItemUnit == null) return;
		if (gridItemUnit.Info == null) return;

		// Set before the level lookup, so SetGrid_Need_Item can read it below.
		this._selectedGridItemUnit = gridItemUnit;

		this.GetTransform(Components.Label_Alarm).gameObject.SetActive(false);
		GetGameObject(Components.Label_BuiltTime).gameObject.SetActive(false);

		int USEBUILDING_TYPE = (int)BUILDTYPE.fortress_fence;
		// Uses the building's current level; if no data exists for it the selection stops here
		// with selectShipItemInfo unchanged.
		int building_level = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(USEBUILDING_TYPE);

		BuildingInfoData nrbuildingInfo = BuildingInfo.Find(USEBUILDING_TYPE, building_level);
		if (nrbuildingInfo == null)
			return;

		this.selectShipItemInfo = gridItemUnit.Info;

		// The need grid is cleared before SetGrid_Need_Item inserts at index 0, so rows of the
		// previous ship are dropped.
		this._GridNeed.RemoveRange(0, _GridNeed._dataManager._TotalDataCount);

		ShipInfoData nrShipItemInfo = ShipInfo.Find(selectShipItemInfo.shipKind);
		if (nrShipItemInfo != null)
		{
			this.SetText(Components.Label_Name, string.Format("{0}", ValtaNix.NTextManager.Instance.GetText(nrShipItemInfo.Name)));

			ChangeMainTexture(nrShipItemInfo.Kind);
		}

		// Owned count adds territory ships and bunker ships of this kind.
		int iShipOwnCnt = NrTSingleton<Territory>.Instance.GetShipNumByKind(selectShipItemInfo.shipKind);
        iShipOwnCnt += NrTSingleton<User>.Instance.GetBunkerShipNumByKind(selectShipItemInfo.shipKind);

        this.SetText(
			Components.Label_Owned,
			string.Format(ValtaNix.NTextManager.Instance.GetText("UNIT_SHIP_OWN_COUNT_FORM"),
				PublicUIMethod.ThousandSeparateString(iShipOwnCnt),
				this.dockCount));
        
		//건조가능 여부
		SetGlow_AllGridItem(false);
		// All glows are cleared before this one is lit, leaving a single highlighted item.
		gridItemUnit.SetGlow(true);

		// Must run before IsMakeShip, because IsMakeShip reads the need rows this call creates.
		SetGrid_Need_Item(gridItemUnit);
		//건조가능여부(bChekShipMake 링크) -> NeedItem
		bChekShipMake = IsMakeShip(gridItemUnit.Info.shipKind);

		SetSprite(Components.Sprite_SelectUnitType, PublicUIMethod.GetShipTypeString(gridItemUnit.Info.shipClass));
		SetText(Components.Label_SelectUnitType, PublicUIMethod.GetShipTypeString_Common((int)gridItemUnit.Info.shipClass));
		SetText(Components.Label_SelectUnitTier, string.Format(ValtaNix.NTextManager.Instance.GetText("UNIT_TIER_FORM"), PublicUIMethod.GetTierString(gridItemUnit.Info.shipKind).ToString()));

		gridItemUnit.GetComponent<GridItem_ShipForSale>().SetGlow(true);
		{
			// When idle the label shows makeTime cut by the ship-building speed buff, plus a buff
			// suffix. While producing, Update_TimeLeft writes this label.
			if (_bIsProducing != true)
			{
				GetGameObject(Components.Label_BuiltTime).gameObject.SetActive(true);
				GetGameObject(Components.Label_GoldNum).gameObject.SetActive(true);
				long iNeedTime = gridItemUnit.Info.makeTime;
				// 스피드 버프 시간 계산.
				long iCalcedTime = BuffCalculator.GetTimeWithSpeedBuff(NrTSingleton<User>.Instance.GetBuffStatManager(), (int)GameDefine.eBUFF_STAT_KIND.SPEED_SHIP_BUILDING, iNeedTime);
				string postifix = PublicUIMethod.GetSpeedBuffString((int)GameDefine.eBUFF_STAT_KIND.SPEED_SHIP_BUILDING, new GameLogic.BuffEx.BuffCondition());
				this.SetText(Components.Label_BuiltTime, PublicMethod.TimeToString(iCalcedTime) + postifix);
			}
			else
			{
				if (null != _lblTime)
				{
					if (_lblTime.gameObject.activeSelf == false)
					{
						_lblTime.gameObject.SetActive(true);
					}
				}
			}
		}

		// Anchors are updated because the label and clock follow text whose length just changed.
		if (null != _lblTimeLeft)
		{
			_lblTimeLeft.UpdateAnchors();
		}

		if (null != _sprClock)
		{
			_sprClock.UpdateAnchors();
		}
	}

	/// <summary>
	/// Returns the fortress_fence level that BuildingInfo ties to this tier; used in the
	/// unmet-building text.
	/// </summary>
	public int FindShipLevel(int selectTier)
	{
		return BuildingInfo.GetLevelForTier((int)BUILDTYPE.fortress_fence, selectTier);
	}

	// 건조에 필요한 정보
	private void SetGrid_Need_Item(GridItem_ShipForSale gridItemUnit)
	{
		// Builds the need rows for the selected ship: a building row when the tier check fails, a
		// research row when the unlock fails and its UI data exists, then one row per resource
		// whose buffed cost is above 0. It caches those costs and ends by updating the buttons.
		List<object> itemNeedUnit = new List<object>();

		// Reads selectShipItemInfo, so the caller must have set it; unknown ship data leaves the
		// grid empty.
		ShipInfoData nrShipInfoData = Datas.ShipInfo.Find(this.selectShipItemInfo.shipKind);
		if (nrShipInfoData == null)
		{
			return;
		}

		// 건조소 레벨에 따른 진수종일때
		bool bBasE = (_NrBuildingDataInfo.Value0 >= this.selectShipItemInfo.shipKind);
		bool bConditon = true;
		// 인원체크

		RSNode rs = NrTSingleton<User>.Instance._rsSkillTree.GetNode(nrShipInfoData.UnlockCondition.Key);
		if (rs == null)
		{
			if (0 < nrShipInfoData.UnlockCondition.Key)
				bConditon = false;
		}
		else
		{
			if (rs.STOCK._level < nrShipInfoData.UnlockCondition.Value)
				bConditon = false;
		}

		if (!bBasE) // 건조소 조건
		{
			string needResourceName = string.Empty;
			needResourceName = String.Format("{0}{1} {2}",
				PublicUIMethod.GetLevelString(), FindShipLevel(this.selectShipItemInfo.shipKind), ValtaNix.NTextManager.Instance.GetText(_NrBuildingDataInfo.Name));

			string partOfSprName = "icon_building";

			itemNeedUnit.Add(new GridItem_NeedResourceInfo(partOfSprName, needResourceName, bBasE, (int)eResource_Category.CATEGORY_BUILDING, 1, false, GameDefine.eNEED_RESOURCE_TYPE.NEED_RESOURCE_TYPE_BUILDING, this));
		}

		// A failed unlock with no RoyalsocietyUiInfo entry adds no row.
		if (!bConditon) // 인원수 조건
		{
			RoyalsocietyUiInfoData data = RoyalsocietyUiInfo.Find(nrShipInfoData.UnlockCondition.Key);
			if (data != null)
			{
				itemNeedUnit.Add(new GridItem_NeedResourceInfo("icon_Reserch", ValtaNix.NTextManager.Instance.GetText(data.Name), bConditon, (int)eResource_Category.CATEGORY_BUILDING, data.Kind, false, GameDefine.eNEED_RESOURCE_TYPE.NEED_RESOURCE_TYPE_RESEARCH, this));
			}
		}

		// Base costs and makeTime go through CalcToProduceShip, which adjusts the struct in place.
		var reqRes = new BuffAssistant.RequireToProduce(
			gridItemUnit.Info.foodCost,
			gridItemUnit.Info.ironCost,
			gridItemUnit.Info.oilCost,
			gridItemUnit.Info.silverCost,
			this._selectedGridItemUnit.Info.makeTime
		);
		NrTSingleton<BuffAssistant>.Instance.CalcToProduceShip(ref reqRes);

		// Cached as food, iron, oil, silver, time seconds; UpdateButtons reads these indexes to
		// price an immediate build.
		this._requireResources[0] = reqRes.Food;
		this._requireResources[1] = reqRes.Iron;
		this._requireResources[2] = reqRes.Oil;
		this._requireResources[3] = reqRes.Silver;
		this._requireResources[4] = reqRes.TimeSec;

		UnityEngine.Vector2 scrollSpeed = UnityEngine.Vector2.zero;

		// Each resource row carries the ship kind, so IsMakeShip can match it; its flag is have >=
		// need for that resource.
		if (reqRes.Food > 0)
		{
			itemNeedUnit.Add(new ScrollGrid.GridItem_NeedResourceInfo(this.selectShipItemInfo.shipKind, "item_Food_base",
				PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Food, reqRes.Food),
				(NrTSingleton<User>.Instance.Food >= reqRes.Food), DEFINE.GameDefine.eRESOURCE_TYPE.MAT01,
				reqRes.Food, reqRes.Iron, reqRes.Oil, reqRes.Silver));
		}

		if (reqRes.Iron > 0)
		{
			itemNeedUnit.Add(new ScrollGrid.GridItem_NeedResourceInfo(this.selectShipItemInfo.shipKind, "item_iron_base",
				PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Iron, reqRes.Iron),
				(NrTSingleton<User>.Instance.Iron >= reqRes.Iron), DEFINE.GameDefine.eRESOURCE_TYPE.MAT02,
				reqRes.Food, reqRes.Iron, reqRes.Oil, reqRes.Silver));
		}

		if (reqRes.Oil > 0)
		{
			itemNeedUnit.Add(new ScrollGrid.GridItem_NeedResourceInfo(this.selectShipItemInfo.shipKind, "item_Oil_base",
				PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Oil, reqRes.Oil),
				(NrTSingleton<User>.Instance.Oil >= reqRes.Oil), DEFINE.GameDefine.eRESOURCE_TYPE.MAT03,
				reqRes.Food, reqRes.Iron, reqRes.Oil, reqRes.Silver));
		}

		if (reqRes.Silver > 0)
		{
			itemNeedUnit.Add(new ScrollGrid.GridItem_NeedResourceInfo(this.selectShipItemInfo.shipKind, "item_silver_base",
				PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Silver, reqRes.Silver),
				(NrTSingleton<User>.Instance.Silver >= reqRes.Silver), DEFINE.GameDefine.eRESOURCE_TYPE.MAT04,
				reqRes.Food, reqRes.Iron, reqRes.Oil, reqRes.Silver));
		}

		// Inserted at the front; callers remove old rows first.
		this._GridNeed.InsertRange(0, itemNeedUnit);

		// Button states follow the costs just cached.
		this.UpdateButtons();
	}

	private void DisplayNeedsForShip(GameObject gameObject)
	{
	}

	// 기본 리소스 UI 갱신, TopResourceBar.
	private void RefreshUserResources()
	{
		// Writes the user's four resource totals to the labels in unitized form.
		this._Label_Oil.text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil);
		this._Label_Iron.text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron);
		this._Label_Food.text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food);
		this._Label_Silver.text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver);
	}

	/// <summary>
	/// Sets the glow on every ship item in the grid; an empty grid is a no-op.
	/// </summary>
	private void SetGlow_AllGridItem(bool pState)
	{
		if (_GridShip._rollingObjManager.RollingObjList.Count == 0)
			return;

		GridItem_ShipForSale gridItemUnit = null;
		// Null slots are skipped.
		for (int i = 0; i < this._GridShip._rollingObjManager.RollingObjList.Count; i++)
		{
			if (this._GridShip._rollingObjManager.RollingObjList[i] == null)
				continue;
			gridItemUnit = _GridShip._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_ShipForSale>();
			if (gridItemUnit == null)
				return;
			gridItemUnit.SetGlow(pState);
		}
	}

	/// <summary>
	/// Recomputes the immediate-build gold price from the cached costs and sets both buttons. While
	/// producing, the build button is the lit speed-up and the gold side is greyed; otherwise each
	/// side greys when its own check fails.
	/// </summary>
	private void UpdateButtons()
	{
		if (this._selectedGridItemUnit == null)
		{
			return;
		}

		GridItem_ShipInfo itemUnit = this._selectedGridItemUnit.Info;
		if (itemUnit == null)
		{
			return;
		}

		Datas.ShipInfoData nrsd = Datas.ShipInfo.Find(itemUnit.shipKind);
		if (nrsd == null)
		{
			return;
		}

		// Same building and unlock rule as the other checks, kept here to decide whether gold may
		// cover the gap.
		bool bBasE = (this._NrBuildingDataInfo.Value0 >= itemUnit.shipKind);
		bool bcon = true;

		// 테크트리, 건조소에 따른 조건
		RSNode rs = NrTSingleton<User>.Instance._rsSkillTree.GetNode(nrsd.UnlockCondition.Key);
		if (rs == null)
		{
			if (0 < nrsd.UnlockCondition.Key)
				bcon = false;
		}
		else
		{
			if (rs.STOCK._level < nrsd.UnlockCondition.Value)
				bcon = false;
		}

		// 함선 건조에 필요한 자원 개수.
		this.m_requiredResource.Set(
			this._requireResources[0],
			this._requireResources[1],
			this._requireResources[2],
			this._requireResources[3],
			this._requireResources[4]
		);

		// 긴급획득 비용
		long getByGoldMyAssets = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(m_requiredResource);

		long food = this._requireResources[0];
		long iron = this._requireResources[1];
		long oil = this._requireResources[2];
		long silver = this._requireResources[3];
		long time = this._requireResources[4];

		long getGoldNum = getByGoldMyAssets;

		// _needGold is what both IsImmMakeShipPossible and Click_Imm check gold against.
		this._needGold = getGoldNum;
		if (null != this._Label_ImmGold) this._Label_ImmGold.text = PublicUIMethod.ThousandSeparateString(getGoldNum);

		// The producing state overrides the checks below.
		if (this._bIsProducing)
		{
			this.SetText(Components.Label_Built, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP"));

			this.GetGameObject(Components.Button_Built).GetComponent<BoxCollider>().enabled = true;

			this.SetActive(Components.FX_UI_Button_SpeededUp, false);

			// 건조
			if (_BuiltSprite)
			{
				_BuiltSprite.gray = false;
			}
			if (_ImmBuiltSprite)
			{
				_ImmBuiltSprite.gray = true;
			}
			this._Label_ImmGold.color = this.grayColor;
			this.label_gold.color = this.grayColor;

			GetControl<UISprite>(Components.Sprite_Clock).gray = false;
			GetControl<UISprite>(Components.Sprite_Gold).gray = false;
		}
		else
		{
			// Example: resources short but tier and unlock met and enough gold, so the build
			// button greys while the gold button and its effect stay lit. A failed tier or unlock
			// greys both.
			this.SetText(Components.Label_Built, ValtaNix.NTextManager.Instance.GetText("UI_SHIPYARD_BUTTON_SHIPBUILDING"));

			// 건조 시 자원
			bool bResUpGrade = true;
			// 건조 시 골드
			bool bGoldUpGrade = true;

			// 자원 X (게이지 없고, 비용없음 버튼)
			bResUpGrade = this.IsMakeShip(itemUnit.shipKind);

			// 골드 X (게이지 없고, 골드 비용 버튼)
			if (NrTSingleton<User>.Instance.Gold < _needGold)
			{
				bGoldUpGrade = false;
			}

			// 자원체크 (자원 모두 충족)
			if (!bResUpGrade)
			{
				// 건조소, 테크가 부족하면 강제로 골드 비용을 막음.
				if (!bcon || !bBasE)
					bGoldUpGrade = false;
			}

			// The speed-up effect is shown only when a gold build is possible.
			this.SetActive(Components.FX_UI_Button_SpeededUp, bGoldUpGrade);

			// 건조
			if (_BuiltSprite)
			{
				// The build button's sprite, label and time colour all follow bResUpGrade; the
				// gold sprite and labels follow bGoldUpGrade.
				_BuiltSprite.gray = !bResUpGrade;
			}
			if (_ImmBuiltSprite)
			{
				_ImmBuiltSprite.gray = !bGoldUpGrade;
			}
			this._Label_ImmGold.color = (!bGoldUpGrade ? this.grayColor : this._goldColor);
			this.label_gold.color = (!bGoldUpGrade ? this.grayColor : this.whiteColor);

			this.labelBuilt.color = (!bResUpGrade ? this.grayColor : this.whiteColor);
			this._lblTime.color = (!bResUpGrade ? this.grayColor : this.timeColor);

			GetControl<UISprite>(Components.Sprite_Gold).gray = !bGoldUpGrade;
			GetControl<UISprite>(Components.Sprite_Clock).gray = !bResUpGrade;
		}
	}

	/// <summary>
	/// Returns whether current holdings cover each buffed resource cost of the selected ship, and
	/// shows a shortage alarm when they do not. A missing selection returns false without a popup.
	/// </summary>
	public bool CheckUserResource()
	{
		if (this._selectedGridItemUnit == null)
		{
			return false;
		}

		if (this._selectedGridItemUnit.Info == null)
		{
			return false;
		}

		long food = NrTSingleton<User>.Instance.Food;
		long iron = NrTSingleton<User>.Instance.Iron;
		long oil = NrTSingleton<User>.Instance.Oil;
		long silver = NrTSingleton<User>.Instance.Silver;

		// Time is passed as 0 because only resources are compared here.
		var reqRes = new BuffAssistant.RequireToProduce(
			this._selectedGridItemUnit.Info.foodCost,
			this._selectedGridItemUnit.Info.ironCost,
			this._selectedGridItemUnit.Info.oilCost,
			this._selectedGridItemUnit.Info.silverCost,
			0D
		);
		NrTSingleton<BuffAssistant>.Instance.CalcToProduceShip(ref reqRes);

		// Any one resource short fails the check.
		if (reqRes.Food > food || reqRes.Iron > iron || reqRes.Oil > oil || reqRes.Silver > silver)
		{
			PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popUpAlarmDlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

			return false;
		}
		return true;
	}

	/// <summary>
	/// Plays the click, reports the click to the tutorial by dialog and button name, then closes.
	/// </summary>
	public void OnClick_Return(GameObject sender)
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this.gameObject.name, sender.name);

        this.Close();
    }

	/// <summary>
	/// Opens the detail popup for the selected ship; nothing happens without a selection.
	/// </summary>
	private void OnClick_ShowDetailInfo()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		if (this.selectShipItemInfo == null)
		{
			return;
		}


		// The form name differs from the type name; it is loaded as ShipyardDetailDlg.
		ShipyardDetailDlg dlg = UIFormManager.Instance.OpenUIForm<ShipyardDetailDlg>("Popup_Hangar_2", "UI Root", true);

        // 수리소와 형식 및 내용 상이함으로 수리소에서 온 것이 아님
        if (dlg)
        {
            dlg.IsFromBunker = false;            
            dlg.InitPopUp(this.selectShipItemInfo.shipKind, null);
        }
	}

	/// <summary>
	/// Opens the food purchase dialog; the iron, oil and silver handlers below do the same for
	/// their resources.
	/// </summary>
	private void OnClick_ResourceFood()
	{
		// CheckOutable 에서 0을 던지고 다이얼로그에서 값을 정하도록 하고 있음.
		PurchaseResourceDlg.OpenFood();
	}

	private void OnClick_ResourceIron()
	{
		PurchaseResourceDlg.OpenIron();
	}

	private void OnClick_ResourceOil()
	{
		PurchaseResourceDlg.OpenOil();
	}

	private void OnClick_ResourceSilver()
	{
		PurchaseResourceDlg.OpenSilver();
	}

	/// <summary>
	/// Opens the 360 preview: sets the hangar mode, loads the preview scene additively, then opens
	/// the preview dialog through MonoBehaviourInvoke.Invoke with the selected ship and hides this
	/// dialog.
	/// </summary>
	private void OnClick_360Preview()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		if (this.selectShipItemInfo == null)
		{
			return;
		}

        // The mode is set before the scene loads, and the dialog is opened only after that.
        HangarManager.SetMode((int)HangarManager.Mode.second);
		SceneManager.LoadScene("HangarTestShip", LoadSceneMode.Additive);

		MonoBehaviourInvoke.Invoke(this, () =>
		{
            Hangar360PreviewDlg dlg = UIFormManager.Instance.OpenUIForm<Hangar360PreviewDlg>("Hangar360PreviewDlg", "UI Root", true);

			if (dlg != null)
			{
				// 360 측정용으로 셋팅
				ShipInfoData sid = ShipInfo.Find(selectShipItemInfo.shipKind);

				dlg.SetInfo(this, sid);
				dlg.SetArrowButtonState(new List<int>(), 0);

				// The preview's close callback unloads the added scene, so closing does not leave
				// it loaded.
				dlg._closeFunc += () => { SceneManager.UnloadSceneAsync("HangarTestShip"); };
				// Hidden rather than closed, so OnReturn can bring it back with Show.
				Hide();
			}
		});
	}

	// 골드
	private void OnClick_GoldBox()
	{
		// 패키지샵 API 서버 호출.
		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }

	/// <summary>
	/// Passes the change to the top bar, then rebuilds the need grid for the selected ship so
	/// have/need text, checks and buttons match the new totals.
	/// </summary>
	private void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
		this._topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);

		// The grid is cleared first because SetGrid_Need_Item inserts at the front.
		if (this._selectedGridItemUnit != null)
		{
			this._GridNeed.RemoveRange(0, _GridNeed._dataManager._TotalDataCount);
			GridItem_ShipForSale gridItemUnit = this._selectedGridItemUnit.GetComponent<GridItem_ShipForSale>();

			SetGrid_Need_Item(gridItemUnit);
		}
	}

	//건조 가능한 목록 포커스
	private void FocusToMakableShip()
	{
		// Scans from the last entry back, so the buildable ship furthest down the list is
		// centered; if none is buildable, no jump happens.
		for (int i = _GridShip._dataManager._TotalDataList.Count - 1; i >= 0; i--)
		{
			GridItem_ShipInfo itemUnit = _GridShip._dataManager._TotalDataList[i] as GridItem_ShipInfo;
			if (itemUnit == null)
				continue;

			// For ships other than the selected one, IsMakeShip checks only the building and
			// unlock rules, because no need rows match them.
			if (IsMakeShip(itemUnit.shipKind))
			{
				this._GridShip.JumpOnTarget(i, true, true);
				this.pageGrid.SetPageDot(i);
				return;
			}
		}
	}

	/// <summary>
	/// Rebuilds the need grid for the selected ship when forge counts change, just as resource
	/// changes do.
	/// </summary>
	private void OnChangeForge(int kind, int count)
	{
		if (this._selectedGridItemUnit != null)
		{
			this._GridNeed.RemoveRange(0, _GridNeed._dataManager._TotalDataCount);
			var itemUnit = this._selectedGridItemUnit.GetComponent<GridItem_ShipForSale>();
			SetGrid_Need_Item(itemUnit);
		}
	}

	/// <summary>
	/// Sends the immediate build request for the fortress_fence building; it stops if that
	/// controller is missing.
	/// </summary>
	private void Send_GS_COMMAND_SHIP_TYPE_REQ_Imm_MakeShip(int shipKind)
	{
        TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind((int)BUILDTYPE.fortress_fence);
        if (null == controller)
        {
            return;
        }

		// 함선 건조를 요구하는 명령코드는 해당 코드만 있는 것으로 보임. 클라 강제인식 부분을 제외하면 서버에서 처리.
		sbyte commandType = (sbyte)GameDefine.eWORK_TYPE.KIND_ADD;
		// Sent only when this territory check returns true, like the normal build.
		if (NrTSingleton<Territory>.Instance.CheckAreadyRegistWorkAndErrorMessage(controller.BuildingData.idx) == true)
		{
			// Same packet as BuildProcess, with the fifth field set from Convert.ToByte(true),
			// which is 1, where the normal build sends 0.
			Func<object> func =
				() =>
				{
					object packet =
						GS_COMMAND_SHIP_TYPE_REQ.CreateGS_COMMAND_SHIP_TYPE_REQ(NFlatBufferBuilder.FBB,
						commandType,
						shipKind,
						1,
						(System.Int16)controller.BuildingData.posIndex,
                        (sbyte)Convert.ToByte(true),
						ASSET.CreateASSET(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold));
					return packet;
				};
			NFlatBufferBuilder.SendBytes<GS_COMMAND_SHIP_TYPE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_SHIP_TYPE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_SHIP_TYPE_ACK, func);

			// Marks production at once so the buttons switch before any reply arrives.
			this._bIsProducing = true;
		}
	}

	/// <summary>
	/// Exposes the ship list grid to the base form.
	/// </summary>
	public override ScrollGrid.InfinityGrid GetInfinityGrid()
	{
		return _GridShip;
	}

	/// <summary>
	/// Finds the list position of the ship entry with this kind and returns it with -1 as the
	/// second value; a null grid or no match gives (-1, -1).
	/// </summary>
	public override KeyValuePair<int, int> GetInfinityGridItemIndexByKind(ScrollGrid.InfinityGrid infinityGrid, int itemKind)
	{
		if (infinityGrid == null)
		{
			return new KeyValuePair<int, int>(-1, -1);
		}

		for (int i = 0; i < infinityGrid._dataManager._TotalDataList.Count; i++)
		{
			GridItem_ShipInfo itemUnit = infinityGrid._dataManager._TotalDataList[i] as GridItem_ShipInfo;
			if (itemUnit == null)
				continue;

			if (itemUnit.shipKind == itemKind)
			{
				return new KeyValuePair<int, int>(i, -1);
			}
		}

		return new KeyValuePair<int, int>(-1, -1);
	}

	/// <summary>
	/// Left and right browsing in the preview is refused here; SetArrowButtonState got an empty
	/// list.
	/// </summary>
	bool Hangar360PreviewDlg.IHangar360Caller.OnClickLeft()
	{
		return false;
	}

	bool Hangar360PreviewDlg.IHangar360Caller.OnClickRight()
	{
		return false;
	}

	/// <summary>
	/// 돌아가기 버튼.
	/// </summary>
	/// <returns></returns>
	bool Hangar360PreviewDlg.IHangar360Caller.OnReturn()
	{
		// Show rebuilds the ship list and resources, so returning from the preview shows current
		// data.
		this.Show();
		return true;
	}
}
