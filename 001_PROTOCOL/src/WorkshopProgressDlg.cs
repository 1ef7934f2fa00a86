/*
 * Workshop building dialog showing either a craft in progress (Working) or a finished equipment
 * (Crafted). SetWorkState stores a WORK_INFO and calls Refresh, which unpacks up to six material
 * kinds from the work's two 64-bit values and fills six result slots. UIUpdate then drives the
 * countdown while the state is Working. The action button sends an equipment state update when
 * Crafted, or opens the acceleration dialog when Working. The speed-up button asks for a gold
 * confirmation before sending an acceleration request. Open binds the slot components and effects,
 * and Close_End restores the main UI and releases the effects.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;
using ValtaNix;
using System;

public class WorkshopProgressDlg : UIForm {
    public enum Components {
        Button_Return,
        Label_Food,
        Label_Iron,
        Label_Oil,
        Label_Silver,
        Label_Explane,

        ProgressBar_Timeleft,
        Label_TimeLeft,

        Complete_Equipment,
        Sprite_icon_Equipment,
        Label_EquipmentName,
        Button_ItemImm,
        Label_ItemImm,

        Button_ImmProduction,

        PopUpWindow,
        Label_ItemName,
        Label_ItemBuff,
        Label_Percentage,
        Label_GoldNumber,

        Button_Gold,
        Sprite_Goldbox,
    }

    public enum State
    {
        None,
        Working,
        Crafted,
    }

    /// <summary>
    /// Starts as Working. UIUpdate advances the time display only in this state, and Refresh draws
    /// only the Working and Crafted states.
    /// </summary>
    State _curState = State.Working;

    PROTOCOL.COMMON.WORK_INFO _workInfo = null;
    PROTOCOL.COMMON.EQUIPMENT_INFO _equipmentInfo = null;

    UIProgressBar _progressBar = null;
    UILabel _lblTimeLeft = null;
    UILabel _lblItemImm = null;
    UILabel _lblProgress = null;
    TopResourceBar _topResourceBar = null;

    GameObject _goldBoxEffect = null;
    GameObject _fireEffect = null;

    /// <summary>
    /// Six result slots, index 0–5, filled from children named Slot01 to Slot06 in Open. A missing
    /// child leaves its entry null.
    /// </summary>
    UICom_CraftSlot_Result[] _comResultSlot = new UICom_CraftSlot_Result[6];

    /// <summary>
    /// Built in Init, so Init must run before Open or SelectSlot use it.
    /// </summary>
    WorkShopTooltip _tooptip;
    WorkShop _workshop;

    public override void Init()
    {
        base.Init();

        _topResourceBar = this.gameObject.SetComponent<TopResourceBar>();
        _topResourceBar.Init(this.gameObject);

        _tooptip = new WorkShopTooltip(GetGameObject(Components.PopUpWindow),
                                       GetControl<UILabel>(Components.Label_ItemName),
                                       GetControl<UILabel>(Components.Label_ItemBuff),
                                       GetControl<UILabel>(Components.Label_Percentage));
    }

    public void OnEnable()
    {
        // Subscribed on enable and removed on disable, so resource changes reach the top bar only
        // while the dialog is active.
        User.Instance.onChangeResource.Add(OnChangeUserResource);
    }

    public void OnDisable()
    {
        User.Instance.onChangeResource.Remove(OnChangeUserResource);
    }


    private void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        _topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _progressBar = GetControl<UIProgressBar>(Components.ProgressBar_Timeleft);
        _lblTimeLeft = GetControl<UILabel>(Components.Label_TimeLeft);
        _lblProgress = GetControl<UILabel>(Components.Label_Explane);
        _lblItemImm = GetControl<UILabel>(Components.Label_ItemImm);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Return, Click_Exit);
        BindEvent<UIButton>(Components.Button_ItemImm, Click_Action);
        BindEvent<UIButton>(Components.Button_ImmProduction, Click_ImmAcc);
        BindEvent<UIButton>(Components.Button_Gold, OnClick_GoldBox);
    }

    public override void Open()
    {
        base.Open();
        NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(false);

        _workshop = new WorkShop();

        InitEffect();
        NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(false);

        PublicSoundMethod.PlayAMB_InsideBuilding(23);
        string strBinding = string.Empty;
        for (int i = 0; i < 6; i++)
        {
            // Two-digit names: i = 0 gives "Slot01" and i = 5 gives "Slot06".
            strBinding = "Slot" + (i + 1).ToString("d2");
            Transform slot = transform.FindChildRecursive(strBinding);
            if (slot == null)
                continue;

            _comResultSlot[i] = slot.GetComponent<UICom_CraftSlot_Result>();
            _comResultSlot[i].SlotIndex = i;
            // Select(true) is the call SelectSlot makes for every slot that is not chosen, so all
            // slots start unchosen.
            _comResultSlot[i].Select(true);
        }

        // The tooltip stays hidden until SelectSlot shows it.
        _tooptip.Show(false);

        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
        _topResourceBar.UpdateResource();

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_workshop_hammer", AudioManager.ePlayType.FORCE, 0, 0, 1);
        InitEffect();
    }

    public override void Close()
    {
        base.Close();   
    }

    public override void Close_End()
    {
        // Undoes Open's changes: re-enables the ground sound, restores the main UI, stops the
        // ambient sound started with the same id and returns the effect instances.
        NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(true);
        base.Close_End();

        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
        PublicSoundMethod.StopAMB_InsideBuilding(23);

        ReleaseEffect();
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        if (_curState == State.Working)
        {
            Update_TimeProgress();
        }
    }

    // -------------------------------------------------------------------------------

    private void Click_Exit()
    {
        Close();
    }

    void Click_Action()
    {
        if (_curState == State.Crafted)
        {
            // The local function builds the request only when SendBytes invokes it. SendBytes is
            // given the request id and the acknowledgement id it expects.
            object packet()
            {
                object res = PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_STATE_UPDATE_REQ.CreateGS_EQUIPMENT_STATE_UPDATE_REQ(
                    FlatBuffers.NFlatBufferBuilder.FBB,
                    _equipmentInfo._id,
                    (byte)PROTOCOL.COMMON.EQUIPMENT_INFO.eSTATUS.NORMAL);

                return (res);
            }
            FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_STATE_UPDATE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_STATE_UPDATE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_EQUIPMENT_STATE_UPDATE_ACK, packet);

            // Closes right after sending, without waiting for the acknowledgement.
            Close();
        }
        else if (_curState == State.Working)
        {
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
            long WorkID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(TerritoryBuildingController.CurBuildingController.BuildingData.idx);
            AccelerationDlg accDlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg");
            // && short-circuits, so SetBuilding_PosIndex is not called when canAccelerate fails,
            // and the popup is shown if either check fails.
            if (PublicUIMethod.canAccelerate(WorkID) && accDlg.SetBuilding_PosIndex(TerritoryBuildingController.CurBuildingController.BuildingData.posIndex))
            {
                accDlg.Open();
            }
            else
            {
                PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_WORKSHOP_NO_SPEEDUP_MESSAGE"));
            }
        }
    }

    void Click_ImmAcc()
    {
        if (_curState == State.Working)
        {
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
            long WorkID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(TerritoryBuildingController.CurBuildingController.BuildingData.idx);
            long needGold = MainBuildSelectDlg.GetAccelerateGold(WorkID, 0);
            // Insufficient gold is checked before canGoldAccelerate and is reported through the
            // network error handler, so no confirmation opens.
            if (User.Instance.Gold < needGold)
            {
                ErrorNetworkHandler.OnError(12);
                return;
            }

            if (PublicUIMethod.canGoldAccelerate(WorkID))
            {
                MessageBoxDlg popup_messageBox =UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
                // The request is sent only from the confirm callback. needGold is fixed when the
                // button is clicked, while User.Instance.Gold and the resource values inside ASSET
                // are read when the packet is built after confirming.
                popup_messageBox.SetIconButtonPopup(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), 
				                                    NTextManager.Instance.GetText("UI_SPEEDUP_BY_GOLD_CONFIRM_MESSAGE"), 
				                                    NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP"), 
				                                    false, 
				                                    (int)needGold,
				                                    () => 
				                                    {
														object packet()
														{
															object res = PROTOCOL.FLATBUFFERS.GS_COMMAND_ACCELERATION_REQ.CreateGS_COMMAND_ACCELERATION_REQ(
																FlatBuffers.NFlatBufferBuilder.FBB,
																(sbyte)PROTOCOL.GAME.eCOMMAND_ACCELERATION_TYPE.BUILD,
																TerritoryBuildingController.CurBuildingController.BuildingData.kind,
																(int)needGold,
																(short)TerritoryBuildingController.CurBuildingController.BuildingData.posIndex,
																needGold,
																(sbyte)Convert.ToByte(false),
															(ushort)5,
															(int)User.Instance.Gold,
															0L,
															0L,
																PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(FlatBuffers.NFlatBufferBuilder.FBB,
																									   User.Instance.Food,
																									   User.Instance.Iron,
																									   User.Instance.Oil,
																									   User.Instance.Silver,
																									   User.Instance.Gold),
															WorkID);

															return (res);
														}
														FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_COMMAND_ACCELERATION_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_ACCELERATION_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_COMMAND_ACCELERATION_ACK, packet);
				                                    });
            }
        }
    }

    void OnClick_GoldBox()
    {
        User.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }

    // -------------------------------------------------------------------------------

    public override void Refresh()
    {
        if (_curState == State.Working )
        {
            _progressBar.gameObject.SetActive(true);
            SetEquipmentIcon(_workInfo.KIND);

            // Unpacks 16-bit material kinds: slots 0–3 come from Value[0] and slots 4–5 from
            // Value[1]. For i = 5, temp = 16, so bits 16–31 of Value[1] are taken. The cast to
            // short makes a field of 0x8000 or higher negative, and such a field counts as empty
            // below.
            short[] slotValue = new short[6];
            int temp;
            long bitmask = 65535;
            for (int i = 0; i < 6; i++)
            {
                if (i < 4)
                {
                    temp = (int)i * 16;
                    slotValue[i] = (short)((_workInfo.Value[0] & (bitmask << temp)) >> temp);
                }
                else
                {
                    temp = (int)(i - 4) * 16;
                    slotValue[i] = (short)((_workInfo.Value[1] & (bitmask << temp)) >> temp);
                }
            }

            // Counts non-empty slots wherever they sit, not only a leading run.
            int usedCount = 0;
            for (int i = 0; i < 6; i++)
            {
                if (slotValue[i] > 0)
                {
                    usedCount++;
                }
            }

            // Runs before the slots are filled so that empty locked slots keep the Lock state in
            // the else branch below.
            CheckLock();

            // The grade used for the material requirement comes from slot 0's material. If slot 0
            // is empty or unknown, Refresh stops here after CheckLock, leaving the slots and the
            // button label unchanged.
            Datas.ItemInfoData itemData = Datas.ItemInfo.GetFromCraftMaterialKind(slotValue[0]);
            if (itemData == null)
                return;
            Datas.WorkshopInfoData optionData = Datas.WorkshopInfo.Find((short)usedCount, itemData.Grade);

            for (int i = 0; i < 6; i++)
            {
                _comResultSlot[i].gameObject.SetActive(true);

                if (slotValue[i] > 0)
                {
                    Datas.CraftEquipmentMaterialInfoData craftMaterialData = Datas.CraftEquipmentMaterialInfo.Find((int)slotValue[i]);
                    // The buff depends on how many slots are in use. A slot without one is skipped
                    // and keeps its previous state.
                    Datas.BuffInfoData buffData = craftMaterialData.GetBuffInfo(usedCount);
                    if (buffData == null)
                        continue;

                    Datas.StatDefineData statData = Datas.StatDefine.Find(buffData.GetStatKind(0));
                    double value = statData.GetPrintedValue(buffData.MakeQuantity(1, false), buffData.TargetType);
                    // The printed value goes to the percentage argument or the flat argument
                    // depending on the buff type, and the other argument gets 0.
                    _comResultSlot[i].SetSlotInfo(SelectSlot, usedCount, craftMaterialData.Kind,
                                                  buffData.IsPercentage() ? value : 0,
                                                  !buffData.IsPercentage() ? value : 0,
                                                  optionData.RequireMaterialCount);
                    _comResultSlot[i].SetState(UICom_CraftSlot_Result.State.Crafted);
                }
                else
                {
                    if (_comResultSlot[i].CurState != UICom_CraftSlot_Result.State.Lock)
                        _comResultSlot[i].SetState(UICom_CraftSlot_Result.State.Closed);
                }
            }

            _lblItemImm.text = NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP");
        }
        else if (_curState == State.Crafted)
        {
            _progressBar.gameObject.SetActive(false);
            SetEquipmentIcon(_equipmentInfo._type);

            int usedCount = 0;
            for (int i = 0; i < 6; i++)
            {
                if (_equipmentInfo._optMaterialKind[i] > 0)
                {
                    usedCount++;
                }
            }

            // The requirement is looked up from the whole equipment record, and usedCount is
            // counted the same way as in the Working branch.
            Datas.WorkshopInfoData optionData = Datas.WorkshopInfo.Find(_equipmentInfo);

            for (int i = 0; i < 6; i++)
            {
                if (_equipmentInfo._optMaterialKind[i] > 0)
                {
                    _comResultSlot[i].gameObject.SetActive(true);
                    _comResultSlot[i].SetSlotInfo(SelectSlot, usedCount, _equipmentInfo._optMaterialKind[i], 
                                                  _equipmentInfo._optPercentage[i], _equipmentInfo._optValue[i], optionData.RequireMaterialCount);
                    _comResultSlot[i].SetState(UICom_CraftSlot_Result.State.Crafted);
                }
                else
                {
                    // Unused slots are hidden here, whereas the Working branch keeps all six
                    // visible.
                    _comResultSlot[i].gameObject.SetActive(false);
                    _comResultSlot[i].SetState(UICom_CraftSlot_Result.State.Closed);
                }
            }

            _lblItemImm.text = NTextManager.Instance.GetText("UI_WORKSHOP_RECEIVE_EQUIPMENT");
        }
    }

    private void SetEquipmentIcon(int equipType)
    {
        _lblProgress.text = string.Format(NTextManager.Instance.GetText("UI_WORKSHOP_CONFIRM_ING_CRAFT_FORMAT"), PublicUIMethod.GetEquipPartName(equipType));

        switch (equipType)
        {
            case (int)PROTOCOL.GAME.BUILDING_WORK_TYPE.INDUSTRY_WEAPON:
                break;
            case (int)PROTOCOL.GAME.BUILDING_WORK_TYPE.INDUSTRY_HEAD:
                break;
            case (int)PROTOCOL.GAME.BUILDING_WORK_TYPE.INDUSTRY_BODY:
                break;
            case (int)PROTOCOL.GAME.BUILDING_WORK_TYPE.INDUSTRY_LEG:
                break;
            case (int)PROTOCOL.GAME.BUILDING_WORK_TYPE.INDUSTRY_BACK:
                break;
            case (int)PROTOCOL.GAME.BUILDING_WORK_TYPE.INDUSTRY_ARM:
                break;
        }
    }

    public void CheckLock()
    {
        Datas.BuildingInfoData data = Datas.BuildingInfo.Find(DEFINE.GameDefine.KIND_BUILD_WORKSHOP, TerritoryBuildingController.CurBuildingController.BuildingData.Level);
        int index = _workInfo.KIND - 1;
        int openSlotCount = (index < data.WorkShopSlotLength) ? data.GetWorkShopSlot(index) : 0;

        int workShopKind = _workInfo.KIND;
        int satisfiedCount = _workshop.SatisfiedCount(workShopKind);
        List<WorkshopSlotOpenCondition> notSatisfiedList = _workshop.NotSatisfiedList(workShopKind);

        // Slots from index satisfiedCount upward are locked. For example, satisfiedCount 2 locks
        // slots 2 to 5, and 6 or more locks none.
        for (int i = satisfiedCount; i < 6; i++)
        {
            _comResultSlot[i].SetState(UICom_CraftSlot_Result.State.Lock);
        }
    }

    /// <summary>
    /// Always switches to Working, even if a crafted result was showing, and redraws immediately.
    /// </summary>
    public void SetWorkState(PROTOCOL.COMMON.WORK_INFO workInfo)
    {
        _workInfo = workInfo;
        _curState = State.Working;
        Refresh();
    }

    /// <summary>
    /// A null argument is ignored. Any other value only closes the dialog and does not switch to
    /// the Crafted state.
    /// </summary>
    public void SetCompletedState(PROTOCOL.COMMON.EQUIPMENT_INFO craftedEquipment)
    {
        if (craftedEquipment == null)
            return;

        Close();
    }

    // -------------------------------------------------------------------------------

    void Update_TimeProgress()
    {
        if (_workInfo == null)
            return;

        // Progress is the elapsed fraction of the whole work. With STARTTIME 0, COMPLETETIME 100
        // and 25 left, the bar shows 1 − 25/100 = 0.75.
        long workTime = _workInfo.COMPLETETIME - _workInfo.STARTTIME;
        long leftTime = PublicMethod.leftUTCDueDay(_workInfo.COMPLETETIME);
        if (leftTime <= 0)
        {
            // Once time runs out the bar is hidden, and the time and gold labels keep their last
            // values.
            _progressBar.gameObject.SetActive(false);
            return;
        }

        _lblTimeLeft.text = PublicMethod.TimeToString(leftTime);
        _progressBar.value = 1f - ((float)leftTime / (float)workTime);
        // The gold cost is recomputed every update because it depends on the remaining time.
        SetText(Components.Label_GoldNumber, MainBuildSelectDlg.GetAccelerateGold(_workInfo.IDX, 0).ToString());
    }

    public void SelectSlot(int index)
    {
        // An index outside 0–5 marks every slot unchosen and leaves the tooltip as it was. Once
        // shown, the tooltip stays visible when switching slots and is hidden again only by Open.
        for (int i = 0; i < 6; i++)
        {
            if (i == index)
            {
                _comResultSlot[i].Select(false);
                _tooptip.Show(true);
                _tooptip.SetMaterial(_comResultSlot[i].SlotInfo, false);
            }
            else
            {
                _comResultSlot[i].Select(true);
            }
        }
    }

    // -------------------------------------------------------------------------------

    private void InitEffect()
    {
        // Each effect is acquired only while its field is null, so repeated calls do not stack
        // instances. ReleaseEffect nulls the fields so the next Open acquires them again.
        if (this._fireEffect == null)
        {
            this._fireEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.ACQ_Fire_1_MapItemFX, this.gameObject);
        }
        if (this._goldBoxEffect == null)
        {
            this._goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.ACQ_BOX_SILVERXn1_SoulGate, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject);
        }
    }

    private void ReleaseEffect()
    {
        if (this._fireEffect != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.ACQ_Fire_1_MapItemFX, this._fireEffect);
            this._fireEffect = null;
        }
        if (this._goldBoxEffect != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.ACQ_BOX_SILVERXn1_SoulGate, this._goldBoxEffect);
            this._goldBoxEffect = null;
        }
    }
}
