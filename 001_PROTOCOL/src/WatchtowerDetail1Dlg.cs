/*
 * Lists the ships of one rally in a scroll grid and can withdraw a supporting fleet after a yes/no
 * confirmation. Callers use SetRallyInfo to give the rally and user IDs, SetShip to fill the list
 * and SetVisibleWithdrawBtn to show or hide the withdraw button. OnCloseFunc can also be assigned.
 * CloseProcess resets the IDs, the grid and OnCloseFunc, so each opening needs fresh calls.
 */
using System;
using System.Collections.Generic;
using ValtaNix;
using FlatBuffers;

public class WatchtowerDetail1Dlg : UIForm
{
    public enum Components : int
    {
        Back_Collider = 0,
        Grid_ShipDetail = 1,
        Button_Close = 2,
        Button_Confirm = 3,
        Sprite_WindowBack2 = 4,
        Sprite_Frame = 5,
    }

    private ScrollGrid.InfinityGrid _grid;

    private List<object> _objs = new List<object>();
    private long _rallyID;
    private long _userID;
    /// <summary>
    /// Runs at most once, right after the withdraw request is sent; it is also cleared when the
    /// dialog closes.
    /// </summary>
    public Action OnCloseFunc;

    public WatchtowerDetail1Dlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<WatchtowerDetail1Dlg.Components>();
        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_ShipDetail);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Close, new EventDelegate.Callback(OnClick_Close));
        BindEvent<UIButton>(Components.Button_Confirm, new EventDelegate.Callback(OnClick_Withdraw));
        BindEvent<UIButton>(Components.Back_Collider, new EventDelegate.Callback(OnClick_EmptySpace));
    }

    public override void Init()
    {
        base.Init();

        _grid._serializeInfo.item.name = "GridItem_ShipDetail";
        _grid._serializeInfo.item.AddComponent<GridItem_ShipDetail>();
        _grid._serializeInfo.item.SetActive(false);

        // SetShip refills _objs and then rebuilds the grid's rows from it.
        _grid.Init(_objs, _grid._serializeInfo.item);
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
        _rallyID = 0;
        _userID = 0;
        ClearGrid();
        OnCloseFunc = null;
    }

    void OnClick_Close()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click",
            AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);
        Close();
    }

    void OnClick_EmptySpace()
    {
        Close();
    }
    void OnClick_Withdraw()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click",
           AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);
        // A rally ID of 0 means no rally was set, so the button does nothing.
        if (_rallyID != 0)
        {
            // These values are copied into locals because the confirmation lambda runs later. If
            // CloseProcess zeroes the fields first, the request still carries the IDs from the
            // moment of the click.
            long rallyID = _rallyID;
            long userID = _userID;
            MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
            dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_FIELD_MESSAGE_CONFIRM_RETURN_FLEET"),
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), () => {
                    // Sends the withdraw request carrying the captured rally and user IDs.
                    NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_WITHDRAW_REQ>
                        (PROTOCOL.GAME.ID.ePACKET_ID.GS_FLEET_SUPPORT_WITHDRAW_REQ,
                        PROTOCOL.GAME.ID.ePACKET_ID.GS_FLEET_SUPPORT_WITHDRAW_REQ, () =>
                        {
                            var packet = PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_WITHDRAW_REQ.CreateGS_FLEET_SUPPORT_WITHDRAW_REQ(
                                NFlatBufferBuilder.FBB,
                                rallyID,
                                userID);
                            return packet;
                        },
                        false);
                    // The callback is cleared after it runs, so a second confirmation cannot fire
                    // it again.
                    if (OnCloseFunc!=null)
                    {
                        OnCloseFunc();
                        OnCloseFunc = null;
                    }
                    Close();
                },
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"),
                null);
        }
    }

    public void SetRallyInfo(long rallyID, long userID)
    {
        _rallyID = rallyID;
        _userID = userID;
    }

    /// <summary>
    /// Grows the frame when the confirm button and the second back sprite are shown, and shrinks it
    /// when they are hidden.
    /// </summary>
    public void SetVisibleWithdrawBtn(bool bVisible)
    {
        if (bVisible)
        {
            GetControl<UISprite>(Components.Sprite_Frame).height = 834;
        }
        else
        {
            GetControl<UISprite>(Components.Sprite_Frame).height = 704;
        }
        GetGameObject(Components.Button_Confirm).SetActive(bVisible);
        GetGameObject(Components.Sprite_WindowBack2).SetActive(bVisible);
    }

    /// <summary>
    /// Sorts the caller's list in place by ShipKind, highest first (kinds 3, 7, 5 become 7, 5, 3).
    /// The list must not be null, because Count is read directly.
    /// </summary>
    public void SetShip(List<Ship> ship)
    {
        _objs.Clear();

        if (ship.Count > 0)
        {
            ship.Sort((s1, s2) =>
            {
                if (s1.ShipKind > s2.ShipKind)
                    return -1;
                else if (s1.ShipKind < s2.ShipKind)
                    return 1;

                return 0;
            });
            for (int i = 0; i < ship.Count; i++)
            {
                _objs.Add(new ShipDetailInfo
                {
                    ship = ship[i]
                });
            }

        }

        // Every existing row is removed before inserting, so an empty ship list leaves the grid
        // empty.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
        if (_objs.Count > 0)
            _grid.InsertRangeImmediate(0, _objs);
    }

    void ClearGrid()
    {
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }
}
