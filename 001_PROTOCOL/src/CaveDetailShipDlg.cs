/*
 * Shows the details of one stored ship. SetShipData keeps the grid info, fills the title and
 * twelve content labels through SetDetailShip, and hides the head UI and main UI. It then builds a
 * recycled 3D ship model under the "3DShipRoot" child with its sail painting, shadow and wave
 * object, and hides the cave storage dialog. The buttons close this dialog, sell the ship, or open
 * the sail painting dialog, which can show this one again through a callback. Open resets the
 * selected ID and kind, so SetShipData has to run after Open. CloseProcess and Close_End undo the
 * setup and re-enable the territory ship camera.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.GAME;
using Datas;
using ValtaNix;
using Vector3 = UnityEngine.Vector3;

public class CaveDetailShipDlg : UIForm
{
	GameObject showModelObject = null;
	UI3DItemController ui3DItemController = null;
	MessageBoxDlg _MessageBoxDlg;
	GridItem_ShipCaveOrganizationInfo shipData = null;	
	/// <summary>
	/// Zeroed by Open and at the start of every SetShipData call, and set only once the bunker
	/// lookup succeeds. ShipColorDlg and UpdateShipSailPainting read it.
	/// </summary>
	public long _SelectShipID = 0;		
	public long _SelectShipKind = 0;	
	private GameObject _goShipModel = null;
	/// <summary>
	/// MakeShipRecycleModel writes it by ref. SetShipData uses it to hand the current model back to
	/// RecycleManager before building another.
	/// </summary>
	private int RecyclerKind = 0;
	private Transform _trShipRoot = null, _trCamRot = null, _trCamera_ShipUpgrade = null;
	private GameObject _goShadow = null;
	private Vector3 vOriPosition;
	List<Transform> _trShipCamPoint = new List<Transform>();
	public enum Components 
	{
		Label_Title,
		Label_Contetns1,
		Label_KindInfo1,
		Label_Contetns2,
		Label_KindInfo2,
		Label_Contetns3,
		Label_KindInfo3,
		Label_Contetns4,
		Label_KindInfo4,
		Label_Contetns5,
		Label_KindInfo5,
		Label_Contetns6,
		Label_KindInfo6,
		Label_Contetns7,
		Label_KindInfo7,
		Label_Contetns8,
		Label_KindInfo8,
		Label_Contetns9,
		Label_KindInfo9,
		Label_Contetns10,
		Label_KindInfo10,
		Label_Contetns11,
		Label_KindInfo11,
		Label_Contetns12,
		Label_KindInfo12,
		Label_MoreInfo,
		Button_Return,               // 창닫기 버튼
		Button_MoreInfo,
		Button_Sell,
		blackbar12,
	}

	public override void Init()
	{
		base.Init();
		vOriPosition = GetControl<UIButton>(Components.Button_MoreInfo).transform.localPosition;
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();
	}
	
	public override void BindUIEvents()
	{
		base.BindUIEvents();		

		this.BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
		this.BindEvent<UIButton>(Components.Button_Sell, _Click_ShipSell);
		this.BindEvent<UIButton>(Components.Button_MoreInfo, OnClick_SailPainting);
	}


	/// <summary>
	/// Hides this dialog instead of closing it, so the model and the name subscription stay alive.
	/// Show is handed to ShipColorDlg so that dialog can bring this one back.
	/// </summary>
	void OnClick_SailPainting(UnityEngine.GameObject sender)
	{
		Hide();

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this.gameObject.name, sender.name);

		ShipColorDlg dlg = UIFormManager.Instance.OpenUIForm<ShipColorDlg>("ShipColor_Dlg", "UI Root", true);
		dlg.SettingShipInfo(_SelectShipID);
		dlg._PrevUIFormShow = Show;
	}

	public override void Open()
	{
		base.Open();
		// Paired with the removal in Close_End, so repeated opens do not stack handlers.
		User.Instance.onChangeShipName += OnChangeShipName;
		
		_SelectShipID = 0;
		_SelectShipKind = 0;
	}

	public override void CloseProcess()
	{
		base.CloseProcess();
		CaveStorageDlg showCaveStorageDlg= UIFormManager.Instance.GetUIForm<CaveStorageDlg>("CaveStorageDlg", "UI Root");
		if(showCaveStorageDlg != null)
		{
			if(showCaveStorageDlg.gameObject.activeInHierarchy == false)
				showCaveStorageDlg.gameObject.SetActive(true);	
		}		
		
		PublicUIMethod.MainUI(true);
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{		
		base.Close_End();
		User.Instance.onChangeShipName -= OnChangeShipName;

		PublicUIMethod.OpenAllHeadUI();

		// Unity reports a destroyed object as null, so the next SetShipData builds a new model
		// camera even though the field is not reset.
		if (showModelObject)
		{
			showModelObject.SetActive(false);
			Destroy(showModelObject);
		}

		PublicUIMethod.MainUI(true);

		if (ui3DItemController)
			ui3DItemController.InitSet3DItemInfos();

		PublicMethod.EnableTerritoryShipCamera(true);
	}

	public void UpdateShipSailPainting()
	{
		if(_goShipModel == null)
			return;

		Ship myShip = User.Instance.GetBunkerShipInfo(_SelectShipID);
		if(myShip == null)
			return;

		ShipDyeController shipDyeController = _goShipModel.GetComponent<ShipDyeController>();
		if(shipDyeController != null)
		{
			PROTOCOL.COMMON.SHIP_SAIL_PAINTING sailpainting = myShip.GetShipSailPaintingInfo();
			if(sailpainting != null)
				shipDyeController.SetShipPattern(ref sailpainting);
		}
	}

	public void SetShipData(GridItem_ShipCaveOrganizationInfo shipDataInfo)
	{		
		// A null argument leaves only these zeroed IDs. The previous shipData and model stay as
		// they were.
		_SelectShipID = 0;
		_SelectShipKind = 0;

		if (shipDataInfo == null)
		{
			return;
		}

		shipData = shipDataInfo;			//유저 함선 정보
	
		SetDetailShip();

		PublicUIMethod.CloseAllHeadUI();
		PublicUIMethod.MainUI(false);

		if (showModelObject == null)
		{
			showModelObject = Instantiate(Assets.Bundles.Load<GameObject>("Assets/Bundles/UI/Prefabs/UI3DModelCamera.prefab"));
			showModelObject.SetActive(false);
			showModelObject.transform.parent = TerritoryController.Instance.transform;
		}

		GetControl<UILabel>(Components.Label_MoreInfo).text = NTextManager.Instance.GetText("UI_PAINT");

		// If the ship is not in the bunker, this returns after the main and head UI are already
		// hidden, the storage dialog still visible and the IDs still 0.
		Ship myShip = User.Instance.GetBunkerShipInfo(shipData.shipUID);
		if(myShip == null)
			return;

		_SelectShipID = myShip.ShipUID;
		_SelectShipKind = myShip.ShipKind;

		_trCamRot = transform.FindChildRecursive("LookAt");	
		_trCamera_ShipUpgrade = transform.FindChildRecursive("Camera_ShipUpgrade");

		_trShipRoot = transform.FindChildRecursive("3DShipRoot");
		// With RecyclerKind above 0 the old model is released and a new one is always built. If
		// RecyclerKind is 0 and a model exists, that model is kept and the build below is skipped.
		if(_goShipModel != null && RecyclerKind > 0)
		{
			RecycleManager.Instance.ReleaseInstance(RecyclerKind, _goShipModel);
			_goShipModel = null;
		}

		if (_goShipModel == null)
		{	
			_goShipModel = ShipInfoDataExtensions.MakeShipRecycleModel((Recycler.KIND_OBJ)100, myShip.ShipKind, ref RecyclerKind);
			if(_goShipModel == null)
			{
				// When no model can be made, the field is left null and setup stops.
				_goShipModel = null;
				return;
			}
            _goShipModel.SetActive(true);

			PublicMethod.ReyclerShipScriptDefaultSetting(_goShipModel);
			PublicMethod.VisibleHeadUpIcon(_goShipModel, false);

			_goShipModel.transform.parent = _trShipRoot.transform;
			TransformExtensionMethods.SetLayersRecursively(_goShipModel.transform, "NGUI_3D");
			_goShipModel.transform.localPosition = Vector3.zero;	
			_goShipModel.transform.localRotation = Quaternion.Euler(0, 0, 0);
			// The negative X scale mirrors the model while scaling it by 100.
			_goShipModel.transform.localScale = new Vector3(-100, 100, 100);

			ShipDyeController shipDyeController = _goShipModel.GetComponent<ShipDyeController>();
			if(shipDyeController != null)
			{
				PROTOCOL.COMMON.SHIP_SAIL_PAINTING sailpainting = myShip.GetShipSailPaintingInfo();
				if(sailpainting != null)
					shipDyeController.SetShipPattern(ref sailpainting);
			}

			ShipSilhouetteController shipSlControl = _goShipModel.GetComponent<ShipSilhouetteController>();
			if(shipSlControl != null)
			{
				for(int i = 0; i < shipSlControl.objData.Count; i++)
				{
					// Looks up one camera point per silhouette entry, named "p0", "p1" and so on,
					// and appends it on each build.
					_trShipCamPoint.Add(transform.FindChildRecursive("p"+i));
				}
			}

			ShadowController shadowControl = _goShipModel.GetComponentInChildren<ShadowController>();
			if(shadowControl != null)
			{
				_goShadow = shadowControl.gameObject;
			}

			ShipAniController shipAni = _goShipModel.GetComponent<ShipAniController>();
			if(shipAni != null)
			{
				shipAni.MakeShipWaveObject(ShipAniController.eShipWaveType.e_WAVE_TYPE_TERRITORY_IDLE);
			}
		}


		// Hides the storage dialog behind this one; CloseProcess shows it again.
		CaveStorageDlg showCaveStorageDlg= UIFormManager.Instance.GetUIForm<CaveStorageDlg>("CaveStorageDlg", "UI Root");
		if(showCaveStorageDlg != null)
		{
			if(showCaveStorageDlg.gameObject.activeInHierarchy == true)
				showCaveStorageDlg.gameObject.SetActive(false);	
		}
		PublicUIMethod.MainUI(false);
	}
	
	/// <summary>
	/// Returns without touching any label if shipData is missing, the ship is not in the bunker, or
	/// no ShipInfo exists for its kind.
	/// </summary>
	public void SetDetailShip()
	{
		if(shipData == null)
			return;
	
		Ship myShip = User.Instance.GetBunkerShipInfo(shipData.shipUID);
		if(myShip == null)
			return;
	
		ShipInfoData shipInfo = ShipInfo.Find(myShip.ShipKind);
		if(shipInfo == null)
			return;

		GetControl<UILabel>(Components.Label_Title).text = myShip.GetShipName();
		
		myShip.SetUIDetail(GetControl<UILabel>(Components.Label_Contetns1)
				, GetControl<UILabel>(Components.Label_Contetns2)
				, GetControl<UILabel>(Components.Label_Contetns3)
				, GetControl<UILabel>(Components.Label_Contetns4)
				, GetControl<UILabel>(Components.Label_Contetns5)
				, GetControl<UILabel>(Components.Label_Contetns6)
				, GetControl<UILabel>(Components.Label_Contetns7)
				, GetControl<UILabel>(Components.Label_Contetns8)
				, GetControl<UILabel>(Components.Label_Contetns9)
				, GetControl<UILabel>(Components.Label_Contetns10)
				, GetControl<UILabel>(Components.Label_Contetns11)
				, GetControl<UILabel>(Components.Label_Contetns12)
				);
	}

	void OnClick_Exit()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		UIFormManager.Instance.CloseUIForm<CaveDetailShipDlg>("CaveDetailShipDlg");
	}

	public void Comfirmation_Work()
	{
		// Opens the box first, then caches its instance on the first call.
		UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
		if (_MessageBoxDlg == null)
			_MessageBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
		
		_MessageBoxDlg.gameObject.SetActive(true);

		PROTOCOL.COMMON.WORK_INFO workInfo = Territory.Instance.GetWorkInfoByTargetIDX(shipData.shipUID);
		
		// The box text and callback are set only for command type 10. Otherwise the box is closed
		// again.
		if (workInfo.COMMANDTYPE == 10)
		{
			_MessageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK")
				, NTextManager.Instance.GetText("UI_CANCEL_CONFIRM_CANCEL_MESSAGE")
				, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), DeleteEventFunc);
		}
		else
		{
			UIFormManager.Instance.CloseUIForm<MessageBoxDlg>("MessageBoxDlg");
		}

		Close();
	}

	public void DeleteEventFunc()
	{
		// Reads the work info again when the box button is pressed, instead of reusing what was
		// seen when the box opened.
		PROTOCOL.COMMON.WORK_INFO workInfo = Territory.Instance.GetWorkInfoByTargetIDX(shipData.shipUID);
		
		//수리중이라면 수리취소 패킷날리기
		if (workInfo.COMMANDTYPE == 10)
		{	
			Territory.Instance.Send_GS_COMMAND_CANCEL_REQ(shipData.shipUID, DEFINE.GameDefine.eCOMMAND_TYPE.SHIPREPAIR);
		}
	}

	void _Click_ShipSell(UnityEngine.GameObject sender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);

		Ship myShip = User.Instance.GetBunkerShipInfo(shipData.shipUID);
		if(myShip == null)
			return;

		// Selling is handed to Ship.SellShipProcess along with this dialog, and only for ships
		// found in the bunker.
		Ship.SellShipProcess(shipData.shipUID, shipData.shipKind, this);
	}

	void OnClick_Name()
	{
		// Reuses an existing rename dialog and does nothing if none is registered. Mode and ship
		// are set before Open.
		LordReNameDlg dlg = UIFormManager.Instance.GetUIForm<LordReNameDlg>("LordReNameDlg", "UI Root");
		if(dlg == null)
			return ;

		dlg.NameMode = LordReNameDlg.eNameMode.SHIPNAME;
		dlg._selectedShipID = shipData.shipUID;
		dlg.Open();
	}

	void OnChangeShipName(long shipid, string shipname)
	{
		// Rewrites the title with the name read back from the user data for the reported ID, not
		// with the shipname argument.
		Ship ship = User.Instance.GetShipInfoAll(shipid);
		if(ship != null) {
			GetControl<UILabel>(Components.Label_Title).text = ship.GetShipName();
		}
	}
}
