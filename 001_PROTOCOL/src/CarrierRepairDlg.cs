/*
 * Shows what it costs to repair the carrier chosen by selectCarrierID and sends the repair
 * request. Open first runs CheckNeedRepair. CalcNeedResourceCarrierRepair then derives food, iron,
 * oil and silver costs from the group's make data, fills one widget slot per non-zero cost in that
 * order, and records whether the user holds enough. The same calculation reruns whenever the
 * user's resources or forge items change, through callbacks registered while the dialog is
 * enabled. CarrierRepair checks the flags and the ID list left by that calculation before it sends
 * the packet. The shortage buttons lead to resource purchase or to the building of kind 24.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using ResourceDefine = global::DEFINE.GameDefine.eRESOURCE_TYPE;
using GameDefine = DEFINE.GameDefine;
using ValtaNix;

public class CarrierRepairDlg : UIForm
{
    /// <summary>
    /// Keys passed to BindControl, GetControl and BindEvent. BindCarrierRepairController addresses
    /// the Need, ResourceIcon, Check and Lack groups as the first member plus an offset, so each
    /// group must stay five consecutive values in slot order.
    /// </summary>
    public enum Components
    {
        Back_Collider = 0,
        Sprite_Carrier = 1,
        Label_Explanation = 2,
        Label_CarrierName = 3,
        Label_CarrierEndurance = 4,

        Label_Need1 = 5,
        Label_Need2 = 6,
        Label_Need3 = 7,
        Label_Need4 = 8,
        Label_Need5 = 9,
        Sprite_ResourceIcon1 = 10,
        Sprite_ResourceIcon2 = 11,
        Sprite_ResourceIcon3 = 12,
        Sprite_ResourceIcon4 = 13,
        Sprite_ResourceIcon5 = 14,
        Sprite_Check1 = 15,
        Sprite_Check2 = 16,
        Sprite_Check3 = 17,
        Sprite_Check4 = 18,
        Sprite_Check5 = 19,
        Button_Lack1 = 20,
        Button_Lack2 = 21,
        Button_Lack3 = 22,
        Button_Lack4 = 23,
        Button_Lack5 = 24,
        Mark_CanonInfo = 25,
        Label_CanonName = 26,
        Sprite_Tier = 27,
        Button_Repair = 28,
        Button_x = 29,
        Button_Imm = 30,
        Label_GoldNumber = 31,
    }

    /// <summary>
    /// MAX is 4, and it sizes both the slot array and every loop over it.
    /// BindCarrierRepairController therefore uses offsets 0 to 3, and the fifth member of each
    /// component group gets no slot. OnClick_Lack1 to OnClick_Lack4 use the named values as fixed
    /// slot indexes.
    /// </summary>
    public enum ERepairResources
    {
        food = 0,
        iron,
        oil,
        silver,

        MAX,
    }

    /// <summary>
    /// Must be set before Open, because CheckNeedRepair and CalcNeedResourceCarrierRepair both look
    /// the carrier up by this ID.
    /// </summary>
    public long selectCarrierID = 0;
    /// <summary>
    /// Reloaded by every check and calculation. CarrierRepair and its packet builder read this
    /// cached reference.
    /// </summary>
    private Carrier curCarrierInfo = null;
    /// <summary>
    /// Needed amounts from the last calculation, after buffs. They fill the request packet, and all
    /// four are passed together to the purchase dialog.
    /// </summary>
    private long needFood = 0;
    private long needIron = 0;
    private long needOil = 0;
    private long needSilver = 0;
    /// <summary>
    /// Holds the carrier ID only after a calculation has run to its end. CarrierRepair refuses to
    /// send while the list is empty, and Close_End empties it.
    /// </summary>
    List<long> RepairCarrierIDList = new List<long>(); 
    public bool bAllCarrierRepaire = false;
    /// <summary>
    /// Slot i takes the i-th non-zero cost in food, iron, oil, silver order, not a fixed resource.
    /// The slot objects are created in BindUIControls.
    /// </summary>
    CarrierRepairController[] carrierRepiarController = new CarrierRepairController[(int)ERepairResources.MAX];
    /// <summary>
    /// Each calculation sets this to true, then clears it if any needed amount exceeds the user's
    /// current stock.
    /// </summary>
    private bool enoughResources = true;
    /// <summary>
    /// Read by CarrierRepair and OnClick_Lack. While it is true, OnClick_Lack returns at once.
    /// </summary>
    private bool enoughItems = true;
    public CarrierRepairDlg()
    {
    }

    /// <summary>
    /// Adds the recalculation handlers to the user and inventory singletons. OnDisable removes the
    /// same delegates, so the singletons stop calling the dialog while it is disabled.
    /// </summary>
    public void OnEnable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Add(this.OnChangeUserResource);
        NrTSingleton<Inventory>.Instance.onChangeForge.Add(this.OnChangeForge);
    }

    public void OnDisable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Remove(this.OnChangeUserResource);
        NrTSingleton<Inventory>.Instance.onChangeForge.Remove(this.OnChangeForge);
    }

    /// <summary>
    /// The slot objects are created before any control lookup. BindCarrierRepairController runs
    /// last, after BindControl has bound the Components set, and fills in their widgets.
    /// </summary>
    public override void BindUIControls()
    {
        for (int i = 0; i < (int)ERepairResources.MAX; i++)
        {
            carrierRepiarController[i] = new CarrierRepairController();
        }
        base.BindUIControls();

        BindControl<Components>();
        BindCarrierRepairController();
    }

    /// <summary>
    /// Each of the five Lack buttons gets its own handler. Button_Imm is not bound here; the
    /// calculation greys it and turns off its collider.
    /// </summary>
    public override void BindUIEvents()
    {
        base.BindUIEvents();

        // 按钮
        BindEvent<UIButton>(Components.Button_Repair, this.CarrierRepair);
        BindEvent<UIButton>(Components.Button_x, OnClick_Return);
        BindEvent<UIButton>(Components.Button_Lack1, OnClick_Lack1);
        BindEvent<UIButton>(Components.Button_Lack2, OnClick_Lack2);
        BindEvent<UIButton>(Components.Button_Lack3, OnClick_Lack3);
        BindEvent<UIButton>(Components.Button_Lack4, OnClick_Lack4);
        BindEvent<UIButton>(Components.Button_Lack5, OnClick_Lack5);
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmtpySpace);
    }

    /// <summary>
    /// When CheckNeedRepair returns false, base.Open is skipped completely; the check shows its own
    /// alert where one applies. The cost calculation runs after base.Open and can still close the
    /// dialog if durability already meets the chosen target.
    /// </summary>
    public override void Open()
    {
        if (!CheckNeedRepair())
        {
            Close();
            return;
        }

        base.Open();

        CalcNeedResourceCarrierRepair();
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Clears per-carrier state once closing finishes, so the next Open starts with an empty ID
    /// list and the flag reset.
    /// </summary>
    public override void Close_End()
    {
        base.Close_End();
        RepairCarrierIDList.Clear();
        bAllCarrierRepaire = false;
    }

    public override void Refresh()
    {
        base.Refresh();
    }

    /// <summary>
    /// Slot i gets the i-th control of each group. For example, i = 2 takes Label_Need3 (5 + 2 =
    /// 7), Sprite_ResourceIcon3 (12), Sprite_Check3 (17) and Button_Lack3 (22).
    /// </summary>
    void BindCarrierRepairController()
    {
        for (int i = 0; i < (int)ERepairResources.MAX; i++)
        {
            carrierRepiarController[i].LabelNeed = GetControl<UILabel>((Components)((int)Components.Label_Need1 + i));
            UISprite sp = GetControl<UISprite>((Components)((int)Components.Sprite_ResourceIcon1 + i));
            carrierRepiarController[i].SpriteResourceIcon = sp;
            
            carrierRepiarController[i].ButtonLack = GetControl<UIButton>((Components)((int)Components.Button_Lack1 + i));
            carrierRepiarController[i].SpriteCheck = GetControl<UISprite>((Components)((int)Components.Sprite_Check1 + i));
        }
    }

    /// <summary>
    /// With a negative index, all four widgets of every slot are switched, and any unbound widget
    /// is skipped. With an index, only that slot is switched, and only its icon is null-checked, so
    /// the index must lie in 0 to 3.
    /// </summary>
    void ShowCarrierRepairController(bool bShow,int controllerdex=-1)
    {

        if (controllerdex < 0)
        {
            for (int i = 0; i < (int)ERepairResources.MAX; i++)
            {
                if (null != carrierRepiarController[i].LabelNeed)
                    carrierRepiarController[i].LabelNeed.gameObject.SetActive(bShow);

                if (null != carrierRepiarController[i].SpriteResourceIcon)
                    carrierRepiarController[i].SpriteResourceIcon.gameObject.SetActive(bShow);

                if (null != carrierRepiarController[i].ButtonLack)
                    carrierRepiarController[i].ButtonLack.gameObject.SetActive(bShow);

                if (null != carrierRepiarController[i].SpriteCheck)
                    carrierRepiarController[i].SpriteCheck.gameObject.SetActive(bShow);
            }
        }
        else
        {
            if (carrierRepiarController[controllerdex] == null)
                return;
            carrierRepiarController[controllerdex].LabelNeed.gameObject.SetActive(bShow);
            if (carrierRepiarController[controllerdex].SpriteResourceIcon != null)
                carrierRepiarController[controllerdex].SpriteResourceIcon.gameObject.SetActive(bShow);
            carrierRepiarController[controllerdex].ButtonLack.gameObject.SetActive(bShow);
            carrierRepiarController[controllerdex].SpriteCheck.gameObject.SetActive(bShow);
        }
    }
    /// <summary>
    /// 如果需要修理则返回true
    /// </summary>
    /// <returns></returns>
    public bool CheckNeedRepair()
    {
        // Returns false with no popup when the carrier or its static data is missing. It shows the
        // full-endurance alert when IsNeedCarrierRepair reports that no repair is due. Clearing
        // the ID list first means a failed check leaves CarrierRepair nothing to send.
        RepairCarrierIDList.Clear();
        
        curCarrierInfo = NrTSingleton<User>.Instance.GetCarrierInfo(selectCarrierID);
        if (curCarrierInfo == null)
            return false;

        Datas.CarrierInfoData curCarrierData = Datas.CarrierInfo.Find(curCarrierInfo.m_iCarrierKind);
        if (curCarrierData == null)
            return false;

        if (!curCarrierInfo.IsNeedCarrierRepair())
        {            
            PopUpAlarmDlg selectNationUI1 = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (selectNationUI1 != null)
                selectNationUI1.Set(NTextManager.Instance.GetText("ERROR_CARRIER_REPAIR_FULL_ENDURANCE"));

            return false;
        }
        return true;
    }

    /// <summary>
    /// Rebuilds the whole cost display from current data. It runs on Open and again from each
    /// resource or forge change callback. Any early return leaves RepairCarrierIDList empty, which
    /// blocks CarrierRepair.
    /// </summary>
    public void CalcNeedResourceCarrierRepair()
    {
        RepairCarrierIDList.Clear();
        curCarrierInfo = NrTSingleton<User>.Instance.GetCarrierInfo(selectCarrierID);
        if (curCarrierInfo == null)
            return;

        Datas.CarrierInfoData curCarrierData = Datas.CarrierInfo.Find(curCarrierInfo.m_iCarrierKind);
        if (curCarrierData == null)
            return;

        // When the low bit of m_iCarrierStatus is set, this is a full repair. The target becomes
        // m_iCarrierMaxRepairDuability instead of curCarrierMaxDurability, and the extra cost rate
        // applies in the formula below.
        bool bAllRepair = ((curCarrierInfo.m_iCarrierStatus & 1) == 1 ? true : false);
        int iMaxDurability = bAllRepair ? curCarrierInfo.m_iCarrierMaxRepairDuability : curCarrierInfo.curCarrierMaxDurability;

        // The grade is padded to two digits after the fixed prefix, e.g. grade 3 gives
        // Carrier_003.
        SetSprite(Components.Sprite_Carrier, string.Format("Carrier_0{0:D2}", curCarrierInfo.GetNrCarrierData().Grade));
        SetText(Components.Label_CarrierName, string.Format("{0}", NTextManager.Instance.GetText(curCarrierData.Name)));

        // The endurance label stays hidden unless this is a full repair.
        SetActive(Components.Label_CarrierEndurance, false);

        if (bAllRepair)
        {
            SetActive(Components.Label_CarrierEndurance, true);
            // Computed in float so the percentage keeps its fraction, e.g. a repair maximum of 800
            // against a spec of 1000 gives 80.
            float iRepairDurability = curCarrierInfo.m_iCarrierMaxRepairDuability;
            float iSpecDurability = curCarrierData.SpecDurability;
            float fpercent = (iRepairDurability / iSpecDurability) * 100.0f;

            SetText(Components.Label_CarrierEndurance, string.Format(NTextManager.Instance.GetText("UI_REPAIR_CARRIER_DURABILITY"), fpercent));
        }

        // Second full-durability check, this time against the target chosen above. Returning here
        // means the cost formula only ever sees durability below the target.
        if (curCarrierInfo.m_iCarrierDuability.Value >= iMaxDurability)
        {
            PopUpAlarmDlg selectNationUI1 = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg",
                                                                                             "UI Root", true);

            if (selectNationUI1 != null)
                selectNationUI1.Set(NTextManager.Instance.GetText("ERROR_CARRIER_REPAIR_FULL_ENDURANCE"));

            Close();
            return;
        }

        // Hides every slot first. The blocks below then reveal one slot per non-zero cost, packed
        // from index 0 upward.
        ShowCarrierRepairController(false);

        string strCarrierSprite = string.Empty;
        // Base costs come from the make data of the carrier's group. Without that data nothing is
        // shown and the ID list stays empty.
        Datas.CarrierMakeData curMakeData = Datas.CarrierMake.FindGroup(curCarrierData.Group);
        if (curMakeData == null)
            return;

        // RepairingFeesRate is scaled by 10000, e.g. 2500 gives 0.25. Zero or below leaves the
        // rate at 0, which makes every cost 0 so no slot is shown.
        double fAbrasionCostRate = 0;
        if (curCarrierData.RepairingFeesRate > 0)
            fAbrasionCostRate = curCarrierData.RepairingFeesRate / 10000.0;

        // The cost fraction is fee rate × missing durability fraction × extra rate, where the
        // extra rate applies only to a full repair. Example: a rate of 5000 gives 0.5, and
        // durability 300 of 1000 leaves 0.7 missing. fRatio is then 0.35, and a BuildFood of 2000
        // becomes 700 before buffs.
        double fRatio = (fAbrasionCostRate * (1.0 - (curCarrierInfo.m_iCarrierDuability.Value / (double)iMaxDurability)) * (bAllRepair ? curCarrierData.ExtraRepairCostRate : 1.0));
        // The constructor takes food, oil, iron, silver, which differs from the food, iron, oil,
        // silver order used for the slots below.
        BuffAssistant.RequireToProduce curBuildCost = new BuffAssistant.RequireToProduce(
            curMakeData.BuildFood * fRatio, curMakeData.BuildOil * fRatio,
            curMakeData.BuildIron * fRatio, curMakeData.BuildSilver * fRatio, 0);

        // Buffs adjust the cost in place through the ref argument. The adjusted values, not the
        // raw ones, become the needed amounts.
        NrTSingleton<BuffAssistant>.Instance.CalcToRepairCarrier(ref curBuildCost);

        needFood = curBuildCost.Food;
        needIron = curBuildCost.Iron;
        needOil = curBuildCost.Oil;
        needSilver = curBuildCost.Silver;

        // index advances only for resources that are needed, so at most four slots, 0 to 3, are
        // used.
        enoughResources = true;
        int index = 0;
        
        // Each block fills the next free slot: the amount text and the resource type used by the
        // purchase button. If the amount exceeds stock, the shortage button shows and
        // enoughResources is cleared; otherwise the check mark shows.
        if (needFood > 0)
        {
            ShowCarrierRepairController(true, index);
            if (needFood < 1)
                needFood = 1;
            carrierRepiarController[index].LabelNeed.text = PublicUIMethod.GetUnitizedString(needFood);
            carrierRepiarController[index].resourceType = ResourceDefine.eFOOD;
            long curFood = User.Instance.Food;
            
            if (needFood > curFood)
            {
                carrierRepiarController[index].ButtonLack.gameObject.SetActive(true);
                carrierRepiarController[index].SpriteCheck.gameObject.SetActive(false);
                enoughResources = false;
            }
            else
            {
                carrierRepiarController[index].ButtonLack.gameObject.SetActive(false);
                carrierRepiarController[index].SpriteCheck.gameObject.SetActive(true);
            }
            index++;
        }

        // Same pattern for iron. If food was not needed, iron lands in slot 0.
        if (needIron > 0)
        {
            if (needIron < 1)
                needIron = 1;
            ShowCarrierRepairController(true, index);
            carrierRepiarController[index].LabelNeed.text = PublicUIMethod.GetUnitizedString(needIron);
            carrierRepiarController[index].resourceType = ResourceDefine.eIRON;
            long curIron = User.Instance.Iron;
            
            if (needIron > curIron)
            {
                carrierRepiarController[index].ButtonLack.gameObject.SetActive(true);
                carrierRepiarController[index].SpriteCheck.gameObject.SetActive(false);
                enoughResources = false;
            }
            else
            {
                carrierRepiarController[index].ButtonLack.gameObject.SetActive(false);
                carrierRepiarController[index].SpriteCheck.gameObject.SetActive(true);
            }
            index++;
        }

        // Oil takes the slot after whichever of food and iron were needed.
        if (needOil > 0)
        {
            if (needOil < 1)
                needOil = 1;
            ShowCarrierRepairController(true, index);
            carrierRepiarController[index].LabelNeed.text = PublicUIMethod.GetUnitizedString(needOil);
            carrierRepiarController[index].resourceType = ResourceDefine.eOIL;
            long curOil = User.Instance.Oil;
            
            if (needOil > curOil)
            {
                carrierRepiarController[index].ButtonLack.gameObject.SetActive(true);
                carrierRepiarController[index].SpriteCheck.gameObject.SetActive(false);
                enoughResources = false;
            }
            else
            {
                carrierRepiarController[index].ButtonLack.gameObject.SetActive(false);
                carrierRepiarController[index].SpriteCheck.gameObject.SetActive(true);
            }
            index++;
        }
        
        // Silver takes the last used slot, at most index 3.
        if (needSilver > 0)
        {
            if (needSilver < 1)
                needSilver = 1;
            ShowCarrierRepairController(true, index);
            carrierRepiarController[index].LabelNeed.text = PublicUIMethod.GetUnitizedString(needSilver);
            carrierRepiarController[index].resourceType = ResourceDefine.eSILVER;
            
            long curSilver = User.Instance.Silver;
            
            if (needSilver > curSilver)
            {
                carrierRepiarController[index].ButtonLack.gameObject.SetActive(true);
                carrierRepiarController[index].SpriteCheck.gameObject.SetActive(false);
                enoughResources = false;
            }
            else
            {
                carrierRepiarController[index].ButtonLack.gameObject.SetActive(false);
                carrierRepiarController[index].SpriteCheck.gameObject.SetActive(true);
            }
            index++;
        }

        long curGold = User.Instance.CalcNeedGoldFromMyAssets(needFood, needIron, needOil, needSilver, 0);

        // Whenever the calculation reaches this point, the instant-repair button is greyed with
        // its collider off and the gold label reads 0, whatever the costs.
        this.GetGameObject(Components.Button_Imm).gameObject.GetComponent<UISprite>().gray = true;
        this.GetGameObject(Components.Button_Imm).GetComponent<BoxCollider>().enabled = false;
        SetText(Components.Label_GoldNumber, "0");
        // The ID is added only here, so its presence marks a completed calculation. The Clear at
        // the top keeps the list to one entry.
        RepairCarrierIDList.Add(curCarrierInfo.m_iCarrierID);
    }

    void OnClick_Imm()
    {
    }

    /// <summary>
    /// 修理
    /// </summary>
    public void CarrierRepair(GameObject sender)
    {
        // Bound to Button_Repair. The guards run in order: no carrier, resources short, items
        // short, then no completed calculation. Every refusal resets the current tutorial guide,
        // and the two shortage paths also show an alert and play the click sound.
        if (curCarrierInfo == null)
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            return;
        }

        if (!enoughResources)
        {
            PopUpAlarmDlg selectNationUI1 = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            selectNationUI1.Set(NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"));

            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            return;
        }

        if (!enoughItems)
        {
            PopUpAlarmDlg selectNationUI1 = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            selectNationUI1.Set(NTextManager.Instance.GetText("ERROR_WORKSHOP_NOT_ENOUGH_MATERIAL"));

            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            return;
        }

        if (RepairCarrierIDList.Count <= 0)
        {
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            return;
        }

        // When it runs, the packet builder derives the full-repair flag and target durability
        // again from curCarrierInfo. It puts that target in both durability fields, along with the
        // four amounts from the last calculation.
        System.Func<object> makePacket = () =>
        {
            bool bAllRepair = ((curCarrierInfo.m_iCarrierStatus & 1) == 1 ? true : false);
            int iMaxDurability = bAllRepair ? curCarrierInfo.m_iCarrierMaxRepairDuability : curCarrierInfo.curCarrierMaxDurability;

            FlatBuffers.FlatBufferBuilder Builder = FlatBuffers.NFlatBufferBuilder.FBB;
            return PROTOCOL.FLATBUFFERS.GS_CARRIER_REPAIR_REQ.CreateGS_CARRIER_REPAIR_REQ(Builder, curCarrierInfo.m_iCarrierID, iMaxDurability, iMaxDurability, needFood, needIron, needOil, needSilver);
        };

        // Sends the request with the matching ACK id. The dialog reports the click to the tutorial
        // and closes straight after this call.
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_CARRIER_REPAIR_REQ>
            (PROTOCOL.GAME.ID.ePACKET_ID.GS_CARRIER_REPAIR_REQ
            , PROTOCOL.GAME.ID.ePACKET_ID.GS_CARRIER_REPAIR_ACK
            , makePacket
            , false);

        // Reports the click to the tutorial using this dialog's object name and the pressed
        // button's name.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, sender.name);

        Close();
    }

    void OnClick_Return()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Close();
    }

    /// <summary>
    /// Reads slot 0, which holds whichever resource was filled first, not necessarily food. If that
    /// slot has no type, it falls back to OnClick_Lack.
    /// </summary>
    void OnClick_Lack1()
    {
        if(carrierRepiarController[(int)ERepairResources.food].resourceType != ResourceDefine.NONE)
            PurchaseResourceDlg.OpenPurchaseResourceDlg(carrierRepiarController[(int)ERepairResources.food].resourceType, needFood, needIron, needOil, needSilver);
        else
            OnClick_Lack();
    }

    /// <summary>
    /// Slot 1 holds the second needed resource in fill order.
    /// </summary>
    void OnClick_Lack2()
    {
        if (carrierRepiarController[(int)ERepairResources.iron].resourceType != ResourceDefine.NONE)
            PurchaseResourceDlg.OpenPurchaseResourceDlg(carrierRepiarController[(int)ERepairResources.iron].resourceType, needFood, needIron, needOil, needSilver);
        else
            OnClick_Lack();
    }

    /// <summary>
    /// Slot 2 holds the third needed resource in fill order.
    /// </summary>
    void OnClick_Lack3()
    {
        if (carrierRepiarController[(int)ERepairResources.oil].resourceType != ResourceDefine.NONE)
            PurchaseResourceDlg.OpenPurchaseResourceDlg(carrierRepiarController[(int)ERepairResources.oil].resourceType, needFood, needIron, needOil, needSilver);
        else
            OnClick_Lack();
    }

    /// <summary>
    /// Slot 3 holds the fourth needed resource, which can only be silver when all four are needed.
    /// </summary>
    void OnClick_Lack4()
    {
        if (carrierRepiarController[(int)ERepairResources.silver].resourceType != ResourceDefine.NONE)
            PurchaseResourceDlg.OpenPurchaseResourceDlg(carrierRepiarController[(int)ERepairResources.silver].resourceType, needFood, needIron, needOil, needSilver);
        else
            OnClick_Lack();
    }

    /// <summary>
    /// The fifth button has no slot, so it goes straight to OnClick_Lack.
    /// </summary>
    void OnClick_Lack5()
    {
        OnClick_Lack();
    }

    // 고함포 - 요새에서 제작하므로 요새로 이동하도록 처리
    void OnClick_Lack()
    {
        // Does nothing while enoughItems is true, and nothing when no building of kind 24 exists.
        // Otherwise the branch depends on that building's state. If it is locked, a message box
        // opens. If a WALL_DEFENCE reward is pending, this dialog closes without its tween. If an
        // upgrade is running, the building detail shows. In all other cases the forge dialog opens
        // on the cannon type.
        if (enoughItems)
            return;

        TerritoryBuildingController TBFortressController = TerritoryController.Instance.GetBuildingController_ByKind(24);

        if (null != TBFortressController)
        {
            if (TBFortressController.IsBuildingLock())
            {
                MessageBoxDlg selectMessageBoxDlgUI = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg");
                if (selectMessageBoxDlgUI != null)
                {
                    selectMessageBoxDlgUI.Set(NTextManager.Instance.GetText("UI_COMMON_FAIL"), NTextManager.Instance.GetText("ERROR_CANT_USE_IT_YET"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null);
                    selectMessageBoxDlgUI.Open();
                }
                return;
            }
            else if (NrTSingleton<Territory>.Instance.ContainsWorkRewardStandby(GameDefine.eCOMMAND_TYPE.WALL_DEFENCE))
            {
                // Every camera move targets the building's position offset by -2.5 on x and z.
                GameCameraController.Instance.SetTargetPos(TBFortressController.transform.position + new Vector3(-2.5f, 0f, -2.5f), true, true);
                UIFormManager.Instance.GetUIForm<CarrierRepairDlg>().IsPlayTweenOpenClose = ePlayTween.SkipTween;
                UIFormManager.Instance.CloseUIForm<CarrierRepairDlg>();
                return;
            }
            else if (TBFortressController.BuildingData.workInfo != null && TBFortressController.BuildingData.workInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.UPGRADE && TBFortressController.BuildingData.GetStatus() == TerritoryBuilding.Status.UPGRADING)
            {
                GameCameraController.Instance.SetTargetPos(TBFortressController.transform.position + new Vector3(-2.5f, 0f, -2.5f), true, true);
                TBFortressController.ShowDetailDlg(false);
                return;
            }
            else
            {
                TerritoryBuildingController.CurBuildingController = TerritoryController.Instance.GetBuildingController_ByKind(24);
                GameCameraController.Instance.SetTargetPos(TBFortressController.transform.position + new Vector3(-2.5f, 0f, -2.5f), true, true);
                MainForge2Dlg mainForge2 = UIFormManager.Instance.OpenUIForm<MainForge2Dlg>("MainForge2Dlg", "UI Root", true);
                mainForge2.IsPlayTweenOpenClose = ePlayTween.SkipTween;
                mainForge2.Setting_ForItem(MainForge2Dlg.ForgeType.Cannon);
                // An open upgrade dialog is closed with its tween skipped, after the forge dialog
                // has opened.
                if (null != UIFormManager.Instance.FindUIForm<MainUpgradeDlg>("MainUpgradeDlg"))
                {
                    UIFormManager.Instance.GetUIForm<MainUpgradeDlg>("MainUpgradeDlg").IsPlayTweenOpenClose = ePlayTween.SkipTween;
                    UIFormManager.Instance.CloseUIForm<MainUpgradeDlg>("MainUpgradeDlg");
                }
                return;
            }
        }
        
    }


    /// <summary>
    /// Clicking the background collider closes the dialog the same way as the x button, but plays
    /// no click sound.
    /// </summary>
    void OnClick_EmtpySpace()
    {
        Close();
    }

    #region call_back

    /// <summary>
    /// Both callbacks ignore their arguments and rerun the full calculation, so the amounts and
    /// shortage markers follow the user's current stock.
    /// </summary>
    private void OnChangeUserResource(GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        this.CalcNeedResourceCarrierRepair();
    }

    private void OnChangeForge(int kind, int count)
    {
        this.CalcNeedResourceCarrierRepair();
    }


    #endregion
}
