/*
 * Draws one hangar grid row for a squadron slot in one of three states: locked, empty or holding a
 * squadron. SetGridData takes the slot info from element 1 of the data array and calls UpdateItem,
 * which hides all three state roots and then shows the one that matches SlotType. A filled slot
 * shows its icon, name, grade and level, its progress toward upgrade materials, and whether it is
 * in use or under repair. When a repair is running and the squadron is not on a carrier, the
 * completion time is read from the territory work list into _completeTime. Update then refreshes
 * the remaining time and redraws the row when it runs out. Clicking a filled slot opens the hangar
 * detail popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Datas;
using ValtaNix;
using DEFINE;
using PROTOCOL;
using PROTOCOL.COMMON;

 
public class GridItem_HangarSquadronList : InfinityGridItem
{
    /// <summary>
    /// Repair completion time in the units PublicMethod.leftUTCDueDay takes. Zero means no
    /// countdown, so Update returns at once.
    /// </summary>
    private long _completeTime = 0;
    private GridItem_HangarSquadronInfo info;
    public GridItem_HangarSquadronList() : base()
    {

    }
    public GridItem_HangarSquadronInfo GetInfo
    {
        get { return info; }
    }
    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        BindEvent<UIButton>(Components.Btn_Having_Idle, new UIEventListener.VoidDelegate(OnClick_Select));
        BindEvent<UIButton>(Components.Btn_Empty_Idle, new UIEventListener.VoidDelegate(OnClick_Empty));
        BindEvent<UIButton>(Components.Btn_Lock_Idle, new UIEventListener.VoidDelegate(OnClick_Lock));
    }

    /// <summary>
    /// If element 1 is not slot info, info becomes null and UpdateItem is skipped, because
    /// UpdateItem reads GetInfo without a null check.
    /// </summary>
    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);
        info = obj[1] as GridItem_HangarSquadronInfo;

        if (info == null)
            return;

        UpdateItem();
    }

   /// <summary>
   /// All three state roots are hidden first so that only the branch chosen below is visible. A
   /// SlotType outside the three cases leaves the row blank.
   /// </summary>
   public void UpdateItem()
    {
        SetActive(Components.Having_Aircraft, false);
        SetActive(Components.Empty_Aircraft, false);
        SetActive(Components.Lock_Aircraft, false);

        switch (GetInfo.SlotType)
        {
            case GridItem_HangarSquadronInfo.GridItem_SlotType.eType_SlotLock:
                SetGridItemLock();
                break;
            case GridItem_HangarSquadronInfo.GridItem_SlotType.eType_SlotEmpty:
                SetGridItemEmpty();
                break;
            case GridItem_HangarSquadronInfo.GridItem_SlotType.eType_SlotHave:
                SetGridItemHaveSquadron();
                break;
        }
    }

    private void SetGridItemLock()
    {
        // An UnlockLevel of 0 keeps the lock root hidden, so such a locked slot shows none of the
        // three roots.
        if (GetInfo.UnlockLevel == 0f)
        {
            SetActive(Components.Lock_Aircraft, false);
            return;
        }

        SetActive(Components.Lock_Aircraft, true);
        string UnlockLevel = string.Format(NTextManager.Instance.GetText("UI_HANGAR_SLOT_OPEN_CONDITION_DESC"), GetInfo.UnlockLevel);
        SetText(Components.Label_UnLockLv, UnlockLevel);
    }

    private void SetGridItemEmpty()
    {
        SetActive(Components.Empty_Aircraft, true);
    }

    private void SetGridItemHaveSquadron()
    {
        // With no squadron data the row stays blank, because UpdateItem has already hidden every
        // root.
        AircraftInfoData hasSquardData = GetInfo.SquadronData;

        if (hasSquardData == null)
        {
            return;
        }

        SetActive(Components.Having_Aircraft, true);

        ///대표 항공기 
        string airCraftTypeKey = "Aircraft_" + hasSquardData.Kind.ToString("d3");
        // The sprite name is "Aircraft_" followed by Kind padded to three digits, so Kind 7 gives
        // "Aircraft_007".
        SetSprite(Components.Sprite_Ship, string.Format(airCraftTypeKey));
        SetText(Components.Label_ShipName, NTextManager.Instance.GetText(hasSquardData.Name));
        SetText(Components.Label_Air_Grade, PublicUIMethod.GetSquadronGradeStringKey(hasSquardData.Grade));
        SetTextColor(Components.Label_Air_Grade, PublicUIMethod.GetColor(hasSquardData.GradeColor));

        // The crowd-control entry is found by the squadron's crowd index. A kind of 0 or below
        // leaves Sprite_Air_Kind unchanged.
        int crowdKind = Datas.CrowdControlInfo.Find(GetInfo.HasSquadronInfo.m_CrowdIndex).Kind;
        if (crowdKind > 0)
        {
            SetSprite(Components.Sprite_Air_Kind, Datas.CrowdControlUiInfo.Find(crowdKind).Icon);
        }

        /// 기체 강화재료
        int finalItemCount = hasSquardData.UpgradeItemCount;
        int nHaveCount = NrTSingleton<Inventory>.Instance.GetItemKindNum(hasSquardData.UpgradeItemKind);
        int nKind = GetInfo.HasSquadronInfo.m_iAircraftKind;
        short nLev = (short)(GetInfo.HasSquadronInfo.m_sSquadronLevel + 1);
        // Looks up the data for the next level (current level + 1). When that row exists, its
        // material kind and required count replace the current-level values, so the gauge tracks
        // progress toward the next upgrade.
        AircraftInfoData data = Datas.AircraftInfo.Find(nKind, nLev);
        if (data != null)
        {
            nHaveCount = NrTSingleton<Inventory>.Instance.GetItemKindNum(data.UpgradeItemKind);
            finalItemCount = data.UpgradeItemCount;
        }


        float gaugeValue = 0.0f;
        string upgradeString = string.Empty;
        string gaugeString = string.Empty;
        Color levelStringColor = new Color(1.0f, 1.0f, 1.0f);

        // At max level the gauge is full, the count text reads "MAX" and the level label turns
        // gold. Otherwise the label stays white.
        if (GetInfo.m_bMaxLevel)
        {
            gaugeValue = 1.0f;
            gaugeString = "MAX";
            upgradeString = string.Format(NTextManager.Instance.GetText("UI_AIRCRAFT_INFO_LEVEL"), GetInfo.HasSquadronInfo.m_sSquadronLevel);
            levelStringColor = new Color(1.0f, 0.84f, 0.0f);
        }
        else
        {
            upgradeString = string.Format(NTextManager.Instance.GetText("UI_AIRCRAFT_INFO_LEVEL"), GetInfo.HasSquadronInfo.m_sSquadronLevel);
            // Shows held / needed, for example "3 / 5" with a gauge of 0.6. Holding 8 of 5 gives
            // 1.6, which is clamped to 1.0.
            gaugeString = string.Format("{0} / {1}", nHaveCount, finalItemCount);
            if (nHaveCount <= 0)
            {
                gaugeValue = 0.0f;
            }
            else
            {
                // The float cast avoids integer division. If finalItemCount is 0 and some are
                // held, the result is positive infinity, which the clamp turns into 1.0.
                gaugeValue = nHaveCount / (float)finalItemCount;

                if(gaugeValue > 1.0f)
                {
                    gaugeValue = 1.0f;
                }
            }
        }

        SetText(Components.Label_Air_Level, upgradeString);
        SetTextColor(Components.Label_Air_Level, levelStringColor);
        GetControl<UIProgressBar>(Components.UpgradeItem_Gauge).value = gaugeValue;
        SetText(Components.Label_UpgradeItem_Number, gaugeString);

        SetActive(Components.Sprite_Durability_Gauge_Thumb, false);
        SetActive(Components.Upgrade, false);

        int nMaxLev = Datas.AircraftInfo.GetAircraftMaxLevel(nKind);
        // The upgrade badge appears only when the squadron is below the table's max level and
        // enough materials are held.
        if (nMaxLev != GetInfo.HasSquadronInfo.m_sSquadronLevel && nHaveCount >= finalItemCount)
        {
            SetActive(Components.Upgrade, true);
        }
            
        SetActive(Components.Contents_InUse, false);
        SetActive(Components.Contents_Repair, false);

        // Repair takes precedence over in-use, but only when the squadron is not on a carrier.
        // Otherwise the in-use root shows when the squadron is in a ship group or on a carrier,
        // and the in-fight text wins over the on-carrier text.
        if (GetInfo.HasSquadronInfo.IsSquadronRepairing() && GetInfo.HasSquadronInfo.m_lCarrierID == 0)
        {
            SetActive(Components.Contents_Repair, true);
            long unitID = GetInfo.HasSquadronInfo.m_lSquadronID;
            GameDefine.eCOMMAND_TYPE commandType = GameDefine.eCOMMAND_TYPE.UNIT_REPAIR;
            // Finding no matching work entry leaves _completeTime at 0, so Update shows no
            // countdown.
            GetRepairCompleteTime(unitID, commandType, out _completeTime);
        }
        else if (GetInfo.HasSquadronInfo.m_lShipGroupID > 0 || GetInfo.HasSquadronInfo.m_lCarrierID > 0)
        {
            string strTempText = string.Empty;
            SetActive(Components.Contents_InUse, true);

            if (GetInfo.HasSquadronInfo.m_lShipGroupID > 0)
            {
                strTempText = NTextManager.Instance.GetText("UI_AIRCRAFT_SQUADRON_BUTTON_STATUS_INFIGHT");
            }
            else if(GetInfo.HasSquadronInfo.m_lCarrierID > 0)
            {
                strTempText = NTextManager.Instance.GetText("UI_AIRCRAFT_SQUADRON_BUTTON_STATUS_ONCARRIER");
            }

            SetText(Components.Label_InUse, string.Format("{0}", strTempText));
        }
    }

   /// <summary>
   /// Only filled slots react to a click. The click opens the Popup_Hangar form in squadron-detail
   /// mode with this slot's squadron info and data.
   /// </summary>
   public void OnClick_Select(UnityEngine.GameObject sender)
    {   
        if (GetInfo == null)
            return;

        if (GetInfo.SlotType != GridItem_HangarSquadronInfo.GridItem_SlotType.eType_SlotHave)
            return;

        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Popup_Hangar container = UIFormManager.Instance.OpenUIForm<Popup_Hangar>("Popup_Hangar_2", "UI Root", true);
        if (container != null)
        {
            container.InitPopUp(Popup_Hangar.eCurrentType.eTypeHangarSquadronDetail, GetInfo.HasSquadronInfo, GetInfo.SquadronData);
        }
    }
    public void OnClick_Empty(UnityEngine.GameObject sender)
    {

    }
    public void OnClick_Lock(UnityEngine.GameObject sender)
    {

    }
    /// <summary>
    /// _completeTime Update
    /// </summary>
    public void Update()
    {
        // Each call shows the remaining repair time. Once it reaches zero, the countdown is
        // cleared and UpdateItem redraws the row. The redraw can start a new countdown if the work
        // list still holds the repair.
        if (_completeTime == 0)
            return;
        long leftTime = PublicMethod.leftUTCDueDay(_completeTime);

        if (leftTime > 0)
        {
            SetText(Components.Label_Repair_Time, PublicMethod.leftGameTimeToUTCString(_completeTime));
        }
        else
        {
            _completeTime = 0;
            UpdateItem();
        }
    }

    /// <summary>
    /// Fills a new dictionary with the territory's work entries of the given command type. It
    /// returns the COMPLETETIME of the first entry whose TARGET_IDX equals unitID, or 0 when the
    /// list is empty or has no match.
    /// </summary>
    void GetRepairCompleteTime(long unitID, GameDefine.eCOMMAND_TYPE commandType, out long CompleteTime)
    {
        Dictionary<long, WORK_INFO> workList = new Dictionary<long, WORK_INFO>();
        NrTSingleton<Territory>.Instance.GetWorkDic(workList, commandType);
        CompleteTime = 0;
        if (0 >= workList.Count)
        {
            return;
        }
        IEnumerator<System.Collections.Generic.KeyValuePair<long, WORK_INFO>> enumerator = workList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current.Value.TARGET_IDX == unitID)
            {
                CompleteTime = enumerator.Current.Value.COMPLETETIME;
                break;
            }
        }
    }

    /// <summary>
    /// Keys for the controls bound by BindControl in BindControls. SetActive, SetText, SetSprite
    /// and GetControl use them to look up each control.
    /// </summary>
    public enum Components
    {
        Label_Own,
        Having_Aircraft,
        Sprite_Ship,
        Label_ShipName,
        Info_Air,
        Label_Air_Level,
        Label_Air_Grade,
        Sprite_Air_Kind,
        Stats,
        Label_UpgradeItem_Number,
        UpgradeItem_Gauge,
        Sprite_Durability_Gauge_Thumb,
        Upgrade,
        Contents_InUse,
        Label_InUse,
        Contents_Repair,
        Label_Repair_Time,
        Btn_Having_Idle,
        Empty_Aircraft,
        Btn_Empty_Idle,
        Lock_Aircraft,
        Btn_Lock_Idle,
        Label_UnLockLv, 
    }
}
