/*
 * Shows the player's protection log in an infinite scroll grid and loads more entries page by
 * page. BindUIControls finds the grid, and Init sets up its item template and end-of-list
 * callbacks. SetProtectionNoticeList copies every entry of the user's protection log list that the
 * grid does not hold yet. When the grid is scrolled past its end, RearOverCallback asks the server
 * for more entries after the last one loaded. It skips that request when SetMax has marked the
 * list complete or when the last refresh was under a second ago.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using NDream;
using FlatBuffers;

public class WarProtectionDlg : UIForm
{
    public enum Components : int
    {
        Button_Return = 0,
        Grid_Protectionlog = 1,
        Label_Description = 2,
    }

    /// <summary>
    /// Grid bound in BindUIControls; Init and every later method dereference it, so binding must
    /// happen first.
    /// </summary>
    private ScrollGrid.InfinityGrid _grid;


    private List<object> ObjectList = new List<object>();
    /// <summary>
    /// Latest snapshot of the user's log list, taken by SetProtectionNoticeList; RearOverCallback
    /// reads its last element as the paging pivot.
    /// </summary>
    private List<ProtectionLog> listProtectionLog;
    private bool _isMax = false;
    private float _refreshTime = 0f;

    public WarProtectionDlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<WarProtectionDlg.Components>();
        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Protectionlog);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>((Enum)WarProtectionDlg.Components.Button_Return, new EventDelegate.Callback(this.Click_Close));
    }

    protected void Click_Close()
    {
        Close();
    }
    public override void Init()
    {
        base.Init();

        // The template item is renamed, given its row component and deactivated before being
        // handed to the grid below.
        _grid._serializeInfo.item.name = "GridItem_Protectionlog";
        _grid._serializeInfo.item.AddComponent<GridItem_Protectionlog>();
        _grid._serializeInfo.item.SetActive(false);

        // Starts from an empty list; rows arrive later through InsertRange.
        _grid.Init(ObjectList, _grid._serializeInfo.item, new System.Type[0]);
        _grid.SetLimitOverCallback(FrontOverCallback, RearOverCallback);

        SetText(WarProtectionDlg.Components.Label_Description, NTextManager.Instance.GetText("UI_SHIELD_USE_OR_DESTROY_INFO"));
    }

    public override void Open()
    {
        base.Open();

        // Reopening clears the end-of-list flag so paging can resume.
        _isMax = false;
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
    }

    public void SetMax()
    {
        _isMax = true;
    }

    /// <summary>
    /// Appends only the new tail: if the grid holds 20 rows and the log list has 30 entries,
    /// entries 20 to 29 are wrapped and inserted at position 20. The two parameters are only
    /// logged.
    /// </summary>
    public void SetProtectionNoticeList(long pivotLogID, Int32 addCount)
    {
        WDebug.FLogWarning("GuildLogDlg.SetGuildNoticeList() pivotLogID[" + pivotLogID + "] addCount[" + addCount + "]");
        // Stamped before the empty check, so even an empty result starts the one-second throttle
        // in RearOverCallback.
        _refreshTime = Time.time;

        List<object> objectList = new List<object>();

        listProtectionLog = NrTSingleton<User>.Instance.GetProtectionLogList();
        if (listProtectionLog.Count < 1)
            return;

        int Count = _grid._dataManager._TotalDataCount;
        for (int index = Count; index < listProtectionLog.Count; ++index)
        {
            objectList.Add(new GridItem_Protectionlog_Info(listProtectionLog[index]));
        }
        _grid.InsertRange(Count, objectList);

    }

    public void FrontOverCallback()
    {

    }

    /// <summary>
    /// Example: a refresh at time 10.0 followed by reaching the end at 10.5 is ignored; at 11.2 a
    /// request goes out.
    /// </summary>
    public void RearOverCallback()
    {
        if (_isMax)
            return;

        if (Time.time - _refreshTime < 1.0f)
            return;

        WDebug.FLogWarning("GuildLogDlg.RearOverCallback()");

        ProtectionLog lastLog = null;
        if (listProtectionLog != null && listProtectionLog.Count > 0)
            lastLog = listProtectionLog[listProtectionLog.Count - 1];

        if (lastLog == null)
        {
            WDebug.FLogError("lastLog is null.");
            return;
        }

        // Requests the next page with the current user's UID, the last loaded log ID as pivot and
        // 0 as the third field.
        NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_PROTECTION_LOG_GET_REQ>
            (PROTOCOL.GAME.ID.ePACKET_ID.GS_PROTECTION_LOG_GET_REQ,
            PROTOCOL.GAME.ID.ePACKET_ID.GS_PROTECTION_LOG_GET_REQ, () =>
            {
                var packet = PROTOCOL.FLATBUFFERS.GS_PROTECTION_LOG_GET_REQ.CreateGS_PROTECTION_LOG_GET_REQ(
                    NFlatBufferBuilder.FBB,
                    NrTSingleton<User>.Instance.UID,
                    lastLog.logID,
                    0);
                return packet;
            },
            true);
    }
}
