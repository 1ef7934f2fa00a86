/*
 * A dialog that lists the user's ships that can be put into cave storage, or swapped with a ship
 * already stored there. Each Open rebuilds the grid from the user's ship list. It drops null
 * entries, non-positive UIDs, ships in a group and ships with a negative m_posIndex, and sorts the
 * rest by ShipKind in descending order. A caller picks INSERT or CHANGE mode through
 * SetCaveStrageListMode, which also sets the label texts. The Sailing button then sends the
 * matching request for the ship in the public _selectShipID, which this class itself only ever
 * resets. Effects registered through AddEffect are handed back to FXManager when the dialog
 * finishes closing.
 */
using System;
using System.Collections.Generic;
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using ScrollGrid;
using UnityEngine;

public class CaveStorageListDlg : UIForm
{
    /// <summary>
    /// Effects registered through AddEffect. ReleaseEffect returns them one kind at a time, and
    /// Close_End returns all that remain, then empties the list.
    /// </summary>
    private List<RecycleManager.Stock> _listEffects = new List<RecycleManager.Stock>();

    public enum Components
    {
        Label_Title,
        Button_Return,
        Grid_Ship,
        Label_Description,
        Button_Sailing,
        Label_Sailing
    }

    public enum eCAVELIST_MODE
    {
        eCAVELIST_MODE_INSERT,
        eCAVELIST_MODE_CHANGE
    }

    private InfinityGrid _GridShip;

    /// <summary>
    /// -1 means no ship is chosen. OnClick_InsertCave looks the ship up by this ID and shows a
    /// mode-specific "select a ship" alarm when the lookup returns null.
    /// </summary>
    public long _selectShipID = -1;
    /// <summary>
    /// The stored ship that a CHANGE request replaces. Any value of 0 or less makes the change
    /// branch of OnClick_InsertCave send nothing.
    /// </summary>
    public long _changeCaveShipID = -1;

    /// <summary>
    /// Decides both the label texts and which request packet is sent. OnClick_Return and
    /// CloseProcess put it back to INSERT.
    /// </summary>
    private eCAVELIST_MODE _caveListMode = eCAVELIST_MODE.eCAVELIST_MODE_INSERT;

    public CaveStorageListDlg()
    {
    }

    public override void Init()
    {
        base.Init();

        _GridShip = GetControl<InfinityGrid>(Components.Grid_Ship);
        // The grid's template item gets the GridItem_CaveInsertShip component and is deactivated
        // before Init, so the rows built from it carry the component that SetAllNoSelect looks up.
        GameObject item = _GridShip._serializeInfo.item;
        item.AddComponent<GridItem_CaveInsertShip>();
        item.SetActive(false);

        List<object> v = new List<object>();
        // The grid starts empty; rows are added by SetInsertCaveShipAllInfo on every Open.
        _GridShip.Init(v, item);
    }
    public override void BindUIControls()
    {
        base.BindUIControls();

        this.BindControl<CaveStorageListDlg.Components>();
    }
    public override void BindUIEvents()
    {
        base.BindUIEvents();

        //버튼 "되돌아 가기"이 눌릴때 호출된다.
        this.BindEvent<UIButton>(Components.Button_Return, delegate ()
        {
            OnClick_Return();
        });

        //버튼 "선택"이 눌릴때 호출된다.
        this.BindEvent<UIButton>(Components.Button_Sailing, delegate ()
        {
            OnClick_InsertCave();
        });
    }

    public override void Open()
    {
        base.Open();

        SetInsertCaveShipAllInfo();
    }

    public override void Show()
    {
        base.Show();

        // Runs after Open has filled the grid, so the view starts on the first row.
        _GridShip.CenterOnTarget(0);
    }

    public void CloseUI()
    {
        UIFormManager.Instance.CloseUIForm<CaveStorageListDlg>("CaveStorageListDlg");
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();

        for (int i = 0; i < _listEffects.Count; ++i)
        {
            RecycleManager.Stock stock = _listEffects[i];

            // Each stored kind is mapped to its EFFECT sub-kind through Recycler.KindId before the
            // instance is released.
            FXManager.Instance.ReleaseInstance
            (
                (Recycler.KIND_OBJ)Recycler.KindId.GetSubKind(Recycler.RecycleType.EFFECT, stock._kind),
                stock._go
            );
        }

        _listEffects.Clear();
    }

    public override void CloseProcess()
    {
        base.CloseProcess();

        // Removes every row, using the total data count as the range length. The fields are then
        // reset so that the next opening starts in INSERT mode with nothing selected.
        _GridShip.RemoveRange(0, _GridShip._dataManager._TotalDataCount);
        _selectShipID = -1;
        _changeCaveShipID = -1;
        _caveListMode = eCAVELIST_MODE.eCAVELIST_MODE_INSERT;
    }

    public void SetCaveStrageListMode(eCAVELIST_MODE eMode, long chagecaveShipID = 0)
    {
        _caveListMode = eMode;
        // Only a positive ID replaces the stored one. For example, SetCaveStrageListMode(CHANGE)
        // with the default 0 keeps -1, and pressing the button then sends no change request.
        if(chagecaveShipID > 0)
        {
            _changeCaveShipID = chagecaveShipID;
        }
        SetCaveStorageListText();
    }

    void SetCaveStorageListText()
    {
        if (_caveListMode == eCAVELIST_MODE.eCAVELIST_MODE_INSERT)
        {
            SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_STORAGE_POSSIBLE_SHIP_LIST"));
            SetText(Components.Label_Description, NTextManager.Instance.GetText("UI_CAVE_STORAGE_SHIP_SELECT"));
            SetText(Components.Label_Sailing, NTextManager.Instance.GetText("UI_STORAGE"));
        }
        else if (_caveListMode == eCAVELIST_MODE.eCAVELIST_MODE_CHANGE)
        {
            SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_CHANGE_POSSIBLE_SHIP_LIST"));
            SetText(Components.Label_Description, NTextManager.Instance.GetText("UI_CAVE_CHANGE_SHIP_SELECT"));
            SetText(Components.Label_Sailing, NTextManager.Instance.GetText("UI_CHANGE_SHIP"));
        }
    }

    #region Effect

    public void AddEffect(int i_kind, GameObject i_go)
    {
        RecycleManager.Stock stock;

        stock = new RecycleManager.Stock();

        stock._kind = i_kind;
        stock._go = i_go;

        _listEffects.Add(stock);
    }

    /// <summary>
    /// Releases only the first stock whose kind matches. With two stocks of kind 5, one call
    /// releases one of them; the break also stops the loop right after Remove shifts the list.
    /// </summary>
    public void ReleaseEffect(int i_kind)
    {
        for (int i = 0; i < _listEffects.Count; ++i)
        {
            RecycleManager.Stock stock = _listEffects[i];

            if (stock._kind != i_kind)
            {
                continue;
            }

            FXManager.Instance.ReleaseInstance
            (
                (Recycler.KIND_OBJ)stock._kind,
                stock._go
            );

            _listEffects.Remove(stock);
            break;
        }
    }

    #endregion//

    #region OnClick Button Event

    /// <summary>
    /// Shared by the Return button and the end of OnClick_InsertCave, so a sent request also closes
    /// the dialog and clears both ship IDs and the mode.
    /// </summary>
    public void OnClick_Return()
    {
        Close();

        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        _caveListMode = eCAVELIST_MODE.eCAVELIST_MODE_INSERT;
        _selectShipID = -1;
        _changeCaveShipID = -1;
    }

    public void OnClick_InsertCave()
    {
        Ship ShipInfo = NrTSingleton<User>.Instance.GetShipInfo(_selectShipID);

        // 선택된 배가 없으면
        if (null == ShipInfo)
        {
            // With no ship found, the dialog stays open and only an alarm in the current mode's
            // wording appears.
            if (_caveListMode == eCAVELIST_MODE.eCAVELIST_MODE_INSERT)
            {
                PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                alarmDlg.Set(NTextManager.Instance.GetText("UI_CAVE_STORAGE_SHIP_SELECT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            }
            else if (_caveListMode == eCAVELIST_MODE.eCAVELIST_MODE_CHANGE)
            {
                PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                alarmDlg.Set(NTextManager.Instance.GetText("UI_CAVE_CHANGE_SHIP_SELECT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            }

            return;
        }

        if (_caveListMode == eCAVELIST_MODE.eCAVELIST_MODE_INSERT)
        {
            // 보관소에 집어 넣기 요청
            NFlatBufferBuilder.SendBytes<GS_SHIP_CAVE_INSERT_REQ>(ePACKET_ID.GS_SHIP_CAVE_INSERT_REQ, ePACKET_ID.GS_SHIP_CAVE_INSERT_REQ, () =>
            {
                // The insert packet carries the selected ship's UID and its m_posIndex. It is
                // built inside the callback on the shared NFlatBufferBuilder.FBB.
                var data = GS_SHIP_CAVE_INSERT_REQ.CreateGS_SHIP_CAVE_INSERT_REQ(NFlatBufferBuilder.FBB, ShipInfo.ShipUID, ShipInfo.m_posIndex);
                return data;
            });
        }

        if (_caveListMode == eCAVELIST_MODE.eCAVELIST_MODE_CHANGE)
        {
            // Returning here also skips OnClick_Return, so the dialog stays open and keeps its
            // state.
            if (_changeCaveShipID <= 0) return;

            // 기존 배의 보관소에서 변경 배의 보관소에 집어 넣기 요청
            NFlatBufferBuilder.SendBytes<GS_SHIP_CAVE_CHANGE_REQ>(ePACKET_ID.GS_SHIP_CAVE_CHANGE_REQ, ePACKET_ID.GS_SHIP_CAVE_CHANGE_REQ, () =>
            {
                // The change packet adds the stored ship's ID after the UID and m_posIndex of the
                // selected ship.
                var data = GS_SHIP_CAVE_CHANGE_REQ.CreateGS_SHIP_CAVE_CHANGE_REQ(NFlatBufferBuilder.FBB, ShipInfo.ShipUID, ShipInfo.m_posIndex, _changeCaveShipID);
                return data;
            });
        }

        OnClick_Return();
    }
    #endregion

    #region ShipList 함수

    // 보유 배의 리스트를 그리드에 삽입(초기화면)
    public void SetInsertCaveShipAllInfo()
    {
        // Texts are refreshed first, so the labels match the mode even when the empty-fleet branch
        // below closes the dialog.
        SetCaveStorageListText();

        _selectShipID = -1;
        _GridShip.Clear();

        // Grid 초기화
        _GridShip.RemoveRange(0, _GridShip._dataManager._TotalDataCount);

        GridItem_CaveInsertShipInfo gridInfo = null;

        List<object> listAllShip = new List<object>();
        listAllShip.Clear();

        // 유저 정보에 배 정보가 없으면
        if (NrTSingleton<User>.Instance._ListShipInfo.Count <= 0)
        {
            UIFormManager.Instance.CloseUIForm<CaveStorageListDlg>("CaveStorageListDlg");

            PopUpAlarmDlg popupDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

            if (null != popupDlg)
            {
                popupDlg.Set(NTextManager.Instance.GetText("ERROR_NO_HAVE_FLEET"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            }
            return;
        }

        int nShipIndexCount = 0;

        List<Ship> sortingShipList = new List<Ship>();

        for (int j = 0; j < NrTSingleton<User>.Instance._ListShipInfo.Count; ++j)
        {
            if (null == NrTSingleton<User>.Instance._ListShipInfo[j])
                continue;

            if (NrTSingleton<User>.Instance._ListShipInfo[j].ShipUID <= 0)
                continue;

            sortingShipList.Add(NrTSingleton<User>.Instance._ListShipInfo[j]);
        }

        // The comparison is reversed, so higher kinds come first; kinds 3, 7, 5 become 7, 5, 3.
        sortingShipList.Sort(delegate (Ship a, Ship b) { return b.ShipKind.CompareTo(a.ShipKind); });

        for (int j = 0; j < sortingShipList.Count; ++j)
        {
            // Ships whose kind has no ShipInfo data get no row.
            Datas.ShipInfoData info = Datas.ShipInfo.Find(sortingShipList[j].ShipKind);

            // data가 없으면
            if (null == info)
                continue;

            // Checked again by UID. A ship that is found but is in a group or has a negative
            // m_posIndex is skipped, while a ship that is not found is kept.
            Ship shipInfo = NrTSingleton<User>.Instance.GetShipInfo(sortingShipList[j].ShipUID);

            // 선단 / 보관소에 있으면
            if (null != shipInfo)
            {
                if (shipInfo.ShipGroupID > 0L)
                    continue; // 종대 소속

                if (shipInfo.m_posIndex < 0)
                    continue; // 보관소
            }

            gridInfo = new GridItem_CaveInsertShipInfo(info);
            gridInfo.shipUID = sortingShipList[j].ShipUID;
            gridInfo.shipIndex = nShipIndexCount;

            // 배 대장 이름
            if (shipInfo == null)
            {
                Ship bunkerInfo = NrTSingleton<User>.Instance.GetBunkerShipInfo(sortingShipList[j].ShipUID);
                if (null == bunkerInfo)
                {
                    gridInfo.strName = NTextManager.Instance.GetText(info.Name);
                }
                else
                {
                    gridInfo.strName = bunkerInfo.GetShipName(true);
                }
            }
            else
            {
                gridInfo.strName = shipInfo.GetShipName(true);
            }

            listAllShip.Add(gridInfo);
        }

        // All rows are inserted at once at index 0, keeping the sorted order.
        _GridShip.InsertRange(0, listAllShip);
    }

    // 모든 아이템의 선택 상태를 해제
    public void SetAllNoSelect()
    {
        // 내가 갖고 있는 배 리스트가 없으면 빠져라
        if (0 == _GridShip._rollingObjManager.RollingObjList.Count)
            return;

        GridItem_CaveInsertShip gridItem = null;

        for (int i = 0; i < _GridShip._rollingObjManager.RollingObjList.Count; ++i)
        {
            // 리스트가 널이면 빠져라
            if (null == _GridShip._rollingObjManager.RollingObjList[i])
                continue;
            // Only instantiated rolling rows are visited, and only those holding a
            // GridItem_CaveInsertShip component are deselected.
            gridItem = _GridShip._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_CaveInsertShip>();

            // 그리드가 널이면 빠져라..
            if (null == gridItem)
                continue;
            gridItem.NoSelect();
        }
    }
    #endregion
}
