/*
 * Drives one carrier on the territory map. It puts a pooled carrier model under itself, keeps a
 * TerritoryCarrier record, and switches a CoFSM between Normal, Upgrade and Repair states. It also
 * shows headup and name dialogs, moves the territory camera and plays pooled effects. The usual
 * order is: CreateFromRecycler builds the model, collider, layers and wave effect; ObjectData is
 * assigned; SetUpgrade and SetUpdateWork feed server work info; Update culls, ticks the state and
 * scales the headup; ReleaseToPool returns everything. Every controller shares one static wave
 * effect.
 */
using Framework.CFSM;
using PROTOCOL;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TerritoryCarrierController : MonoBehaviour
{
	/// <summary>
	/// The recycle kind used both to acquire the model and to release it in ReleaseToPool, so it
	/// must not change in between.
	/// </summary>
	private int _kind;

	/// <summary>
	/// The user carrier id used to look up dye data. Only a value above 0 allows a camo pattern.
	/// </summary>
	private long _carrierUID;

	/// <summary>
	/// Most methods return early or do nothing while this is null.
	/// </summary>
	private TerritoryCarrier _ObjectData;

	/// <summary>
	/// The pooled model parented under this transform. If the pool had no instance, this is this
	/// object itself.
	/// </summary>
	public GameObject _carrierGameObject;

	private CamController_TerritoryShip _camController;

	private CarrierDyeController _carrierDyeController;

	/// <summary>
	/// Invoked at the end of coCarrierUnlockNoticeEffect, after the notice dialogue has finished.
	/// </summary>
	public EventDelegate.Callback _unlockEndingCallback;

	/// <summary>
	/// Read by the focus callbacks and by OnClick, which may use it rather than this instance.
	/// </summary>
	public static TerritoryCarrierController curCarrierController = null;

	/// <summary>
	/// When false, Update shows the carrier regardless of where the camera is.
	/// </summary>
	[HideInInspector]
	public bool enableCameraCulling = true;

	/// <summary>
	/// Created lazily by WaveEffect and shared by all controllers. Whichever carrier ran
	/// CreateFromRecycler last holds it under its DM_FX_Move child.
	/// </summary>
	private static GameObject waveEffect;

	/// <summary>
	/// Awake starts it in the Normal state. SetUpgrade and ChangeStateNormal replace the main
	/// state.
	/// </summary>
	private CoFSM _state = new CoFSM(true);

	private List<TerritoryUnit_ShipCrew> crewList = new List<TerritoryUnit_ShipCrew>();

	public HeadupDlg headupDlg;

	public Transform HeadupRoot;

	private N3DWorkInfoDlg _N3DWorkInfoDlg;

	private N3DBuildingNameDlg _N3DBuildingName;

	/// <summary>
	/// Unit scale multiplied by the camera's headup size in Update.
	/// </summary>
	private Vector3 BASIC_SCALE = new Vector3(1f, 1f, 1f);

	public TerritoryCarrier ObjectData
	{
		get
		{
			return this._ObjectData;
		}
		set
		{
			this._ObjectData = value;
		}
	}

	public static GameObject WaveEffect
	{
		get
		{
			if (null == TerritoryCarrierController.waveEffect)
			{
				// Instantiated only on first access, so later calls return the same object, even
				// one parked by ReleaseToPool.
				TerritoryCarrierController.waveEffect = UnityEngine.Object.Instantiate<GameObject>(Assets.Bundles.Load<GameObject>("Assets/Bundles/Effects/Prefabs/Territory/FX_Territory_Carrier_Wave.prefab"));
			}
			return TerritoryCarrierController.waveEffect;
		}
	}

	public bool BuildingNameVisible
	{
		// With no name dialog, setting this does nothing. true forces the name to show with 2f,
		// and false tweens it out.
		set
		{
			if (this._N3DBuildingName != null)
			{
				if (value)
				{
					this._N3DBuildingName.ShowNameTweenForced(2f);
				}
				else
				{
					this._N3DBuildingName.ShowNameTween(false);
				}
			}
		}
	}

	public void Awake()
	{
		// Enters Normal without touching ObjectData, which may not be assigned yet.
		this._state.ChangeMainState(new TerritoryCarrierState_Normal(this));
	}

	/// <summary>
	/// Clears status and work info before switching, so the record never keeps an old job in the
	/// Normal state. Returns false only when there is no data; otherwise it returns the CoFSM
	/// result.
	/// </summary>
	public bool ChangeStateNormal()
	{
		if (this._ObjectData == null)
		{
			return false;
		}
		this._ObjectData.SetState(TerritoryCarrier.Status.NORMAL);
		this._ObjectData.SetWorkInfo(null);
		return this._state.ChangeMainState(new TerritoryCarrierState_Normal(this));
	}

	public void CreateCarrierRepair()
	{
		this.ShowHeadupDlg();
	}

	/// <summary>
	/// If the pool returns no model, this object becomes the model and the rest is skipped. That
	/// leaves the uid, dye, collider, layers, headup root and wave effect unset.
	/// </summary>
	public void CreateFromRecycler(int kind, Vector3 rotation, int posindex = -1, long carrierID = 0L)
	{
		this._kind = kind;
		this._carrierGameObject = RecycleManager.Instance.AcquireInstance(kind);
		if (null == this._carrierGameObject)
		{
			this._carrierGameObject = base.gameObject;
			return;
		}
		// Must be set before ChangeCarrierInitDye, which looks the carrier up by this id.
		this._carrierUID = carrierID;
		this._carrierDyeController = this._carrierGameObject.GetComponent<CarrierDyeController>();
		this.ChangeCarrierInitDye();
		// Parenting comes first so the rotation, zero position and unit scale are applied relative
		// to the controller.
		this._carrierGameObject.transform.parent = base.transform;
		this._carrierGameObject.transform.localRotation = Quaternion.Euler(rotation.x, rotation.y, rotation.z);
		this._carrierGameObject.transform.localPosition = Vector3.zero;
		this._carrierGameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		this._carrierGameObject.transform.SetLayersRecursively("C1");
		this._carrierGameObject.SetActive(true);
		// The collider sits on the controller, not the model. Its size and center are fixed, and
		// the controller gets the same C1 layer as the model.
		BoxCollider boxCollider = base.gameObject.GetComponent<BoxCollider>();
		if (boxCollider == null)
		{
			boxCollider = base.gameObject.AddComponent<BoxCollider>();
		}
		if (boxCollider)
		{
			boxCollider.center = new Vector3(0f, 1f, 0f);
			boxCollider.size = new Vector3(16.61f, 5f, 60f);
		}
		base.transform.gameObject.layer = LayerMask.NameToLayer("C1");
		this._camController = (TerritoryController.Instance.GetComponent<CamController_TerritoryShip>() as CamController_TerritoryShip);
		if (this._N3DBuildingName != null)
		{
			// The name dialog goes on layer C4. That is the layer the launch camera hides, so the
			// name disappears during a launch.
			this._N3DBuildingName.transform.SetLayersRecursively("C4");
			this._N3DBuildingName.ShowNameTweenForced(1f);
		}
		// HeadupRoot is scaled every frame in Update. If DM_Headup is missing, that scaling stops.
		this.HeadupRoot = base.gameObject.transform.FindChildRecursive("DM_Headup");
		Transform moveDummy = base.gameObject.transform.FindChildRecursive("DM_FX_Move");
		// Moves the shared wave effect under this carrier's DM_FX_Move child at zero offset.
		TerritoryCarrierController.WaveEffect.transform.SetParent(moveDummy, Vector3.zero, default(Quaternion));
		TerritoryCarrierController.WaveEffect.SetActive(true);
	}

	/// <summary>
	/// Shows the headup, sets the progress bar for this carrier, and hides the organize button
	/// while the carrier needs repair. Any early return leaves the headup shown but not updated.
	/// </summary>
	public void CreateOrganize()
	{
		this.ShowHeadupDlg();
		if (this.headupDlg == null)
		{
			return;
		}
		bool needsRepair = false;
		if (this._ObjectData == null)
		{
			return;
		}
		Carrier carrierInfo = NrTSingleton<User>.Instance.GetCarrierInfo(this._ObjectData.carrierID);
		if (carrierInfo == null)
		{
			return;
		}
		if (carrierInfo.IsNeedCarrierRepair())
		{
			needsRepair = true;
		}
		if (this._ObjectData != null)
		{
			this.headupDlg.SetProgressBar(this._ObjectData.carrierID);
		}
		if (needsRepair)
		{
			this.headupDlg.HideOrganizeButton();
		}
		else
		{
			this.headupDlg.OpenOrganizeButton();
		}
	}

	/// <summary>
	/// Centers the camera on the carrier and sets the child CamController_Object zoom to 100. If
	/// the tutorial dialogue is open, closing it calls Reset on that controller.
	/// </summary>
	public void Focus(float fDuration)
	{
		if (GameCameraController.Instance)
		{
			Territory.SetCurTerritoryController(this);
			GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, base.transform.transform.position, fDuration, false, null, true, true);
			CamController_Object componentInChildren = base.transform.gameObject.GetComponentInChildren<CamController_Object>();
			if (componentInChildren)
			{
				componentInChildren._zoomValue = 100f;
				componentInChildren.Set();
				Tutorial_DialogueDlg dialogueDlg = UIFormManager.Instance.GetUIForm<Tutorial_DialogueDlg>("Tutorial_Dialogue", "UI Root");
				if (dialogueDlg)
				{
					dialogueDlg._closeFunc = new UIForm.CloseFunc(componentInChildren.Reset);
				}
			}
		}
	}

	/// <summary>
	/// A zero duration is replaced by the camera's normal smooth time. With onlymove, the camera
	/// only moves and center is not used. Otherwise OnFocusComplete runs on arrival, which leads to
	/// OnClick. The method always returns true.
	/// </summary>
	public bool Focus(float fDuration = 0f, bool onlymove = false, bool refreshUI = false, bool center = true)
	{
		Territory.SetCurTerritoryController(this);
		TerritoryController.Instance.SetAllBuildingName(false, null);
		if (fDuration == 0f)
		{
			DCamComponent camComponent = GameCameraController.Instance.GetCamComponent(GameCameraController.CamComponentType.Territory);
			if (camComponent != null)
			{
				fDuration = camComponent.ControllStock._moveSmoothTime_Normal;
			}
		}
		if (onlymove)
		{
			GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, base.transform.position, fDuration, true, null, true, true);
		}
		else
		{
			GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, base.transform.position, fDuration, true, new Action(this.OnFocusComplete), true, center);
		}
		return true;
	}

	public void OnCarrierChangeAni(string aniName)
	{
		if (null != this._carrierGameObject)
		{
			// Plays the named state on the Animator of the model's T_Ship_Root child and enables
			// that Animator first.
			Animator shipAnimator = this._carrierGameObject.transform.FindChildRecursive("T_Ship_Root").GetComponent<Animator>();
			if (shipAnimator != null)
			{
				shipAnimator.enabled = true;
				shipAnimator.Play(aniName);
			}
		}
	}

	/// <summary>
	/// Waits one frame so a state just entered through ChangeMainState can be found. It then
	/// resolves the state type from its name and passes the work info to that state, if the state
	/// exists.
	/// </summary>
	private IEnumerator CoUpdateState(PROTOCOL.COMMON.WORK_INFO workInfo, string typeString)
	{
		yield return null;
		Type type = Type.GetType(typeString);
		CoState state = this._state.FindeState(type);
		if (state != null)
		{
			TerritoryCarrierState territoryCarrierState = state as TerritoryCarrierState;
			territoryCarrierState.UpdateData(workInfo);
		}
		yield break;
	}

	/// <summary>
	/// Spawns the change effect on the model's DM_FX dummy, or on this object if that dummy is
	/// missing. It resets the effect's rotation, copies the target's scale, then waits 1 second.
	/// The construct and upgrade coroutines follow the same pattern with a different effect, and
	/// upgrade waits only 0.1 seconds.
	/// </summary>
	public IEnumerator coCarrierChangeEffect()
	{
		if (null != this._carrierGameObject)
		{
			Transform dummyObj = this._carrierGameObject.transform.FindChildRecursive("DM_FX");
			GameObject targetObj = (!(dummyObj != null)) ? base.gameObject : dummyObj.gameObject;
			GameObject effCarrierGrowUp = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_Carrier_Gear_ChangeEff, targetObj, default(Vector3), null, null, 0, true, 0f, -1, true);
			if (null != effCarrierGrowUp)
			{
				effCarrierGrowUp.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				effCarrierGrowUp.transform.localScale = targetObj.transform.localScale;
			}
			yield return YieldInstructionCache.WaitForSeconds(1f);
		}
		yield break;
	}

	public IEnumerator coCarrierConstructEffect()
	{
		if (null != this._carrierGameObject)
		{
			Transform dummyObj = this._carrierGameObject.transform.FindChildRecursive("DM_FX");
			GameObject targetObj = (!(dummyObj != null)) ? base.gameObject : dummyObj.gameObject;
			GameObject effCarrierGrowUp = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_Carrier_Gear_ConstructEff, targetObj, default(Vector3), null, null, 0, true, 0f, -1, true);
			if (null != effCarrierGrowUp)
			{
				effCarrierGrowUp.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				effCarrierGrowUp.transform.localScale = targetObj.transform.localScale;
			}
			yield return YieldInstructionCache.WaitForSeconds(1f);
		}
		yield break;
	}

	public IEnumerator coCarrierUnlockNoticeEffect()
	{
		// Waits until the camera move started in StartCarrierUnLockNoticeEffect has finished
		// before snapping to the carrier and unblocking input.
		while (GameCameraController.Instance.GetCurComponennt().TargetMove)
		{
			yield return null;
		}
		GameCameraController.Instance.SetPosition(base.transform.position, false);
		PublicUIMethod.BlockInput(false);
		UIFormManager.Instance.CloseAllForms(false);
		string localKey = string.Empty;
		if (NrTSingleton<Territory>.Instance.IsCarrierUnlock())
		{
			localKey = "TUTORIAL_OLIVIA_CARRIER_UNLOCK";
		}
		else
		{
			// When carriers are still locked, the castle level is capped at CarrierConstructStep03
			// and reduced by one. Example: with a cap of 4 and castle level 6, the step becomes 4
			// and the key becomes TUTORIAL_OLIVIA_03. With castle level 2, the key is
			// TUTORIAL_OLIVIA_01.
			int step = NrTSingleton<Territory>.Instance.GetCastleLevel();
			if (step >= Datas.ConstInfo.CarrierConstructStep03)
			{
				step = Datas.ConstInfo.CarrierConstructStep03;
			}
			localKey = string.Format("TUTORIAL_OLIVIA_{0:00}", step - 1);
		}
		if (!string.IsNullOrEmpty(localKey))
		{
			// Builds a one-line dialogue guide and force-starts it. The loop below holds the
			// callback until no guide is current.
			TutorialGuide guide = new TutorialGuide(87, 0, TutorialGuide.TutorialCondition.START_FORCE_TUTORIAL, TutorialGuide.TutorialCondition.NO_COMPLETE);
			TutorialStep_MarigoldTalk step2 = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0f, false, true);
			step2.AddScript(localKey);
			guide.AddStep(step2);
			NrTSingleton<TutorialManager>.Instance.Add(guide.Kind, guide);
			NrTSingleton<TutorialManager>.Instance.ForceStartTutorial(guide.Kind);
			while (NrTSingleton<TutorialManager>.Instance.CurrentGuide != null)
			{
				yield return null;
			}
		}
		if (this._unlockEndingCallback != null)
		{
			this._unlockEndingCallback();
		}
		yield break;
	}

	public System.Collections.IEnumerator coCarrierUpgradeEffect()
	{
		if (null != this._carrierGameObject)
		{
			Transform dummyObj = this._carrierGameObject.transform.FindChildRecursive("DM_FX");
			GameObject targetObj = (!(dummyObj != null)) ? base.gameObject : dummyObj.gameObject;
			GameObject effCarrierGrowUp = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_Carrier_Gear_UpgradeEff, targetObj, default(Vector3), null, null, 0, true, 0f, -1, true);
			if (null != effCarrierGrowUp)
			{
				effCarrierGrowUp.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				effCarrierGrowUp.transform.localScale = targetObj.transform.localScale;
			}
			yield return YieldInstructionCache.WaitForSeconds(0.1f);
		}
		yield break;
	}

	/// <summary>
	/// With carriers locked, a random tip for the castle level is shown; with no tips for that
	/// level, nothing happens. Random.Range with int arguments excludes the upper bound, so the
	/// index is always valid. With carriers unlocked, the camera moves, the select menu opens at
	/// DM_Headup, and the tutorial is notified with curCarrierController's kind.
	/// </summary>
	public void OnClick()
	{
		if (!NrTSingleton<Territory>.Instance.IsCarrierUnlock())
		{
			TutorialGuide tutorialGuide = new TutorialGuide(87, 0, TutorialGuide.TutorialCondition.START_FORCE_TUTORIAL, TutorialGuide.TutorialCondition.NO_COMPLETE);
			TutorialStep_MarigoldTalk tutorialStep_MarigoldTalk = new TutorialStep_MarigoldTalk(false, Tutorial_DialogueDlg.CharacterPostion.Left, "Manager/Texture_Manager_01.png", string.Empty, string.Empty, "UI_QUEST_NPC_NAME_MARYGOLD", 0f, false, true);
			List<Datas.CarrierTipData> carrierTips = Datas.CarrierTip.FindLevel(NrTSingleton<Territory>.Instance.GetCastleLevel());
			if (carrierTips.Count <= 0)
			{
				return;
			}
			int index = UnityEngine.Random.Range(0, carrierTips.Count);
			tutorialStep_MarigoldTalk.AddScript(carrierTips[index].Textkey);
			tutorialGuide.AddStep(tutorialStep_MarigoldTalk);
			NrTSingleton<TutorialManager>.Instance.Add(tutorialGuide.Kind, tutorialGuide);
			NrTSingleton<TutorialManager>.Instance.ForceStartTutorial(tutorialGuide.Kind);
			return;
		}
		Territory.SetCurTerritoryController(this);
		GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Territory, base.transform.position, true, false);
		UIFormManager.Instance.OpenUIForm3D<MainBuildSelectDlg>("MainBuildSelectDlg", base.gameObject, "DM_Headup", "UI Root");
		if (this._N3DBuildingName != null)
		{
			this._N3DBuildingName.TurnOn();
		}
		base.StartCoroutine(this.FocusEffect());
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.CARRIERMENU, string.Format("{0}", TerritoryCarrierController.curCarrierController.ObjectData.carrierKind), string.Empty);
	}

	/// <summary>
	/// Returns the work-info dialog to its pool whenever the object is disabled.
	/// </summary>
	private void OnDisable()
	{
		this.InitHeadup();
	}

	private void OnEnable()
	{
	}

	/// <summary>
	/// If the current carrier's model is inactive, this polls each frame until it is active before
	/// running OnFocusProcess.
	/// </summary>
	private void OnFocusComplete()
	{
		if (null == TerritoryCarrierController.curCarrierController)
		{
			return;
		}
		if (!TerritoryCarrierController.curCarrierController._carrierGameObject.activeInHierarchy)
		{
			base.StartCoroutine(this.CoFocusProcess());
		}
		else
		{
			this.OnFocusProcess();
		}
	}

	private IEnumerator CoFocusProcess()
	{
		while (!TerritoryCarrierController.curCarrierController._carrierGameObject.activeInHierarchy)
		{
			yield return null;
		}
		this.OnFocusProcess();
		yield return null;
		yield break;
	}

	/// <summary>
	/// Opens the carrier menu through OnClick, but only when data and a current carrier both exist.
	/// </summary>
	private void OnFocusProcess()
	{
		if (this._ObjectData == null)
		{
			return;
		}
		if (null == TerritoryCarrierController.curCarrierController)
		{
			return;
		}
		this.OnClick();
	}

	/// <summary>
	/// Yields one frame and does nothing else.
	/// </summary>
	private IEnumerator FocusEffect()
	{
		yield return null;
		yield break;
	}

	public void StartCarrierChangeEffect()
	{
		base.StartCoroutine(this.coCarrierChangeEffect());
	}

	public void StartCarrierConstructEffect()
	{
		base.StartCoroutine(this.coCarrierConstructEffect());
	}

	/// <summary>
	/// Speeds the territory camera to 0.15 smooth time, targets this carrier and blocks input.
	/// coCarrierUnlockNoticeEffect unblocks input once the camera arrives.
	/// </summary>
	public void StartCarrierUnLockNoticeEffect()
	{
		DCamComponent camComponent = GameCameraController.Instance.GetCamComponent(GameCameraController.CamComponentType.Territory);
		if (camComponent != null)
		{
			camComponent.SetMoveSmoothTime(0.15f);
		}
		GameCameraController.Instance.SetTargetPos(base.transform.position, true, true);
		PublicUIMethod.BlockInput(true);
		base.StartCoroutine(this.coCarrierUnlockNoticeEffect());
	}

	public void StartCarrierUpgradeEffect()
	{
		base.StartCoroutine(this.coCarrierUpgradeEffect());
	}

	private void Start()
	{
	}

	/// <summary>
	/// Applies the camo pattern when the uid is above 0 and camo data exists. Otherwise it applies
	/// the default dye, but only when carriers are unlocked. Without a dye controller or user
	/// carrier data, nothing changes.
	/// </summary>
	public void ChangeCarrierInitDye()
	{
		if (null == this._carrierGameObject)
		{
			return;
		}
		Carrier carrierInfo = NrTSingleton<User>.Instance.GetCarrierInfo(this._carrierUID);
		if (carrierInfo == null)
		{
			return;
		}
		if (this._carrierDyeController != null)
		{
			if (this._carrierUID > 0L && carrierInfo.GetCarrierCamoInfo() != null)
			{
				PROTOCOL.COMMON.CARRIER_SAIL_PAINTING carrierCamoInfo = carrierInfo.GetCarrierCamoInfo();
				this._carrierDyeController.SetPattern(ref carrierCamoInfo);
			}
			else if (NrTSingleton<Territory>.Instance.IsCarrierUnlock())
			{
				this._carrierDyeController.InitShipDye();
			}
		}
	}

	public void DeleteCarrierRepair()
	{
		this.ShowHeadupDlg();
	}

	public void DeleteOrganize()
	{
		this.ShowHeadupDlg();
		if (this.headupDlg != null)
		{
			this.headupDlg.HideOrganizeButton();
		}
	}

	/// <summary>
	/// Releases the dialog under the BUILDINGHEADUPS kind built from 0x961 and clears the field, so
	/// a second call does nothing.
	/// </summary>
	public void InitHeadup()
	{
		if (this._N3DWorkInfoDlg != null)
		{
			RecycleManager.Instance.ReleaseInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.BUILDINGHEADUPS, 0x961), this._N3DWorkInfoDlg.gameObject);
			this._N3DWorkInfoDlg = null;
		}
	}

	public void ActiveUpdradeIcon(bool active)
	{
		if (this.headupDlg != null)
		{
			Transform upgradeIcon = this.headupDlg.transform.FindChildRecursive("FX_UI_UpgradeIcon");
			if (upgradeIcon != null)
			{
				upgradeIcon.gameObject.SetActive(active);
			}
		}
	}

	/// <summary>
	/// Reuses an existing headup by refreshing its controls. A new one needs ObjectData, so the
	/// method returns false only when neither a headup nor data exists.
	/// </summary>
	public bool ShowHeadupDlg()
	{
		if (this.headupDlg != null)
		{
			this.headupDlg.SetControl();
			return true;
		}
		if (this._ObjectData == null)
		{
			return false;
		}
		this.CreateHeadupDlg();
		return true;
	}

	/// <summary>
	/// The name dialog is created once, from the pool, and only when the user has this carrier's
	/// info.
	/// </summary>
	private void CreateHeadupDlg()
	{
		this.headupDlg = UIFormManager.Instance.InstantiateUIForm3D<CarrierHeadupDlg>("HeadupDlg", base.gameObject, "UI Root");
		if (this.headupDlg != null)
		{
			this.headupDlg.territoryCarrierContoller = this;
			this.headupDlg.SetControl();
		}
		if (this._N3DBuildingName == null)
		{
			Carrier carrierInfo = NrTSingleton<User>.Instance.GetCarrierInfo(this._ObjectData.carrierID);
			if (carrierInfo != null)
			{
				this._N3DBuildingName = UIFormManager.Instance.InstantiateUIForm3D_from_recycler<N3DBuildingNameDlg>(Recycler.KindId.GetKindValue(Recycler.RecycleType.BUILDINGHEADUPS, 0x964), base.gameObject, "UI Root");
				this._N3DBuildingName.SetInitCarrierName(carrierInfo.m_iCarrierKind);
			}
		}
	}

	/// <summary>
	/// Destroys the crew and resets the state to Normal, which also clears the work info. It then
	/// returns the model under _kind and this object under BUILDINGS kind 3. The shared wave effect
	/// is detached and kept across scene loads so that the next carrier can reuse it.
	/// </summary>
	public void ReleaseToPool()
	{
		this.DestroyCrew();
		this.ChangeStateNormal();
		base.transform.gameObject.layer = LayerMask.NameToLayer("C1");
		RecycleManager.Instance.ReleaseInstance(this._kind, this._carrierGameObject);
		int kindValue = Recycler.KindId.GetKindValue(Recycler.RecycleType.BUILDINGS, 3);
		RecycleManager.Instance.ReleaseInstance(kindValue, base.gameObject);
		TerritoryCarrierController.WaveEffect.transform.SetParent(null);
		UnityEngine.Object.DontDestroyOnLoad(TerritoryCarrierController.WaveEffect);
		TerritoryCarrierController.WaveEffect.SetActive(false);
		if (this.headupDlg != null)
		{
			this.headupDlg.Close();
		}
	}

	/// <summary>
	/// ContextMenu also lets this run from the component's menu in the Unity Inspector.
	/// </summary>
	[ContextMenu("DestroyCrew")]
	public void DestroyCrew()
	{
		if (this.crewList.Count == 0)
		{
			return;
		}
		foreach (TerritoryUnit_ShipCrew territoryUnit_ShipCrew in this.crewList)
		{
			territoryUnit_ShipCrew.DestroyUnit();
		}
		this.crewList.Clear();
	}

	/// <summary>
	/// Equal start and complete times mean the job is done, so the carrier returns to Normal.
	/// Otherwise only the work info is stored and the state stays as it is.
	/// </summary>
	public void SetUpdateWork(PROTOCOL.COMMON.WORK_INFO workInfo)
	{
		if (workInfo.STARTTIME == workInfo.COMPLETETIME)
		{
			this.ChangeStateNormal();
			return;
		}
		this._ObjectData.SetWorkInfo(workInfo);
	}

	public void SetUpgrade(PROTOCOL.COMMON.WORK_INFO workInfo)
	{
		if (workInfo.STARTTIME == workInfo.COMPLETETIME)
		{
			this.ChangeStateNormal();
			return;
		}
		this._ObjectData.SetWorkInfo(workInfo);
		// Command 46 enters Upgrade and command 47 enters Repair. Any other command keeps the
		// previous status and state. The coroutine below still passes the new work info to
		// whichever of those two states the status names.
		switch (workInfo.COMMANDTYPE)
		{
		case 46:
			this._ObjectData.SetState(TerritoryCarrier.Status.UPGRADING);
			this._state.ChangeMainState(new TerritoryCarrierState_Upgrade(this, workInfo));
			break;
		case 47:
			this._ObjectData.SetState(TerritoryCarrier.Status.REPAIR_ARMY);
			this._state.ChangeMainState(new TerritoryCarrierState_Repair(this, workInfo));
			break;
		}
		if (this._ObjectData.GetStatus() == TerritoryCarrier.Status.UPGRADING)
		{
			base.StartCoroutine(this.CoUpdateState(workInfo, "TerritoryCarrierState_Upgrade"));
		}
		else if (this._ObjectData.GetStatus() == TerritoryCarrier.Status.REPAIR_ARMY)
		{
			base.StartCoroutine(this.CoUpdateState(workInfo, "TerritoryCarrierState_Repair"));
		}
	}

	public void Update()
	{
		if (this.enableCameraCulling)
		{
			if (null == GameCameraController.Instance.GetCurrentCamera())
			{
				return;
			}
			Vector3 viewportPos = GameCameraController.Instance.GetCurrentCamera().WorldToViewportPoint(base.transform.position);
			// The carrier stays visible while its viewport point is within x −0.4 to 2.4 and y
			// −1.6 to 2.4. Example: a point at (3, 0.5) hides the first child. Leaving that range
			// also skips the state tick and headup scaling for the frame, as does a missing
			// camera.
			if (-0.4f > viewportPos.x || 2.4f < viewportPos.x || -1.6f > viewportPos.y || 2.4f < viewportPos.y)
			{
				if (0 < base.transform.childCount && null != base.transform.GetChild(0))
				{
					base.transform.GetChild(0).gameObject.SetActive(false);
				}
				return;
			}
			if (0 < base.transform.childCount && null != base.transform.GetChild(0))
			{
				base.transform.GetChild(0).gameObject.SetActive(true);
			}
		}
		this._state.UpdateCoState();
		if (this.HeadupRoot != null)
		{
			// The scale is size × (1 − zoom × reduction range). Example: size 1, relative zoom 0.5
			// and range 0.4 give a scale of 0.8 on each axis.
			this.HeadupRoot.localScale = this.BASIC_SCALE * GameCameraController.Instance.GetHeadupBasicSize() - this.BASIC_SCALE * GameCameraController.Instance.GetHeadupBasicSize() * GameCameraController.Instance.GetRelativeZoomSize() * GameCameraController.Instance.GetHeadupZoomRedutionRange();
		}
	}

	public enum EffectType
	{
		NONE,
		CHANGE,
		LAUNCHER
	}
}
