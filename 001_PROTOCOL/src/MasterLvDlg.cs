/*
 * Shows the grid of master categories for either the local user or another user. The static mode
 * and TargetUserID are set by OpenWithMode, read by the static MasterContainer property to choose
 * the data source, and reset to MINE and 0 on Close. Because they are static, every instance and
 * any outside caller see the same values. Send_Server_Master_List_Get requests another user's
 * master list from the server.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using ScrollGrid;

public class MasterLvDlg : UIForm
{
    public enum Components
    {
        Button_Return,
        Button_BuffSupport,
        Grid_MasterItem,
        Anchor_Bottom,
    }

    // OpenMode와 연관있다.
    public enum OpenMode
    {
        MINE,
        TARGET,
    }

    /// <summary>
    /// Set by OpenWithMode and reset to 0 when the dialog closes.
    /// </summary>
    public static long TargetUserID = 0;

    private ScrollGrid.InfinityGrid _masterGrid;

    private static OpenMode _openMode = OpenMode.MINE;

    #region Interface
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_Return, Click_Return);
        this.BindEvent<UIButton>(Components.Button_BuffSupport, Click_BuffSupport);
    }

    public override void Init()
    {
        base.Init();
        InitGrid();
    }

    public override void Open()
    {
        base.Open();
        UpdateGrid();

        // MasterSupportDlg 가 Bottom 위에 띄워짐 -> Mine이면 아래 가림.
        SetActive(Components.Anchor_Bottom, _openMode != OpenMode.MINE);
    }

    public override void Close()
    {
        base.Close();
        _openMode = OpenMode.MINE;
        TargetUserID = 0;
    }

    public override void Close_End()
    {
        base.Close_End();
    }
    #endregion

    /// <summary>
    /// Returns the user's own masters in MINE mode and the loaded target masters in any other mode.
    /// </summary>
    public static MasterContainer MasterContainer
    {
        get
        {
            if (_openMode == OpenMode.MINE)
                return NrTSingleton<User>.Instance.MasterContainer;
            else
            {
                return NrTSingleton<User>.Instance.TargetMasters;
            }
        }
    }

    #region Button Event
    public void OpenWithMode(OpenMode mode, long targetUserID)
    {
        // The mode must be set before Open, because Open shows or hides the bottom anchor from it.
        _openMode = mode;
        TargetUserID = targetUserID;
        Open();
    }

    private void Click_Return()
    {
        Close();
    }

    private void Click_BuffSupport()
    {
        // The support dialog opens only when viewing another user's masters.
        if (_openMode == OpenMode.MINE)
            return;

        UIFormManager.Instance.OpenUIForm<MasterSupportDlg>("MasterSupportDlg", "UI Root");
    }
    #endregion

    #region Grid

    /// <summary>
    /// 그리드 초기화
    /// </summary>
    private void InitGrid()
    {
        _masterGrid = GetControl<InfinityGrid>(Components.Grid_MasterItem);
        if (_masterGrid == null)
            return;

        _masterGrid._serializeInfo.item.name = "GridItem_Master";
        _masterGrid._serializeInfo.item.AddComponent<GridItem_Master>();
        _masterGrid._serializeInfo.item.SetActive(false);
        _masterGrid.Init(new List<object>(), _masterGrid._serializeInfo.item);
    }

    /// <summary>
    /// 그리드 갱신
    /// </summary>
    private void UpdateGrid()
    {
        // Clears the grid first so reopening does not add a second set of rows.
        _masterGrid.Clear();

        Dictionary<int, Datas.MasterCategoryInfo> categories = Datas.MasterLevel.GetCategories();
        if (categories == null || categories.Count == 0)
            return;

        List<object> masterItems = new List<object>();

        var e = categories.GetEnumerator();
        while (e.MoveNext())
        {
            // One row per category key. Each row builds its own content from that key.
            masterItems.Add(new GridItem_MasterInfo(e.Current.Key));
        }

        _masterGrid.InsertRange(0, masterItems);
        _masterGrid.CenterOnTarget(0);
    }

    #endregion

    #region Network
    /// <summary>
    /// 타겟 마스터 정보 불러오기
    /// 원래 전투병 정보가 있던 곳.
    /// </summary>
    /// <param name="targetUserID"></param>
    public static void Send_Server_Master_List_Get(Int64 targetUserID)
    {
        // A request for the local user's own ID is dropped without sending.
        if (targetUserID == NrTSingleton<User>.Instance.UID)
            return;

        // The builder is passed as a delegate, so SendBytes builds the request body when it sends.
        Func<object> func = delegate ()
        {
            NFlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
            return GS_MASTER_TARGET_LIST_GET_REQ.CreateGS_MASTER_TARGET_LIST_GET_REQ(fbb, targetUserID);
        };

        NFlatBufferBuilder.SendBytes<GS_MASTER_TARGET_LIST_GET_REQ>(
           PROTOCOL.GAME.ID.ePACKET_ID.GS_MASTER_TARGET_LIST_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_MASTER_TARGET_LIST_GET_REQ, func);
    }
    #endregion
}
