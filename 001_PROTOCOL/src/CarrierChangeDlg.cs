/*
 * Lets the user browse their carriers in a centring grid and send a new position index order for
 * them. Open looks up the 3D root and camera transforms, fills the carrier grid sorted by carrier
 * kind and jumps to the user's current carrier. Whenever the grid centres an item,
 * OnCenterCallback updates the labels and change button, resets item scales, replays the centred
 * item's scale tween, rebuilds the 3D model and refills the detail grid. The selectItem field set
 * in UpdateCarrierInfo feeds the model, the detail grid and the request built by OnClickChange, in
 * which the selected carrier gets index 0 and every other carrier 10000.
 */
using Datas;
using DEFINE;
using GameLogic.BuffEx;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Vector3 = UnityEngine.Vector3;

public class CarrierChangeDlg : UIForm
{
    public enum Components
    {
        Label_Title,
        Label_CarrierName,
        Label_CarrierLevel,
        Button_Change,
        Background_Up,
        Button_Return,
        Texture_Carrier,
        Label_Grade,
		Grid_Item,
		Grid_Detail,
        Label_Change,
    }

	private ScrollGrid.InfinityGrid gridCarrier;
	private ScrollGrid.InfinityGrid gridDetail;
	/// <summary>
	/// Carrier objects handed to the carrier grid by CreateGrid.
	/// </summary>
	private List<object> listGridItem = new List<object>();
    private GridItem_CarrierChangeItem selectItem;
    private UIButton changeBtn;

    private long curCarrierID;

    private GameObject carrierModel;
    private UILabel labelGrade;
    private GameObject selectedObject;
    /// <summary>
    /// The recycle pool id of the current model, kept so the model goes back to the same pool
    /// before another is acquired.
    /// </summary>
    private int recyclerKind;
    private Transform carrierRoot;
    private Transform camRot;
	/// <summary>
	/// Where the user's current carrier sits in the kind-sorted grid; Open jumps there.
	/// </summary>
	private int curCarrierIndex;


	public override void Init()
    {
        base.Init();

        gridCarrier = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Item);
		gridDetail = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Detail);
		labelGrade = GetControl<UILabel>(Components.Label_Grade);

		InitGrid();
	}

	/// <summary>
	/// Stores a non-zero carrier id. With zero, it goes on only if a current carrier controller
	/// exists, and then builds the model for selectItem.
	/// </summary>
	public void InitDlg(long carrierID)
    {
        if (false == SettingCarrierIDs(carrierID))
            return;
        
        MakeCarrierModel();
    }

    private void MakeCarrierModel()
    {
        // The previous model is released to its pool before another is acquired, so only one model
        // hangs under carrierRoot.
        if (carrierModel != null && recyclerKind > 0)
        {
            RecycleManager.Instance.ReleaseInstance(recyclerKind, carrierModel);
            carrierModel = null;
        }

        Datas.CarrierInfoData infoData = CarrierInfo.Find(selectItem.info.m_iCarrierKind);
        if (infoData == null)
            return;

        // The pool kind is 400 plus the carrier group, and anything outside 401 to 406 falls back
        // to 401. Group 3 gives 403, while group 0 gives 400 and group 7 gives 407, both of which
        // become 401. The result is then mapped to the carrier recycle type's kind value.
        recyclerKind = 400 + infoData.Group;
        if (recyclerKind <= 400 || recyclerKind >= 407)
            recyclerKind = 401;

        recyclerKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.Carrier, recyclerKind);

        carrierModel = RecycleManager.Instance.AcquireInstance(recyclerKind);
        
        if (null == carrierModel) {
            return;
        }
        
        PublicMethod.VisibleHeadUpIcon( carrierModel, false );

        PublicMethod.ReyclerShipScriptDefaultSetting(carrierModel);

        carrierModel.SetActive(true);
        carrierModel.transform.parent = carrierRoot.transform;
        // The model is moved, with all its children, to the NGUI_3D layer, placed at carrierRoot's
        // origin with no rotation, and scaled by 50.
        carrierModel.transform.SetLayersRecursively("NGUI_3D");

        carrierModel.transform.localPosition = Vector3.zero;
        carrierModel.transform.localRotation = Quaternion.Euler(0, 0, 0);
        carrierModel.transform.localScale = new Vector3(50f, 50f, 50f);

		// The camera transform copies the local position, rotation and scale of the child named
		// p2.
		camRot.transform.localPosition = transform.FindChildRecursive("p2").localPosition;
		camRot.transform.localRotation = transform.FindChildRecursive("p2").localRotation;
		camRot.transform.localScale = transform.FindChildRecursive("p2").localScale;
	}

	bool SettingCarrierIDs(long carrierID)
    {
        if (carrierID != 0)
        {
            curCarrierID = carrierID;
        }
        else
        {
            if (TerritoryCarrierController.curCarrierController == null)
                return false;
        }

        return true;
    }

    public void OnCenterCallback(GameObject centeredObject)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.NONE);
        // When nothing is centred or the grid's rolling object list is not ready, only the click
        // sound plays.
        if (centeredObject == null ||
            gridCarrier == null ||
            gridCarrier._rollingObjManager == null ||
            gridCarrier._rollingObjManager.RollingObjList == null)
        {
            return;
        }
        // Order matters here. UpdateCarrierInfo sets selectItem, which MakeCarrierModel and
        // CreateDetailGrid read, and selectedObject must be set before OnDragFinished reads its
        // tween.
        UpdateCarrierInfo(centeredObject.GetComponent<GridItem_CarrierChangeItem>());
        selectedObject = centeredObject;
        SetInitScaling();
        OnDragFinished();
        MakeCarrierModel();
        CreateDetailGrid();
    }

    public void UpdateCarrierInfo(GridItem_CarrierChangeItem gridInfo)
    {
        Datas.CarrierInfoData carrierBaseInfo = CarrierInfo.Find(gridInfo.info.m_iCarrierKind);


        SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_CARRIER_CHANGE_BOTTON"));
        SetText(Components.Label_CarrierLevel, PublicUIMethod.GetLevelString(carrierBaseInfo.Level));
        SetText(Components.Label_CarrierName, NTextManager.Instance.GetText(carrierBaseInfo.Name));
        labelGrade.text = PublicUIMethod.GetSquadronGradeStringKey(carrierBaseInfo.Grade);
        labelGrade.color = PublicUIMethod.GetColorAircraftGrade((short)carrierBaseInfo.Grade);
        GetControl<UITexture>(Components.Texture_Carrier).material = PublicUIMethod.GetCarrierMaterialPath(carrierBaseInfo);
        SetText(Components.Label_Change, NTextManager.Instance.GetText("UI_CARRIER_REPLACE_BOTTON"));
        selectItem = gridInfo;
        // The change button is disabled and greyed out when the selected carrier has the same id
        // as the user's own current carrier. Otherwise it is enabled and drawn in white.
        if (selectItem.info.m_iCarrierID == NrTSingleton<User>.Instance.GetCarrierInfoMySelf().m_iCarrierID)
        {
            changeBtn.enabled = false;
            GetControl<UISprite>(Components.Background_Up).gray = true;
            GetControl<UILabel>(Components.Label_Change).color = Color.gray;
        }
        else
        {
            changeBtn.enabled = true;
            GetControl<UISprite>(Components.Background_Up).gray = false;
            GetControl<UILabel>(Components.Label_Change).color = Color.white;
        }
    }

    private void SetInitScaling()
    {
        // Stops every rolling item's scale tween and sets its scale back to one, so that
        // afterwards only the centred item is scaled, by OnDragFinished. Null entries are skipped.
        for(int i = 0; i < gridCarrier._rollingObjManager.RollingObjList.Count; ++i)
        {
            if(null == gridCarrier._rollingObjManager.RollingObjList[i])
                continue;
            
            var tween = gridCarrier._rollingObjManager.RollingObjList[i]._obj.GetComponent<TweenScale>();
            tween.enabled = false;
            gridCarrier._rollingObjManager.RollingObjList[i]._obj.transform.localScale = Vector3.one;
        }
    }
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
        changeBtn = GetControl<UIButton>(Components.Button_Change);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, OnClickExit);
        BindEvent<UIButton>(Components.Button_Change, OnClickChange);
    }

    private void OnClickChange()
    {
        // The dialog closes first. The request is built inside a lambda that is handed to
        // SendBytes together with the request and ack packet ids.
        Close();
        Func<object> action = () =>
        {
            FlatBuffers.FlatBufferBuilder fbb = FlatBuffers.NFlatBufferBuilder.FBB;
            // The array is sized by the carrier count and filled once per dictionary entry, so
            // each carrier appears exactly once.
            FlatBuffers.Offset<CARRIER_POSINDEX>[] arrCarrierPos = new FlatBuffers.Offset<CARRIER_POSINDEX>[NrTSingleton<User>.Instance.GetCarrierList().Count];
            Dictionary<long, Carrier> carrierList = NrTSingleton<User>.Instance.GetCarrierList();
            int index = 0;
            Dictionary<long, Carrier>.Enumerator iter = carrierList.GetEnumerator();
            while (iter.MoveNext())
            {
                // The selected carrier gets position index 0 and every other carrier gets 10000.
                if (iter.Current.Value.m_iCarrierID == selectItem.info.m_iCarrierID)
                {
                    arrCarrierPos[index++] = CARRIER_POSINDEX.CreateCARRIER_POSINDEX(fbb, selectItem.info.m_iCarrierID, 0);
                }
                else
                {
                    arrCarrierPos[index++] = CARRIER_POSINDEX.CreateCARRIER_POSINDEX(fbb, iter.Current.Value.m_iCarrierID, 10000);
                }
            }

            // The request carries the user UID, a fixed 1 and the vector of carrier positions.
            return GS_CARRIER_POSINDEX_UPDATE_REQ.CreateGS_CARRIER_POSINDEX_UPDATE_REQ(fbb, NrTSingleton<User>.Instance.UID, 1, GS_CARRIER_POSINDEX_UPDATE_REQ.CreateCarrierPositionVector(fbb, arrCarrierPos));
        };

        FlatBuffers.NFlatBufferBuilder.SendBytes<GS_CARRIER_POSINDEX_UPDATE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_CARRIER_POSINDEX_UPDATE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_CARRIER_POSINDEX_UPDATE_ACK, action, true);
    }
    private void OnClickExit()
    {
        Close();
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
	}

    public override void Open()
    {
        base.Open();

		// Both transforms are looked up on every Open. MakeCarrierModel, reached through the
		// centre callback, parents the model to carrierRoot and moves camRot.
		carrierRoot = transform.FindChildRecursive("3DShipRoot");
		camRot = transform.FindChildRecursive("Camera_ShipDyed");
        CreateGrid();
        // Jumps the grid to the user's current carrier, using the index that CreateGrid found.
        gridCarrier.JumpOnTarget(curCarrierIndex, true, true);
    }

   
	private void CreateDetailGrid()
	{
        List<object> gridItemList = new List<object>();
        gridItemList.Clear();
        // Empties the detail grid. Carrier.GetCarrierInfo then supplies a new row list for the
        // selected carrier, and the panel update and position reset refresh the scroll view after
        // the insert.
        gridDetail.RemoveRange(0, gridDetail._dataManager._TotalDataCount);

        Carrier.GetCarrierInfo(selectItem.info, true, out gridItemList);

        gridDetail.InsertRange(0, gridItemList);
        gridDetail.GetUIPanel().Update();
        gridDetail.GetUIScrollViewEx().ResetPosition();
    }
    private void CreateGrid()
	{
		gridCarrier.RemoveRange(0, listGridItem.Count);
        Dictionary<long, Carrier> carrierList = NrTSingleton<User>.Instance.GetCarrierList();
		int index = 0;
		// Carriers are listed in order of carrier kind, and curCarrierIndex records where the
		// entry keyed by the user's CARRIERID lands. With kinds 30, 10 and 20 and the user's
		// carrier of kind 20, the order becomes 10, 20, 30 and the index is 1.
		foreach (var carrier in from i in carrierList orderby i.Value.m_iCarrierKind select i)
		{
            if (carrier.Key == NrTSingleton<User>.Instance.CARRIERID)
                curCarrierIndex = index;
			listGridItem.Add(carrier.Value);
			index++;
		}

		gridCarrier.InsertRange(0, listGridItem);
	}
    public override void Close()
    {
		base.Close();

    }

	public override void Close_End()
	{
		base.Close_End();
		PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
	}


	public override void Refresh()
	{
		base.Refresh();
	}

    private void InitGrid()
	{
		// The template item gets the row component and is hidden, and the centre callback is
		// registered before the grid is set up.
		GameObject gridCarrierItem = gridCarrier._serializeInfo.item;
		gridCarrierItem.AddComponent<GridItem_CarrierChangeItem>();
		gridCarrierItem.SetActive(false);
		gridCarrier.AddOnCenterCallback(OnCenterCallback);
		gridCarrier.Init(listGridItem, gridCarrier._serializeInfo.item);

		List<object> listData = new List<object>();
		gridCarrier.Init(listData, gridCarrierItem);


        // The detail grid's template is prepared the same way with its own row component and
        // starts empty.
        GameObject gridCarrierDetailItem = gridDetail._serializeInfo.item;
        gridCarrierDetailItem.AddComponent<GridItem_MainDetailCarrier>();
        gridCarrierDetailItem.SetActive(false);

        listData = new List<object>();
        gridDetail.Init(listData, gridCarrierDetailItem);
    }
    /// <summary>
    /// Restarts the selected item's scale tween from its current scale to the tween's target, over
    /// the tween's own duration. An item without a TweenScale keeps its scale.
    /// </summary>
    void OnDragFinished()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        TweenScale scalObj = selectedObject.GetComponent<TweenScale>();
        if (scalObj)
            TweenScale.Begin(selectedObject, scalObj.duration, scalObj.to);
    }
}
