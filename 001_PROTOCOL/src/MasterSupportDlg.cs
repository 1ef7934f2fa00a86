/*
 * Shows a dialog that lists which of the user's master kinds can be given as a support buff to a
 * target user, and sends a give request for them. The same filter runs in three places: when the
 * dialog opens, when the grid rows are built, and when the support button is pressed. For each
 * master, that filter reads the target's current level and already-supported level and asks
 * CanGive. Init must run before Open, because the grid control is set up in Init and then filled
 * in Open.
 */
using ScrollGrid;

public class MasterSupportDlg : UIForm
{
    public enum Components
    {
        Grid_SupportLv,
        Button_Support,
        Button_X,
    }

    /// <summary>
    /// Assigned in InitGrid during Init, and UpdateGrid expects it to be set by the time Open calls
    /// it.
    /// </summary>
    private InfinityGrid _grid = null;

    //--------------------------------------------------------------------
    // UIForm Funcs.
    //--------------------------------------------------------------------
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    //--------------------------------------------------------------------
    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_X, Click_X);
        BindEvent<UIButton>(Components.Button_Support, Click_Support);
    }

    //--------------------------------------------------------------------
    public override void Init()
    {
        base.Init();

        InitGrid();
    }

    //--------------------------------------------------------------------
    public override void Open()
    {
        base.Open();

        // When no kind qualifies, a failure message is shown and the dialog closes before the grid
        // is filled.
        var kinds = GetSupportKinds();

        if (null == kinds ||
            kinds.Count == 0)
        {
            PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("MASTER_MSG_BUFF_SUPPORT_FAIL"));

            Close();
            return;
        }

        UpdateGrid();
    }

    //--------------------------------------------------------------------
    public override void Close()
    {
        base.Close();
    }

    //--------------------------------------------------------------------
    // Click Funcs.
    //--------------------------------------------------------------------
    private void Click_X()
    {
        Close();
    }

    //--------------------------------------------------------------------
    private void Click_Support()
    {
        // The kinds are computed again at click time rather than read from the grid rows, so the
        // request uses the target's current levels; when the list is empty, nothing is sent.
        var kinds = GetSupportKinds();

        if (null == kinds ||
            kinds.Count == 0)
        {
            return;
        }

        // Captures kinds and builds the request from MasterLvDlg.TargetUserID plus a vector of the
        // kinds, handing SendBytes a builder rather than a finished packet.
        var createPacket = new System.Func<object>(() =>
        {
            return PROTOCOL.FLATBUFFERS.GS_MASTER_BUFF_GIVE_REQ.CreateGS_MASTER_BUFF_GIVE_REQ(
                FlatBuffers.NFlatBufferBuilder.FBB, MasterLvDlg.TargetUserID,
                PROTOCOL.FLATBUFFERS.GS_MASTER_BUFF_GIVE_REQ.CreateMasterKindsVector(
                    FlatBuffers.NFlatBufferBuilder.FBB, kinds.ToArray()));
        });

        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_MASTER_BUFF_GIVE_REQ>(
            PROTOCOL.GAME.ID.ePACKET_ID.GS_MASTER_BUFF_GIVE_REQ,
            PROTOCOL.GAME.ID.ePACKET_ID.GS_MASTER_BUFF_GIVE_REQ, createPacket, false);
    }

    //--------------------------------------------------------------------
    // Inner Logic Funcs.
    //--------------------------------------------------------------------
    private void InitGrid()
    {
        _grid = GetControl<InfinityGrid>(Components.Grid_SupportLv);
        if (null == _grid)
            return;

        // The template item is renamed, given the row component and hidden before the grid is
        // initialised with an empty list.
        _grid._serializeInfo.item.name = "GridItem_MasterSupport";
        _grid._serializeInfo.item.AddComponent<GridItem_MasterSupport>();
        _grid._serializeInfo.item.SetActive(false);
        _grid.Init(new System.Collections.Generic.List<object>(), _grid._serializeInfo.item, new System.Type[0]);
    }

    //--------------------------------------------------------------------
    private void UpdateGrid()
    {
        // Rows use the same filter as GetSupportKinds, so a master of kind 5 that passes CanGive
        // shows as a row and is also sent as 5.
        _grid.Clear();

        var supportRows = new System.Collections.Generic.List<object>();
        foreach (var master in NrTSingleton<User>.Instance.MasterContainer.Masters)
        {
            var curLv = NrTSingleton<User>.Instance.TargetMasters.GetMasterLevel(master.Kind);
            var supportedLv = NrTSingleton<User>.Instance.TargetSupportedMasters.GetMasterLevel(master.Kind);
            if (master.CanGive(curLv, supportedLv))
                supportRows.Add(new GridItem_MasterSupportInfo(master.Kind));
        }

        _grid.InsertRange(0, supportRows);
        // Scrolls back to the first row after the rows are inserted at index 0.
        _grid.JumpOnTarget(0, true, true);
    }

    //--------------------------------------------------------------------
    private System.Collections.Generic.List<int> GetSupportKinds()
    {
        // Returns a new list that is empty rather than null when no master qualifies.
        var supportKinds = new System.Collections.Generic.List<int>();
        foreach (var master in NrTSingleton<User>.Instance.MasterContainer.Masters)
        {
            var curLv = NrTSingleton<User>.Instance.TargetMasters.GetMasterLevel(master.Kind);
            var supportedLv = NrTSingleton<User>.Instance.TargetSupportedMasters.GetMasterLevel(master.Kind);
            if (master.CanGive(curLv, supportedLv))
                supportKinds.Add(master.Kind);
        }

        return supportKinds;
    }
}
