/*
 * Drives one resource-support ship on the territory view: it takes a plate and trade info, plays
 * its arrival animation, and turns a click into a take-resource request to the server. SetItem
 * must run before clicks do anything, since OnClick returns while the trade's InstanceID is 0. A
 * headup dialog shows the lord image and sends its clicks to the same OnClick as the ship's
 * collider; it is created under the headup child when none was bound. The isClick flag blocks
 * repeat requests once one is sent, and SetItem, ShipAnimRoutine or ResetClick clear it. A
 * PlayerPrefs flag keyed by instance ID stops the full arrival animation from replaying.
 */
using ValtaNix;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DEFINE;
using PROTOCOL;
using PROTOCOL.GAME;
using FlatBuffers;
using Datas;
using Vector3 = UnityEngine.Vector3;

public class TerritoryResourceSupportShip : MonoBehaviour {
	private Transform mPosTrans;
	private Transform mModel;
	private Transform mShadow;

	[SerializeField] private TerritoryResourceSupport.Plate plate;
	[SerializeField] private ResourceSupportManager.TradeInfo tradeInfo;

	private Transform mFXTrans;

	private bool isClick;

	private N3DHarvestNum mN3DHarvestNum;
	private N3DLordImageDlg mN3DLordDlg;
	private Transform mHeadupRoot;
	private Animator mAnim;

	public long instanceID {
		get { return tradeInfo.InstanceID; }
	}

	public ResourceSupportManager.TradeInfo TradeInfo {
		get { return tradeInfo; }
	}

	#region Monobehaviour
	void Awake() {
		mAnim = GetComponentInChildren<Animator>();
		// Child lookups use exact names, and SetItem, ShipAnimRoutine and OnClick use mModel,
		// mShadow and mHeadupRoot without null checks, so these children must exist in the prefab.
		mFXTrans = transform.FindChildRecursive("DM_FX_Move");
		mHeadupRoot = transform.FindChildRecursive("DM_Headup");
		mModel = transform.FindChildRecursive("T_SupplyShip_01");
		mShadow = transform.FindChildRecursive("T_SupplyShip_Shadow");

		var clickHandler = this.GetComponentInChildren<ColliderHandler>();
		if (clickHandler) {
			clickHandler.OnClickEvent += OnClick;
		}
	}

	void OnEnable() {
		if (isActiveAndEnabled) {
			SetTrigger(false);
		}
	}

	void OnDestroy() {
		var clickHandler = this.GetComponentInChildren<ColliderHandler>();
		if (clickHandler) {
			clickHandler.OnClickEvent -= OnClick;
		}

		if (mN3DLordDlg) {
			mN3DLordDlg.OnClickEvent -= OnClick;
		}
	}

	public void BindHeadupCallback(N3DLordImageDlg headupDlg = null) {
		mN3DLordDlg = headupDlg;
		if (mN3DLordDlg) {
			// Plain assignment replaces any handlers already on the dialog with OnClick alone.
			mN3DLordDlg.OnClickEvent = OnClick;
		}
	}

	public void SetItem(TerritoryResourceSupport.Plate plate, ResourceSupportManager.TradeInfo tradeInfo, bool animationForce = false) {
		this.plate = plate;
		this.tradeInfo = tradeInfo;

		if (mN3DLordDlg == null) {
			mN3DLordDlg = N3DLordImageDlg.CreateDlg(mHeadupRoot);
		}

		if (mN3DLordDlg) {
			// Removing before adding keeps OnClick registered once, however many times SetItem
			// runs.
			mN3DLordDlg.OnClickEvent -= OnClick;
			mN3DLordDlg.OnClickEvent += OnClick;

			mN3DLordDlg.SetProfileImage(tradeInfo.LordImage, tradeInfo.ProfilePath);

			var playerCamera = GameCameraController.Instance.GetCamera(
				GameCameraController.CamComponentType.Territory,
				GameCameraController.CameraLayerType.C1);
			mN3DLordDlg.LookAtCamera_3DUI(playerCamera);
		}
		
		isClick = false;
		mPosTrans = transform;

		// An inactive object cannot start coroutines, so here the model and shadow are shown at
		// once rather than after the animation delay.
		if (isActiveAndEnabled) {
			StartCoroutine(ShipAnimRoutine(animationForce));
		} else {
			mModel.gameObject.SetActive(true);
			mShadow.gameObject.SetActive(true);
		}
	}

	public void ClearItem() {
		tradeInfo.Clear();

		// Returns the ship to the recycler pool under the kind built from index 536; tradeInfo is
		// cleared first so the pooled instance keeps no old trade.
		int recycleKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.Game, 536);
		RecycleManager.Instance.ReleaseInstance(recycleKind, gameObject);
	}
	#endregion

	#region Logic
	public void Reward() {
		StartCoroutine(RewardRoutine());
	}

	public IEnumerator RewardRoutine() {
		yield return YieldInstructionCache.WaitForSeconds(1.0f);
		ResourceSupportManager.Instance.OnRewardShip(this.plate);
	}

	public void OnClick() {
		if (tradeInfo.InstanceID == 0) {
			return;
		}
		if (instanceID == 0) {
			return;
		}
		if (isClick) {
			return;
		}

		// When the resource is already at capacity, a notice box opens and no request is sent, so
		// isClick stays false and the ship can be clicked again.
		if ( Util.IsFullAsset(tradeInfo.AssetKind, tradeInfo.AssetValue) ) {
			MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
			messageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_RESOURCE_CAPACITY_LIMIT"),
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
			return;
		}

		mN3DHarvestNum = UIFormManager.Instance.InstantiateUIForm3D<N3DHarvestNum>("N3DHarvestNum", mHeadupRoot.gameObject);
		mN3DHarvestNum.ShowResourceCount((GameDefine.eRESOURCE_TYPE)tradeInfo.AssetKind, (int)tradeInfo.AssetValue, 1.0f, 0.8f, 0.2f);

		if (PlayerPrefs.GetInt(string.Format("Resource_Support_Test{0}", instanceID), 0) == 0) {
			PlayerPrefs.DeleteKey(string.Format("Resource_Support_Test{0}", instanceID));
		}

		StartCoroutine(TakeResourceRoutine());

	}

	internal void ResetClick() {
		isClick = false;
	}

	IEnumerator TakeResourceRoutine() {
        isClick = true;

		// The request carries only instanceID; the other four fields are sent as 0.
		System.Func<object> offsetMethod = () => {
			return PROTOCOL.FLATBUFFERS.GS_MILSPT_TAKE_RECEIVE_REQ.CreateGS_MILSPT_TAKE_RECEIVE_REQ(NFlatBufferBuilder.FBB, instanceID, 0, 0, 0, 0);
		};
		NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_MILSPT_TAKE_RECEIVE_REQ>(
			PROTOCOL.GAME.ID.ePACKET_ID.GS_MILSPT_TAKE_RECEIVE_REQ,
			PROTOCOL.GAME.ID.ePACKET_ID.GS_MILSPT_TAKE_RECEIVE_ACK,
			offsetMethod, true);
		yield return true;
	}

	IEnumerator ShipAnimRoutine(bool animationForce) {
		mModel.gameObject.SetActive(false);
		mShadow.gameObject.SetActive(false);
		mHeadupRoot.gameObject.SetActive(false);
		yield return YieldInstructionCache.WaitForSeconds(0.6f);

		isClick = false;
		SetTrigger(animationForce);

		mModel.gameObject.SetActive(true);
		mShadow.gameObject.SetActive(true);
		mHeadupRoot.gameObject.SetActive(true);

		if (mN3DLordDlg != null) {
			mN3DLordDlg.gameObject.SetActive(true);
			mN3DLordDlg.SetProfileImage(tradeInfo.LordImage, tradeInfo.ProfilePath);
		}
	}

	void SetTrigger(bool force = false) {
		if (instanceID <= 0 || mAnim == null) {
			return;
		}
		if ( force || PlayerPrefs.GetInt(string.Format("Resource_Support_Test{0}", instanceID), 0) != 1) {
			mAnim.Rebind();
			// Plate index 0 fires CommingShip01 and index 1 fires CommingShip02; the flag is then
			// stored, so later calls take the else branch and fire CommingShip00 unless forced.
			mAnim.SetTrigger(string.Format("CommingShip{0:D2}", this.plate.PlateIndex + 1));
			PlayerPrefs.SetInt(string.Format("Resource_Support_Test{0}", instanceID), 1);
		} else {
			mAnim.SetTrigger(string.Format("CommingShip{0:D2}", 0));
		}
	}
	#endregion

	static Vector3 BASIC_SCALE = new Vector3(1, 1, 1);
}
