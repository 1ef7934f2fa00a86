/*
 * Lets the player review the aircraft counts of the current squadron through rows in an
 * InfinityGrid, and then save or reset them. Open, or InitInfoByCity for a squadron looked up by
 * ID, stores the squadron in curSquadronInfo, rebuilds the grid in SetInfo and calls StartInfo on
 * every active row through InitFreightInfoGridItem. Each row holds an original and a current count
 * per aircraft kind. Their totals drive the boarding label in UIUpdate, the remaining slots in
 * CalcSquadronFreightInfo and the checks in FreightProcess. The squadron's HP rate must reach
 * m_iMaxHPRate before rows are filled or a save goes through, and grid rows are removed whenever
 * the dialog closes.
 */
using Datas;
using ValtaNix;
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SquadronOrganizationDlg : UIForm
{
    public enum Components
    {
        Label_fleet,
        Button_Return,
        Label_Notice,
        Grid_Aircraft,
        Slider_Powder,
        Label_PowderNum,
        Label_Powder,
        Button_Save,
        Button_Reset,
        Label_Total,
        Label_Boarding,
        Label_Title,
    }

    private InfinityGrid _GridAircraft = null;
    /// <summary>
    /// Slots left out of four; set only by CalcSquadronFreightInfo and read through
    /// GetRemainFreightNum.
    /// </summary>
    private int remainFreight = 0;
    private Squadron curSquadronInfo = null;
    private UILabel _LabelBoading;
    /// <summary>
    /// Set to false once the current counts fill all four slots; InitFreightInfoGridItem sets it
    /// back to true, and SetLoadable and IsLodable expose it.
    /// </summary>
    private bool loadable = true;
    /// <summary>
    /// 10000 only holds until Init replaces it with ConstInfo.SquadronHpMaxRate.
    /// </summary>
    private int m_iMaxHPRate = 10000;
    /// <summary>
    /// A save is refused when more than this many kinds have a count above zero; exactly five still
    /// passes.
    /// </summary>
    private int m_iMaxFreightAircraftKind = 5;

    public void SetLoadable(bool bValue)
    {
        loadable = bValue;
    }
    public bool IsLodable()
    {
        return loadable;
    }

    public int GetRemainFreightNum()
    {
        return remainFreight;
    }

    public override void Init()
    {
        base.Init();

        _GridAircraft = this.GetControl<InfinityGrid>(Components.Grid_Aircraft);

        GameObject itemPrefab = _GridAircraft._serializeInfo.item;
        _LabelBoading = this.GetControl<UILabel>(Components.Label_Boarding);

        // The component is added to the prefab before grid Init so every cloned row carries it,
        // once only, as SetInfo runs Init again. The prefab itself is kept inactive.
        if (itemPrefab.GetComponent<GridItem_CarrierSquadronOrganiztion>() == null)
        {
            itemPrefab.AddComponent<GridItem_CarrierSquadronOrganiztion>();
        }
        itemPrefab.SetActive(false);

        List<object> dataList = new List<object>();
        // The grid starts with an empty data list; rows only come from later InsertRange calls.
        _GridAircraft.Init(dataList, itemPrefab);

        m_iMaxHPRate = ConstInfo.SquadronHpMaxRate;
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
        this.BindEvent<UIButton>(Components.Button_Save, FreightProcess);
        this.BindEvent<UIButton>(Components.Button_Reset, InitFreightInfoGridItem);
    }

    public override void Open()
    {
        base.Open();

        // In a field stage, base Open has run but nothing is filled and curSquadronInfo keeps its
        // previous value; every later guard returns the same way.
        if (GameMain.IsFieldStage)
        {
            return;
        }

        if (NrTSingleton<User>.Instance == null)
        {
            return;
        }

        if (TerritorySquadronController.CurTerritorySquadronController == null)
        {
            return;
        }

        TerritorySquadron territorySquadron = TerritorySquadronController.CurTerritorySquadronController.ObjectData;

        if (territorySquadron == null)
        {
            return;
        }

        if (territorySquadron.m_SquadronData == null)
        {
            return;
        }

        Squadron squadronInfo = NrTSingleton<User>.Instance.GetSquadron(territorySquadron.m_SquadronData.m_lSquadronID);

        if (squadronInfo == null)
        {
            return;
        }

        curSquadronInfo = squadronInfo;

        // The notice label shows the squadron's m_iAircraftKind through the UI_SQUADRON_NAME
        // format text.
        SetText(Components.Label_Notice, string.Format(NTextManager.Instance.GetText("UI_SQUADRON_NAME"), curSquadronInfo.m_iAircraftKind));

        // SetInfo may close the dialog when HP is short, but InitFreightInfoGridItem still runs
        // after it returns.
        SetInfo();
        InitFreightInfoGridItem();
    }

    /// <summary>
    /// Unlike Open, this skips the field-stage and territory lookups and calls only the base Open;
    /// an unknown ID leaves the dialog unopened.
    /// </summary>
    public void InitInfoByCity(long squadronID)
    {
        Squadron squadronInfo = NrTSingleton<User>.Instance.GetSquadron(squadronID);

        if (squadronInfo == null)
        {
            return;
        }

        base.Open();
        curSquadronInfo = squadronInfo;
        SetInfo();
        InitFreightInfoGridItem();
    }

    public void InitGridItem()
    {
        // Removing from 0 through the total data count empties the grid; Close_End and
        // CloseProcess do the same.
        _GridAircraft.RemoveRange(0, _GridAircraft._dataManager._TotalDataCount);
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();

        Visible = false;
        _GridAircraft.RemoveRange(0, _GridAircraft._dataManager._TotalDataCount);
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
        _GridAircraft.RemoveRange(0, _GridAircraft._dataManager._TotalDataCount);
    }

    public void OnClick_Return()
    {
        PublicSoundMethod.PlayClickCommon();
        Close();
    }

    /// <summary>
    /// Returns the first rolling object whose row component exists and is active in the hierarchy,
    /// or null when no such row is shown.
    /// </summary>
    public GameObject GetFirstItem()
    {
        using (List<RollingObject>.Enumerator iter = _GridAircraft._rollingObjManager.RollingObjList.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                if (iter.Current == null || iter.Current._obj == null)
                {
                    continue;
                }

                GridItem_CarrierSquadronOrganiztion item = iter.Current._obj.GetComponent<GridItem_CarrierSquadronOrganiztion>();
                if (item != null && item.gameObject.activeInHierarchy == true)
                {
                    return item.gameObject;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Same search as GetFirstItem, but returns that row's slider instead of the row.
    /// </summary>
    public GameObject GetFirstItemSlider()
    {
        using (List<RollingObject>.Enumerator iter = _GridAircraft._rollingObjManager.RollingObjList.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                if (iter.Current == null || iter.Current._obj == null)
                {
                    continue;
                }

                GridItem_CarrierSquadronOrganiztion item = iter.Current._obj.GetComponent<GridItem_CarrierSquadronOrganiztion>();
                if (item != null && item.gameObject.activeInHierarchy == true)
                {
                    return item.GetSlider();
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Asks only the first active row; returns false when no row is active.
    /// </summary>
    public bool AlreadyMax()
    {
        using (List<RollingObject>.Enumerator iter = _GridAircraft._rollingObjManager.RollingObjList.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                if (iter.Current == null || iter.Current._obj == null)
                {
                    continue;
                }

                GridItem_CarrierSquadronOrganiztion item = iter.Current._obj.GetComponent<GridItem_CarrierSquadronOrganiztion>();
                if (item != null && item.gameObject.activeInHierarchy == true)
                {
                    return item.AlreadyMax();
                }
            }
        }

        return false;
    }

    /// <summary>
    /// UI초기화를 수행 - 슬라이드바등
    /// </summary>
    public void InitFreightInfoGridItem()
    {
        // Also bound to the Reset button, so the click sound plays on reset and whenever Open or
        // InitInfoByCity call this.
        PublicSoundMethod.PlayClickCommon();

        loadable = true;

        // GetComponentsInChildren without an argument skips inactive objects, so only rows active
        // in the hierarchy get StartInfo.
        GridItem_CarrierSquadronOrganiztion[] childarr = _GridAircraft.gameObject.GetComponentsInChildren<GridItem_CarrierSquadronOrganiztion>();

        for (int i = 0; i < childarr.Length; i++)
        {
            if (childarr[i] == null)
            {
                continue;
            }

            childarr[i].StartInfo();
        }
    }

    /// <summary>
    /// Counts rows with a valid squadron ID, a positive kind and a current count above zero; rows
    /// with counts 2, 0 and 1 give 2.
    /// </summary>
    private int GetOrderFreightCount()
    {
        int nOrderFreightCount = 0;

        for (int i = 0; i < _GridAircraft._dataManager._TotalDataList.Count; ++i)
        {
            GridItem_CarrierSquadronOrganiztionInfo itemInfo = _GridAircraft._dataManager._TotalDataList[i] as GridItem_CarrierSquadronOrganiztionInfo;

            if (itemInfo == null)
            {
                continue;
            }

            if (itemInfo.m_SquadronInfo == null)
            {
                continue;
            }

            if (itemInfo.m_SquadronInfo.m_lSquadronID <= 0)
            {
                continue;
            }

            int nAircraftKind = itemInfo.m_iAircraftKind;
            if (nAircraftKind <= 0)
            {
                continue;
            }

            int nFreightAircraftCount = itemInfo.m_iCurFreightAircraftCount;
            if (nFreightAircraftCount <= 0)
            {
                continue;
            }

            ++nOrderFreightCount;
        }

        return nOrderFreightCount;
    }

    public void FreightProcess(GameObject sender)
    {
        // The sound and the tutorial step fire before any check, so they happen even when the save
        // is refused.
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_Complete_ArmyHire", AudioManager.ePlayType.FORCE);

        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.name, sender.name);

        if (curSquadronInfo == null)
        {
            return;
        }

        // A squadron below the maximum HP rate makes the save return without any popup.
        if (curSquadronInfo.m_iHPRate < m_iMaxHPRate)
        {
            // 체력이 모자라삼!
            return;
        }

        int nOrderFreightCount = GetOrderFreightCount();

        // Six or more loaded kinds open the alarm popup and leave the dialog open.
        if (m_iMaxFreightAircraftKind < nOrderFreightCount)
        {
            // 화물기를 5종류나 탑재했삼!

            PopUpAlarmDlg pdlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            pdlg.Set(NTextManager.Instance.GetText("ERROR_SHIP_ORGANIZATION_CLASS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            return;
        }

        // The three lists hold the current count per kind, the nonzero difference of original
        // minus current per kind, and one entry per loaded aircraft.
        List<KeyValuePair<int, int>> normalOriginList = new List<KeyValuePair<int, int>>();
        List<KeyValuePair<int, int>> orderDeltaList = new List<KeyValuePair<int, int>>();
        List<int> normalDestinationList = new List<int>();

        for (int i = 0; i < _GridAircraft._dataManager._TotalDataList.Count; ++i)
        {
            GridItem_CarrierSquadronOrganiztionInfo itemInfo = _GridAircraft._dataManager._TotalDataList[i] as GridItem_CarrierSquadronOrganiztionInfo;

            if (itemInfo == null)
            {
                continue;
            }

            if (itemInfo.m_SquadronInfo == null)
            {
                continue;
            }

            if (itemInfo.m_SquadronInfo.m_lSquadronID <= 0)
            {
                continue;
            }

            int nAircraftKind = itemInfo.m_iAircraftKind;
            if (nAircraftKind <= 0)
            {
                continue;
            }

            int nFreightAircraftCount = itemInfo.m_iCurFreightAircraftCount;
            // Unlike GetOrderFreightCount, rows with a count of zero pass here and add a (kind, 0)
            // entry to normalOriginList.
            if (nFreightAircraftCount < 0)
            {
                continue;
            }

            // For kind 7 with original 1 and current 3, this adds (7, 3) to the origin list, (7,
            // -2) to the delta list and 7 three times to the destination list.
            int nOrderDelta = itemInfo.m_iOriFreightAircraftCount - itemInfo.m_iCurFreightAircraftCount;

            normalOriginList.Add(new KeyValuePair<int, int>(nAircraftKind, nFreightAircraftCount));

            if (nOrderDelta != 0)
            {
                orderDeltaList.Add(new KeyValuePair<int, int>(nAircraftKind, nOrderDelta));
            }

            for (int j = 0; j < nFreightAircraftCount; ++j)
            {
                normalDestinationList.Add(nAircraftKind);
            }
        }
        if (orderDeltaList.Count <= 0)
        {
            // 테리토리 내부에서는 동일한 연대일 경우 변경 내용이 없을 경우에는 바로 닫음
            Close();
        }

        // Every path that gets past the checks above ends with the dialog closing.
        Close();
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        if (curSquadronInfo == null)
        {
            return;
        }

        // The boarding label shows the current total against four; 3 loaded aircraft fill the
        // format with 3 and 4.
        if (gameObject.activeInHierarchy == true)
        {
            _LabelBoading.text = string.Format(NTextManager.Instance.GetText("UI_SQUADRON_ORGANIZATION_FIGHTER_COUNT_FORMAT"), GetTotalCurFrightAircraftCount(), 4);
        }
    }

    /// <summary>
    /// Sums current counts over every row and treats negative counts as zero; unlike the other
    /// loops it does not check squadron or kind.
    /// </summary>
    public int GetTotalCurFrightAircraftCount()
    {
        int nTotalFreightCount = 0;

        for (int i = 0; i < _GridAircraft._dataManager._TotalDataList.Count; ++i)
        {
            GridItem_CarrierSquadronOrganiztionInfo itemInfo = _GridAircraft._dataManager._TotalDataList[i] as GridItem_CarrierSquadronOrganiztionInfo;

            if (itemInfo == null)
            {
                continue;
            }

            if (itemInfo.m_iCurFreightAircraftCount > 0)
            {
                nTotalFreightCount += itemInfo.m_iCurFreightAircraftCount;
            }
        }

        return nTotalFreightCount;
    }
    /// <summary>
    /// 현재 수송함 정원과 데이터를 보고 남은 정원과 칸수 등을 계산합니다.
    /// </summary>
    public void CalcSquadronFreightInfo()
    {
        if (curSquadronInfo == null)
        {
            return;
        }

        // remainFreight is four minus the total: a total of 3 leaves 1 and keeps loadable true,
        // while a total of 4 or more gives 0 or less and sets it false.
        remainFreight = 4 - GetTotalCurFrightAircraftCount();

        if (remainFreight <= 0)
        {
            loadable = false;
        }
        else
        {
            loadable = true;
        }
    }

    private void SetInfo()
    {
        // Short HP shows the alarm popup and closes the dialog instead of filling the grid.
        if (curSquadronInfo.m_iHPRate < m_iMaxHPRate)
        {
            // 체력이 없음
            PopUpAlarmDlg pdlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            pdlg.Set(NTextManager.Instance.GetText("ERROR_SHIP_NOT_ORGANIZE_EMPTY_ENDURANCE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            Close();
            return;
        }

        List<object> _SetData = new List<object>();
        _SetData.Clear();

        // Rows are removed and Init runs again, re-initialising the grid and the HP limit; then
        // _SetData is inserted from index 0 and the view jumps to the first row.
        _GridAircraft.RemoveRange(0, _GridAircraft._dataManager._TotalDataCount);
        Init();
        _GridAircraft.InsertRange(0, _SetData);
        _GridAircraft.JumpOnTarget(0, true, true);
    }
}
