/*
 * Runs the camera sequence for a carrier launch from one scene-persistent object exposed as
 * Instance. StartAction shows the object, hides its CarrierPlate child and starts
 * StartLauncherEffect. After 1.2 seconds that coroutine plays the rig animation, parents the
 * launch camera under _camRoot, and hides the C4 layer and the UI. EndAction undoes these steps
 * and records the carrier kind as acquired.
 */
using System;
using System.Collections;
using UnityEngine;

public class CarrierLaunchingCamContoller : MonoBehaviour
{
	public GameObject _camRoot = null;

	public Camera _camera;

	public static CarrierLaunchingCamContoller Instance
	{
		get;
		private set;
	}

	public CarrierLaunchingCamContoller()
	{
	}

	private void Awake()
	{
		// Instance is only set once this object awakes. The object then stays hidden until
		// StartAction and survives scene loads.
		CarrierLaunchingCamContoller.Instance = this;
		base.gameObject.SetActive(false);
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	public void EndAction()
	{
		base.gameObject.SetActive(false);
		GameCameraController.Instance.EndCarrierLaunchingView();
		NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(true);
		Carrier carrierInfo = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
		// The C4 layer and the UI hidden by StartLauncherEffect come back only when the user's
		// current carrier is found.
		if (carrierInfo != null)
		{
			GameCameraController.Instance.ShowDrawingByRenderLayer(GameCameraController.CameraLayerType.C4);
			UIFormManager.Instance.ShowDrawingByRenderLayer();
			Datas.CarrierInfoData carrierInfoData = Datas.CarrierInfo.Find(carrierInfo.m_iCarrierKind);
			// Once this kind's flag is in acquireCarrier, the save and the acquisition event are
			// skipped, so each happens at most once per kind.
			if (carrierInfoData != null && !Util.IsFlag(SavedConfig.Data.acquireCarrier, Util.ShiftToFlag(carrierInfoData.Kind)))
			{
				SavedConfig.Data.acquireCarrier = Util.AddFlag(SavedConfig.Data.acquireCarrier, Util.ShiftToFlag(carrierInfoData.Kind));
				SavedConfig.Save();
				NrTSingleton<EVENT.EventDirectionQueueManager>.Instance.Add_Field_Territory_WaitEvent(new EVENT.GetUnitDirection(carrierInfoData));
			}
		}
	}

	private void Start()
	{
	}

	public void StartAction()
	{
		base.gameObject.SetActive(true);
		Transform carrierPlate = base.gameObject.transform.FindChildRecursive("CarrierPlate");
		if (null != carrierPlate)
		{
			carrierPlate.gameObject.SetActive(false);
		}
		base.StartCoroutine(this.StartLauncherEffect());
	}

	private IEnumerator StartLauncherEffect()
	{
		yield return new WaitForSeconds(1.2f);
		Animator rigAnimator = base.gameObject.transform.FindChildRecursive("T_Carrier_Event_Set").GetComponent<Animator>();
		if (rigAnimator != null)
		{
			rigAnimator.enabled = true;
			rigAnimator.Play("T_Carrier_Camera_Fest_2");
		}
		this._camera = GameCameraController.Instance.StartCarrierLaunchingView();
		this._camera.transform.localPosition = Vector3.zero;
		this._camera.transform.localRotation = Quaternion.Euler(Vector3.zero);
		// The local transform is zeroed first and SetParent keeps local values, so the camera ends
		// at _camRoot's origin with its rotation.
		this._camera.transform.SetParent(this._camRoot.transform, false);
		NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(false);
		GameCameraController.Instance.HideDrawingByRenderLayer(GameCameraController.CameraLayerType.C4);
		UIFormManager.Instance.HideDrawingByRenderLayer();
		yield break;
	}

	private void Update()
	{
	}
}
