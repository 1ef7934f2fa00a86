/*
 * Lets the player assign up to three squadrons to the defence slots of either the territory or a
 * carrier, draws those slots, lists candidate squadrons in a scrolling grid, and sends changed
 * assignments to the server. InitList snapshots the current positions into m_DicFirstDefList and a
 * working copy into m_DicSelectedList, then draws the slots and fills the grid. OnClick_GridIdle
 * and OnClick_GridSelected edit the working copy, and every edit redraws the slots through
 * SetSelectedDefList. Cancel restores the snapshot, while OK diffs the snapshot against the
 * working copy to build the request.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.GAME.ID;
using Datas;
using DEFINE;
using FlatBuffers;
using ValtaNix;
using System.Text;
using PROTOCOL.FLATBUFFERS;
using System;
using ScrollGrid;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;
using Vector3 = UnityEngine.Vector3;

public class AirportApronDlg : UIForm
{
    /// <summary>
    /// Control names bound by BindControl. Each per-slot group is laid out Slot1, Slot2, Slot3 in a
    /// row, because the code reaches slot N's control as the Slot1 member plus N-1. Inserting or
    /// reordering members inside a group would make that arithmetic address the wrong control.
    /// </summary>
    protected enum Components
    {
        InfinityGrid,
        Upper_bar01,
        Upper_bar02,
        Button_Return,
        Btn_OK,
        Btn_Cancel,
        Slot1,
        Slot2,
        Slot3,
        Slot1_Air,
        Slot2_Air,
        Slot3_Air,
        Slot1_Plus,
        Slot2_Plus,
        Slot3_Plus,
        Slot1_Air_Unit,
        Slot2_Air_Unit,
        Slot3_Air_Unit,
        Slot1_Air_Label_Level,
        Slot2_Air_Label_Level,
        Slot3_Air_Label_Level,
        Slot1_Air_Label_Grade,
        Slot2_Air_Label_Grade,
        Slot3_Air_Label_Grade,
        Slot1_Air_Type,
        Slot2_Air_Type,
        Slot3_Air_Type,
        Slot1_Air_Gauge,
        Slot2_Air_Gauge,
        Slot3_Air_Gauge,
        Shadow_Aircraft01,
        Shadow_Aircraft02,
        Shadow_Aircraft03,
        Slot1_Contents_InUse,
        Slot2_Contents_InUse,
        Slot3_Contents_InUse,
        Slot1_Label_InUse,
        Slot2_Label_InUse,
        Slot3_Label_InUse,
        Slot1_Contents_Repair,
        Slot2_Contents_Repair,
        Slot3_Contents_Repair,
        Slot1_Label_Repair,
        Slot2_Label_Repair,
        Slot3_Label_Repair,
        Slot1_Label_Repair_Time,
        Slot2_Label_Repair_Time,
        Slot3_Label_Repair_Time,
        Label_Power_Number,
        Label_HoldingQuantity_Number,

        Bg_HQ,
        Bg_AC,
    }

    protected ScrollGrid.InfinityGrid _InfinityGrid;
    protected List<System.Object> _listGridItem = new List<System.Object>();
    /// <summary>
    /// Not read by any method of this class.
    /// </summary>
    protected List<RecycleManager.Stock> _listEffects = new List<RecycleManager.Stock>();
    protected StringBuilder _strRemainTime = new StringBuilder();

    // 현재 방공망 설정 단계
    protected GameDefine.eSQUADRON_DEFENSE_TYPE m_eDefenseType = GameDefine.eSQUADRON_DEFENSE_TYPE.NONE;

    /// <summary>
    /// Snapshot of the assignment when the list was built: slot position 1 to 3 mapped to the
    /// squadron ID held there, with 0 meaning empty. It is the baseline for Cancel and for the
    /// change check before sending.
    /// </summary>
    private Dictionary<Byte, Int64> m_DicFirstDefList = new Dictionary<Byte, Int64>(); // DefenseType에 대해 초기 방어부대 Info, 비교 및 복구용, <Pos, SquadronID>
    /// <summary>
    /// Working assignment edited by the grid and slot buttons: slot position 1 to 3 mapped to the
    /// squadron placed there, or null for an empty slot.
    /// </summary>
    private Dictionary<Byte, Squadron> m_DicSelectedList = new Dictionary<Byte, Squadron>(); // 방어부대 Info, 계산용
    /// <summary>
    /// Candidates shown in the grid. For TERRITORY this is every squadron of the user; for CARRIER
    /// it is only those with a carrier ID.
    /// </summary>
    private List<Squadron> m_ListSquadron = new List<Squadron>(); // 수정 가능한 전체 부대 리스트
    public int iSetSquadronCount;
    /// <summary>
    /// Repair works keyed by the repaired squadron's ID, rebuilt on each slot redraw so
    /// UpdateSquadronState can show the remaining repair time.
    /// </summary>
    public Dictionary<Int64, WORK_INFO> m_DicSquadronWork = new Dictionary<Int64, WORK_INFO>();

    public GameDefine.eSQUADRON_DEFENSE_TYPE CurDefenseType()
    {
        return m_eDefenseType;
    }

    public override void Init()
    {
        base.Init();
        // The grid is prepared once here; later lists only clear and refill its data.
        InitGrid();
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        // The three slot buttons only remove the squadron in that slot; placing is done from the
        // grid.
        BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
        BindEvent<UIButton>(Components.Btn_OK, OnClick_OK);
        BindEvent<UIButton>(Components.Btn_Cancel, OnClick_Cancel);
        BindEvent<UIButton>(Components.Slot1, OnClick_Slot1);
        BindEvent<UIButton>(Components.Slot2, OnClick_Slot2);
        BindEvent<UIButton>(Components.Slot3, OnClick_Slot3);
    }

    // 열기 처리.
    public override void Open()
    {
        base.Open();
    }

    public override void Show()
    {
        base.Show();
        // Scrolls the grid back to its first entry whenever the dialog is shown again.
        _InfinityGrid.CenterOnTarget(0);
    }

    public void CloseUI() { Close(); }

    // 닫기 처리.
    public override void Close()
    {
        base.Close();
    }
    public override void Close_End()
    {
        base.Close_End();
    }

    // 닫기 애니메이션 끝난 후
    public override void CloseProcess()
    {
        // Runs after the close animation, so the grid is emptied only once it is off screen.
        base.CloseProcess();

        if (_InfinityGrid == null)
            return;

        // 그리드 초기화.
        _InfinityGrid.RemoveRange(0, _InfinityGrid._dataManager._TotalDataCount);
        // After a carrier edit on the field stage, the field object at the forward deploy position
        // is refreshed so it reflects the new carrier defence. The stored X and Y are truncated to
        // ints to look the object up, and nothing happens if no object sits there.
        if(m_eDefenseType == GameDefine.eSQUADRON_DEFENSE_TYPE.CARRIER && GameMain.Instance.mainStage.Equals("FieldStage"))
        {
            Vector3 vPos = Vector3.zero;
            vPos.x = NrTSingleton<Territory>.Instance.GetForwardDeployFieldPosX();
            vPos.z = NrTSingleton<Territory>.Instance.GetForwardDeployFieldPosY();

            GameLogic.Field.FieldType ft = GameLogic.Field.FieldType.MY_FIELD;
            FieldMapMono map = FieldMapManager.Get(ft);
            FieldObject fieldObject = map.fManager.GetFieldObject((int)vPos.x, (int)vPos.z);
            if (null != fieldObject)
            {
                fieldObject._UpdateInfo();
            }
        }
    }

    // 갱신시.
    public override void UIUpdate()
    {
        base.UIUpdate();

        // Re-run on each refresh so the in-use and repair overlays and the repair countdown stay
        // current.
        UpdateSquadronState();
    }

    // 그리드 초기화.
    private void InitGrid()
    {
        _InfinityGrid = GetControl<ScrollGrid.InfinityGrid>(Components.InfinityGrid);

        GameObject item_obj = _InfinityGrid._serializeInfo.item;
        // Rows built from this template are later searched for GridItem_AirportApron by
        // ClearSelectedItem and ForceSelectedItem, so the component must be on the template.
        item_obj.AddComponent<GridItem_AirportApron>();
        item_obj.SetActive(false);

        List<System.Object> dataList = new List<object>();
        // Starts with an empty data list; SetSquadronList inserts the entries.
        _InfinityGrid.Init(dataList, item_obj);
    }

    /// <summary>
    /// Entry point that loads one defense type. The order matters: the slots are seeded and filled
    /// first, then drawn, then the grid is filled. Selection marks go last because
    /// ForceSelectedItem searches grid rows, which exist only after SetSquadronList.
    /// </summary>
    public void InitList(GameDefine.eSQUADRON_DEFENSE_TYPE defenseType)
    {
        m_eDefenseType = defenseType;

        // 멤버변수 초기화
        m_DicFirstDefList.Clear();
        m_DicSelectedList.Clear();
        m_ListSquadron.Clear();

        // NONE has nothing to edit, so the dialog closes and the dictionaries are left without
        // slot keys.
        if(m_eDefenseType == GameDefine.eSQUADRON_DEFENSE_TYPE.NONE)
        {
            Close();
            return;
        }

        // Seeds keys 1 to 3 so the indexers used elsewhere always find a slot. A squadron's own
        // position then overwrites its seed value below.
        for (int i = 1; i <= 3; i++)
        {
            m_DicFirstDefList.Add((Byte)i, 0);
            m_DicSelectedList.Add((Byte)i, null);
        }

        // 초기 리스트
        Dictionary<Int64, Squadron>.Enumerator user_enumerator = NrTSingleton<User>.Instance.m_DicSquadron.GetEnumerator();
        while (user_enumerator.MoveNext())
        {
            Squadron squadron = user_enumerator.Current.Value;

            switch(m_eDefenseType)
            {
                case GameDefine.eSQUADRON_DEFENSE_TYPE.TERRITORY:
                    {
                        // 이 경우 모든 부대가 모두 대상임
                        m_ListSquadron.Add(squadron);

                        // A position of 0 means the squadron is not on territory defence. A
                        // squadron at position 2 with ID 57 makes slot 2 read 57 in the snapshot
                        // and hold that squadron in the working copy.
                        if (squadron.m_byTerritoryDefPos > 0)
                        {
                            m_DicFirstDefList[squadron.m_byTerritoryDefPos] = squadron.m_lSquadronID;

                            m_DicSelectedList[squadron.m_byTerritoryDefPos] = squadron;
                        }
                        break;
                    }
                case GameDefine.eSQUADRON_DEFENSE_TYPE.CARRIER:
                    {
                        // Only squadrons attached to a carrier can take carrier defence, so the
                        // others are not listed at all.
                        if (squadron.m_lCarrierID > 0)
                        {
                            m_ListSquadron.Add(squadron);

                            if (squadron.m_byCarrierDefPos > 0)
                            {
                                m_DicFirstDefList[squadron.m_byCarrierDefPos] = squadron.m_lSquadronID;

                                m_DicSelectedList[squadron.m_byCarrierDefPos] = squadron;
                            }
                        }
                        break;
                    }
            }
        }

        SetSelectedDefList();
        SetSquadronList(m_ListSquadron);

        for (byte i = 1; i <= 3; i++)
            ForceSelectedItem(i);
    }

    // 선택된 방어부대 갱신
    private void SetSelectedDefList()
    {
        // The repair lookup is rebuilt from the territory's current OWN_SQUADRON_REPAIR works each
        // time. Add assumes each work targets a different squadron.
        m_DicSquadronWork.Clear();

        Dictionary<Int64, WORK_INFO> workInfos = new Dictionary<Int64, WORK_INFO>();
        NrTSingleton<Territory>.Instance.GetWorkDic(workInfos, GameDefine.eCOMMAND_TYPE.OWN_SQUADRON_REPAIR);
        Dictionary<Int64, WORK_INFO>.Enumerator work_enumerator = workInfos.GetEnumerator();
        while (work_enumerator.MoveNext())
        {
            WORK_INFO work = work_enumerator.Current.Value;
            m_DicSquadronWork.Add(work.TARGET_IDX, work);
        }

        // Float divisor, so the HP rate division below yields a fraction rather than integer
        // division. Were the limit 10000, a rate of 5000 would fill half the gauge.
        float powerLimit = ConstInfo.SquadronHpMaxRate;

        Dictionary<byte, Squadron>.Enumerator enumerator = m_DicSelectedList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            // Slot keys are 1-based and control offsets 0-based: key 3 gives index 2, which turns
            // Slot1_Air into Slot3_Air.
            byte index = (byte)(enumerator.Current.Key - 1);
            Squadron squadronData = enumerator.Current.Value;

            // Both overlays are hidden first, and UpdateSquadronState below shows whichever
            // applies, so a slot whose squadron changed does not keep the previous status.
            SetActive(Components.Slot1_Contents_InUse + index, false);
            SetActive(Components.Slot1_Contents_Repair + index, false);

            if(squadronData != null)
            {
                SetActive(Components.Slot1_Air + index, true);
                SetActive(Components.Slot1_Plus + index, false);

                AircraftInfoData AircraftInfoData = AircraftInfo.Find(squadronData.m_iAircraftKind, squadronData.m_sSquadronLevel);
                // Without aircraft data the rest of this slot's drawing is skipped.
                if (AircraftInfoData == null)
                    continue;

                SetSprite(Components.Slot1_Air_Unit + index, AircraftInfoData.Icon);
                SetText(Components.Slot1_Air_Label_Level + index, string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), squadronData.m_sSquadronLevel));

                UILabel pLabel_Grade = GetControl<UILabel>(Components.Slot1_Air_Label_Grade + index);
                if (pLabel_Grade != null)
                {
                    pLabel_Grade.text = PublicUIMethod.GetSquadronGradeStringKey(AircraftInfoData.Grade);
                    pLabel_Grade.color = PublicUIMethod.GetColorAircraftGrade(AircraftInfoData.Grade);
                }
                
                var groupInfo = Datas.CrowdControlInfo.Find(squadronData.m_CrowdIndex);
                var kind = groupInfo.Kind;
                // A kind of 0 or less sets no type icon.
                if (kind > 0)
                {
                    SetSprite(Components.Slot1_Air_Type + index, CrowdControlUiInfo.Find(kind).Icon);
                }

                UIProgressBar hpProgressBar = GetControl<UIProgressBar>(Components.Slot1_Air_Gauge + index);
                if (hpProgressBar != null)
                {
                    hpProgressBar.value = squadronData.m_iHPRate / powerLimit;
                }
            }
            else
            {
                // An empty slot shows the plus marker instead of the aircraft panel.
                SetActive(Components.Slot1_Air + index, false);
                SetActive(Components.Slot1_Plus + index, true);
            }
        }

        UpdateSquadronState();
        // The power label sums only the squadrons now in the working slots.
        SetText(Components.Label_Power_Number, PublicUIMethod.ThousandSeparateString(GetSelectedBattlePower()));
    }

    // 그리드에 출현 시킬 부대 리스트 : 삭제는 호출만 하면됨, 추가는 매번 호출하면 그리드 초기화되니 리스트만 쌓았다가 추가해줄것
    protected void SetSquadronList(List<Squadron> tempSquadronList)
    {
        // Empties both the grid and the cached entries so a refill does not duplicate rows.
        InitItemList();

        // 그리드에 추가
        if (tempSquadronList.Count > 0)
        {
            // Sorts the caller's list in place. Squadrons not under repair come first: bool orders
            // false before true, and negating b's comparison gives a's. Ties then go to higher
            // AircraftPriority, then higher combined gun power against aircraft and ships, then
            // higher squadron ID. For example, two idle squadrons with equal priority and powers
            // 900 and 1200 order the 1200 one first.
            tempSquadronList.Sort(
                delegate (Squadron a, Squadron b)
                {
                    int nComp = 0;
                    if (a != null && b != null)
                    {
                        // 수리중 여부
                        nComp = b.IsSquadronRepairing().CompareTo(a.IsSquadronRepairing());
                        if (nComp != 0)
                        {
                            return -nComp;
                        }

                        // 기종 high rate
                        AircraftInfoData pAInfo = AircraftInfo.Find(a.m_iAircraftKind, a.m_sSquadronLevel);
                        AircraftInfoData pBInfo = AircraftInfo.Find(b.m_iAircraftKind, b.m_sSquadronLevel);
                        if (pAInfo != null && pBInfo != null)
                        {
                            nComp = pBInfo.AircraftPriority.CompareTo(pAInfo.AircraftPriority);
                            if (nComp != 0)
                            {
                                return nComp;
                            }
                        }

                        // 전투력 high rate
                        long powerA = a.GetGunPowerToAircraft() + a.GetGunPowerToShip();
                        nComp = (b.GetGunPowerToAircraft() + b.GetGunPowerToShip()).CompareTo(powerA);
                        if (nComp != 0)
                        {
                            return nComp;
                        }

                        // 함대ID high rate
                        nComp = (b.m_lSquadronID).CompareTo(a.m_lSquadronID);
                        if (nComp != 0)
                        {
                            return nComp;
                        }
                    }
                    return nComp;
                }
            );

            for (int i = 0; i < tempSquadronList.Count; ++i)
            {
                Squadron squadronData = tempSquadronList[i] as Squadron;
                if (squadronData == null)
                    continue;

                AircraftInfoData aircraftInfoData = AircraftInfo.Find(squadronData.m_iAircraftKind, squadronData.m_sSquadronLevel);
                // Squadrons with no aircraft data get no grid entry, so the holding count below
                // can be smaller than the list.
                if (aircraftInfoData == null)
                    continue;

                GridItem_AirportApronInfo airportApronInfo = new GridItem_AirportApronInfo(squadronData, aircraftInfoData);
                _listGridItem.Add(airportApronInfo);
            }

            // All entries are inserted in one call at the top of the grid, after the list is fully
            // built.
            _InfinityGrid.InsertRange(0, _listGridItem);

            SetText(Components.Label_HoldingQuantity_Number, _listGridItem.Count.ToString());
        }

        // 배경
        SetActive(Components.Bg_AC, false);
        SetActive(Components.Bg_HQ, false);
        // Exactly one background shows for TERRITORY or CARRIER; both stay hidden for any other
        // type.
        if (m_eDefenseType == GameDefine.eSQUADRON_DEFENSE_TYPE.TERRITORY) 
            SetActive(Components.Bg_HQ, true);
        else if(m_eDefenseType == GameDefine.eSQUADRON_DEFENSE_TYPE.CARRIER)
            SetActive(Components.Bg_AC, true);
    }

    protected void InitItemList()
    {
        if (_InfinityGrid == null)
            return;

        _InfinityGrid.Clear();
        _listGridItem.Clear();
    }

    #region 버튼 처리
    // 슬롯(리스트 버튼) 클릭
    public void OnClick_Slot1() { ClearSelectedItem(1); }
    /// <summary>
    /// Each slot button clears only the squadron in its own slot.
    /// </summary>
    public void OnClick_Slot2() { ClearSelectedItem(2); }
    public void OnClick_Slot3() { ClearSelectedItem(3); }

    // 닫기 버튼
    public void OnClick_Return()
    {
        Close();
        PublicSoundMethod.PlayClickCommon();
    }

    // 적용 버튼
    public void OnClick_OK()
    {
        PublicSoundMethod.PlayClickCommon();
        SendSquadronDefenseSet();
    }

    // 취소 버튼
    public void OnClick_Cancel()
    {
        PublicSoundMethod.PlayClickCommon();
        // Reverts the slots to the snapshot without closing the dialog.
        ResetByFirstInfo();
    }
    #endregion

    #region 기능 처리
    // 빈 슬롯 얻기
    private Byte GetEmptySlot()
    {
        // Returns the key of the first null slot found while enumerating the working assignment.
        Dictionary<byte, Squadron>.Enumerator enumerator = m_DicSelectedList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            Squadron squadronData = enumerator.Current.Value;
            // 빈 슬롯을 반환
            if (squadronData == null)
                return enumerator.Current.Key;
        }

        // 4 is the "no empty slot" value, one past the last slot key; callers test for it with <
        // 4.
        return 4;
    }

    // 선택된 방어부대 내의 부대가 선택되었으므로 이제 다른 부대 배치시 그 부대는 사라짐
    public void OnClick_GridSelected(Squadron squadronData)
    {
        Dictionary<byte, Squadron>.Enumerator enumerator = m_DicSelectedList.GetEnumerator();

        while (enumerator.MoveNext())
        {
            Squadron targetSquadronData = enumerator.Current.Value;
            if (targetSquadronData != null && targetSquadronData.m_lSquadronID == squadronData.m_lSquadronID)
            {
                ClearSelectedItem(enumerator.Current.Key);
                break;
            }
        }
    }

    // 선택 안된 방어부대를 클릭하였으므로, 빈 슬롯이 얻어진다면 넣어줌, 그렇지 않았다면 더 이상 넣지 못한다고 경고
    public bool OnClick_GridIdle(Squadron squadronData)
    {
        Byte byEmptySlot = GetEmptySlot();

        if (byEmptySlot < 4)
        {
            m_DicSelectedList[byEmptySlot] = squadronData;
            SetSelectedDefList();

            return true;
        }
        else
        {
            PopUpAlarmDlg pUI = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (pUI != null)
                pUI.Set(NTextManager.Instance.GetText("UI_AIRDEFENSE_MESSAGE_NO_EMPTY_SLOT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

            return false;
        }
    }

    // 방어부대 선택해제
    public void ClearSelectedItem(Byte byIndex, bool bUpdateSelectedList = true)
    {
        Squadron squadron = m_DicSelectedList[byIndex];
        if (squadron == null)
            return;

        m_DicSelectedList[byIndex] = null;
        if (bUpdateSelectedList)
            SetSelectedDefList();

        // 그리드에 있다면 선택해제
        RollingObject[] rollingObjList = _InfinityGrid._rollingObjManager.RollingObjList.ToArray();
        foreach (RollingObject rollingObj in rollingObjList)
        {
            if (rollingObj == null || rollingObj._idx == -1 || rollingObj._obj == null)
                continue;

            GridItem_AirportApron airportApron = rollingObj._obj.GetComponent<GridItem_AirportApron>();
            if (airportApron != null && airportApron.Info.m_Squadron.m_lSquadronID == squadron.m_lSquadronID)
            {
                airportApron.ForceSetButtonIdle();
                break;
            }
        }
    }

    // 방어부대 선택강제
    public void ForceSelectedItem(Byte byIndex)
    {
        Squadron squadron = m_DicSelectedList[byIndex];
        if (squadron == null)
            return;

        // 그리드에 있다면 선택
        RollingObject[] rollingObjList = _InfinityGrid._rollingObjManager.RollingObjList.ToArray();
        foreach (RollingObject rollingObj in rollingObjList)
        {
            if (rollingObj == null || rollingObj._idx == -1 || rollingObj._obj == null)
                continue;

            GridItem_AirportApron airportApron = rollingObj._obj.GetComponent<GridItem_AirportApron>();
            if (airportApron != null && airportApron.Info.m_Squadron.m_lSquadronID == squadron.m_lSquadronID)
            {
                airportApron.ForceSetButtonSelected();
                break;
            }
        }
    }

    // 변경한 방어부대 설정 취소
    private void ResetByFirstInfo()
    {
        // First clears every slot and unmarks its grid row without redrawing, so the rows of the
        // edited picks return to idle before the snapshot is applied.
        for (Byte i = 1; i <= 3; i++)
            ClearSelectedItem(i, false);

        for (Byte i = 1; i <= 3; i++)
        {
            // 첫 정보로 채워주고
            m_DicSelectedList[i] = NrTSingleton<User>.Instance.GetSquadron(m_DicFirstDefList[i]);

            // 그리드에 있다면 선택
            ForceSelectedItem(i);
        }

        // 선택 완료된 목록 갱신
        SetSelectedDefList();
    }

    // 서버에 전송
    private void SendSquadronDefenseSet()
    {
        // A slot counts as changed when a snapshot squadron was removed or when a squadron with a
        // different ID now sits there. Snapshot 0 with an empty slot, or the same ID in both,
        // counts as unchanged. With nothing changed, the no-change alarm opens and no packet is
        // sent.
        bool bDoNotSend = true;
        bool[] bEquals = new bool[] { true, true, true };

        for (Byte i = 1; i <= 3; i++)
        {
            if (m_DicFirstDefList[i] != 0 && m_DicSelectedList[i] == null)
            {
                bEquals[i - 1] = false;
                bDoNotSend = false;
                continue;
            }
            else if (m_DicSelectedList[i] != null && m_DicFirstDefList[i] != m_DicSelectedList[i].m_lSquadronID)
            {
                bEquals[i - 1] = false;
                bDoNotSend = false;
                continue;
            }
        }

        if (bDoNotSend == true)
        {
            PopUpAlarmDlg pUI = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (pUI != null)
                pUI.Set(NTextManager.Instance.GetText("UI_AIRDEFENSE_MESSAGE_NO_CHANGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);

            return;
        }

        NFlatBufferBuilder.SendBytes<GS_SQUADRON_DEFENSE_SET_REQ>(ePACKET_ID.GS_SQUADRON_DEFENSE_SET_REQ, ePACKET_ID.GS_SQUADRON_DEFENSE_SET_ACK
            , () =>
            {
                // The defense type enum is sent as its byte value.
                Byte byTerritoryType = (Byte)m_eDefenseType;

                List<Offset<SQUADRON_DEFENSE_INFO>> beforeSquadronDefenseInfos = new List<Offset<SQUADRON_DEFENSE_INFO>>();
                List<Offset<SQUADRON_DEFENSE_INFO>> afterSquadronDefenseInfos = new List<Offset<SQUADRON_DEFENSE_INFO>>();
                // Only changed slots are written. For each one the snapshot ID goes into the
                // before list with position 0, and any new squadron goes into the after list with
                // its slot number. Example: snapshot {1:A, 2:0, 3:B} and working {1:A, 2:C,
                // 3:empty} give before (0,0) and (B,0), and after (C,2).
                for (Byte i = 1; i <= 3; i++)
                {
                    if(bEquals[i-1] == false)
                    {
                        // Before
                        Offset<SQUADRON_DEFENSE_INFO> befoer = SQUADRON_DEFENSE_INFO.CreateSQUADRON_DEFENSE_INFO(NFlatBufferBuilder.FBB, m_DicFirstDefList[i], 0);
                        beforeSquadronDefenseInfos.Add(befoer);

                        // After
                        if(m_DicSelectedList[i] != null)
                        {
                            Offset<SQUADRON_DEFENSE_INFO> after = SQUADRON_DEFENSE_INFO.CreateSQUADRON_DEFENSE_INFO(NFlatBufferBuilder.FBB, m_DicSelectedList[i].m_lSquadronID, i);
                            afterSquadronDefenseInfos.Add(after);
                        }
                    }
                }
                // FlatBuffers needs the element tables and vectors built before the table that
                // refers to them, so the vectors are made here and the request table last.
                VectorOffset beforeListOffset = PROTOCOL.FLATBUFFERS.GS_SQUADRON_DEFENSE_SET_REQ.CreateBeforeSquadronDefenseInfosVector(NFlatBufferBuilder.FBB, beforeSquadronDefenseInfos.ToArray());
                VectorOffset afterListOffset = PROTOCOL.FLATBUFFERS.GS_SQUADRON_DEFENSE_SET_REQ.CreateAfterSquadronDefenseInfosVector(NFlatBufferBuilder.FBB, afterSquadronDefenseInfos.ToArray());

                Offset<PROTOCOL.FLATBUFFERS.GS_SQUADRON_DEFENSE_SET_REQ> outData = PROTOCOL.FLATBUFFERS.GS_SQUADRON_DEFENSE_SET_REQ.CreateGS_SQUADRON_DEFENSE_SET_REQ(
                    NFlatBufferBuilder.FBB,
                    byTerritoryType,
                    beforeListOffset,
                    afterListOffset);

                return outData;
            }
            , true
        );
    }

    /// <summary>
    /// Adds the battle power of each filled slot as a double; the final cast truncates, so 1200.7
    /// plus 800.6 becomes 2001.
    /// </summary>
    private long GetSelectedBattlePower()
    {
        double battlePower = 0.0;

        Dictionary<Byte, Squadron>.Enumerator enumerator = m_DicSelectedList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            Squadron squadronData = enumerator.Current.Value;
            if (squadronData != null)
            {
                battlePower += BattleManager.SquadronBattlePower(NrTSingleton<User>.Instance.UID, squadronData);
            }
        }
        return (long)battlePower;
    }

    /// <summary>
    /// Decides one overlay per filled slot by precedence: a ship group ID above 0 shows the offense
    /// state; otherwise status 1 shows repair with the remaining time from m_DicSquadronWork;
    /// otherwise, in territory mode only, a squadron tied to a carrier shows the carrier state.
    /// Empty slots and squadrons matching none of these are not touched.
    /// </summary>
    private void UpdateSquadronState()
    {
        Dictionary<byte, Squadron>.Enumerator enumerator = m_DicSelectedList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            byte index = (byte)(enumerator.Current.Key - 1);
            Squadron squadronData = enumerator.Current.Value;

            if (squadronData != null)
            {
                // 출격 상태
                if (squadronData.m_lShipGroupID > 0)
                {
                    SetActive(Components.Slot1_Contents_Repair + index, false);
                    SetActive(Components.Slot1_Contents_InUse + index, true);
                    SetText(Components.Slot1_Label_InUse + index, NTextManager.Instance.GetText("UI_AIRDEFENSE_AIRCRAFT_BUTTON_STAT_OFFENSE"));
                }
                // 수리
                else if (squadronData.m_Status == 1)
                {
                    SetActive(Components.Slot1_Contents_InUse + index, false);
                    SetActive(Components.Slot1_Contents_Repair + index, true);
                    SetText(Components.Slot1_Label_Repair + index, NTextManager.Instance.GetText("UI_AIRDEFENSE_AIRCRAFT_BUTTON_STAT_REPAIR"));
                    // The repair time is read by squadron ID from the lookup rebuilt in
                    // SetSelectedDefList.
                    SetText(Components.Slot1_Label_Repair_Time + index, PublicMethod.leftGameTimeToUTCString(m_DicSquadronWork[squadronData.m_lSquadronID].COMPLETETIME));
                }
                // 항모 소속
                else if (CurDefenseType() == GameDefine.eSQUADRON_DEFENSE_TYPE.TERRITORY && squadronData.m_lCarrierID > 0)
                {
                    SetActive(Components.Slot1_Contents_Repair + index, false);
                    SetActive(Components.Slot1_Contents_InUse + index, true);
                    SetText(Components.Slot1_Label_InUse + index, NTextManager.Instance.GetText("UI_AIRDEFENSE_AIRCRAFT_BUTTON_STAT_CARRIER"));
                }
            }
        }
    }
    #endregion

    //InfinityGrid return
    public override InfinityGrid GetInfinityGrid()
    {
        return _InfinityGrid;
    }

    //InfinityGrid item index return
    public override KeyValuePair<int, int> GetInfinityGridItemIndexByKind(InfinityGrid infinityGrid, int itemKind)
    {
        if (infinityGrid == null)
            return new KeyValuePair<int, int>(-1, -1);

        for (int i = 0; i < infinityGrid._dataManager._TotalDataList.Count; i++)
        {
            GridItem_AirportApronInfo airportApronInfo = infinityGrid._dataManager._TotalDataList[i] as GridItem_AirportApronInfo;
            if (airportApronInfo == null)
                continue;

            if (airportApronInfo.m_AircraftInfo.Kind == itemKind)
            {
                return new KeyValuePair<int, int>(i, -1);
            }
        }
        return new KeyValuePair<int, int>(-1, -1);
    }

    /// <summary>
    /// Rebuilds the snapshot and working assignment from every squadron's territory defence
    /// position, whatever the current defense type. Only the two dictionaries change; nothing is
    /// redrawn here.
    /// </summary>
    public void ClearInBunkerSquadron(Byte byIndex, Int64 SquadronID)
    {
        m_DicFirstDefList.Clear();
        m_DicSelectedList.Clear();

        for (int i = 1; i <= 3; i++)
        {
            m_DicFirstDefList.Add((Byte)i, 0);
            m_DicSelectedList.Add((Byte)i, null);
        }

        // 초기 리스트
        Dictionary<Int64, Squadron>.Enumerator user_enumerator = NrTSingleton<User>.Instance.m_DicSquadron.GetEnumerator();
        while (user_enumerator.MoveNext())
        {
            Squadron squadron = user_enumerator.Current.Value;

            if (squadron == null)
                continue;

            // A squadron at territory position N fills slot N of both dictionaries; later
            // squadrons at the same position overwrite earlier ones.
            if (squadron.m_byTerritoryDefPos > 0)
            {
                m_DicFirstDefList[squadron.m_byTerritoryDefPos] = squadron.m_lSquadronID;

                m_DicSelectedList[squadron.m_byTerritoryDefPos] = squadron;
            }
        }
    }
}
