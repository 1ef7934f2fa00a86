/*
 * Shows the player's hunting report mails in a scrolling grid, and when dismissed, empties the
 * grid, asks the server to delete the hunting reports and closes. Init sets up the row template
 * once, and each Open empties the grid and then refills it from the mailbox. The X button, the
 * Storage button and the backdrop all dismiss through the same clear, send and close order.
 */
using System.Collections.Generic;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using ScrollGrid;
using UnityEngine;

public class MailReport_MonterNoteDlg : UIForm
{
    public enum Components
    {
        Back_Collider,
        Button_x,
        Button_Storage,
        Grid_Report_Monster,
    }
    /// <summary>
    /// Assigned in BindUIControls and null until then, yet InitGrid, UpdateGrid and ClearGrid all
    /// dereference it.
    /// </summary>
    private InfinityGrid _monsterGrid = null;

    public MailReport_MonterNoteDlg() : base()
    {
    }
    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();
        _monsterGrid = this.GetControl<InfinityGrid>(Components.Grid_Report_Monster);

    }
    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
        this.BindEvent<UIButton>(Components.Button_x, Click_X);
        // The Storage button has the same handler as X, so it also deletes the reports.
        this.BindEvent<UIButton>(Components.Button_Storage, Click_X);
    }
    public override void Init()
    {
        base.Init();
        InitGrid();
    }
    public override void Open()
    {
        base.Open();
        // UpdateGrid inserts rather than replaces, so clearing first keeps a reopened dialog from
        // showing each row twice.
        ClearGrid();
        UpdateGrid();
    }
    public override void Close()
    {
        base.Close();
    }
    public void ChangeToReplayStage()
    {
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
        Close();
    }
    void InitGrid()
    {
        // The template is renamed, given the row component, then hidden so it does not show as a
        // row itself.
        _monsterGrid._serializeInfo.item.name = "GridItem_Note_Monster";
        _monsterGrid._serializeInfo.item.AddComponent<GridItem_Note_Monster>();
        _monsterGrid._serializeInfo.item.SetActive(false);
        _monsterGrid.Init(new List<object>(), _monsterGrid._serializeInfo.item);
    }
    public void UpdateGrid()
    {
        List<object> noteDatas = new List<object>();
        foreach (MAIL_HUNTING_INFO mail in NrTSingleton<User>.Instance.mailBox.GetHuntingMails())
        {
            noteDatas.Add(new GridItem_Note_MonsterInfo(mail));
        }
        // Inserting at index 0 puts the batch ahead of any existing rows; with three hunting mails
        // they become rows 0 to 2, and the jump scrolls to row 0.
        _monsterGrid.InsertRange(0, noteDatas);
        _monsterGrid.JumpOnTarget(0, true, true);
    }
    public void ClearGrid()
    {
        // Removes from index 0 as many entries as the grid holds, which leaves it empty; an empty
        // grid gives a count of 0.
        _monsterGrid.RemoveRange(0, _monsterGrid._dataManager._TotalDataCount);
    }

    void Send_Server_Report_Hunting_Delete()
    {
        // The request has no fields: the lambda only starts and ends an empty table on the shared
        // builder.
        FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;

        System.Func<object> newMsg = () =>
        {
            GS_MAIL_REPORT_HUNTING_DELETE_REQ.StartGS_MAIL_REPORT_HUNTING_DELETE_REQ(fbb);
            return GS_MAIL_REPORT_HUNTING_DELETE_REQ.EndGS_MAIL_REPORT_HUNTING_DELETE_REQ(fbb);
        };
        NFlatBufferBuilder.SendBytes<GS_MAIL_REPORT_HUNTING_DELETE_REQ>(ePACKET_ID.GS_MAIL_REPORT_HUNTING_DELETE_REQ, ePACKET_ID.GS_MAIL_REPORT_HUNTING_DELETE_REQ, newMsg, false);
    }

    void Click_X(GameObject sender)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // Passes the dialog and button names so a tutorial step waiting on this click can be
        // cleared.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this.gameObject.name, sender.name);

        ClearGrid();
        Send_Server_Report_Hunting_Delete();

        Close();
    }

    void OnClick_EmptySpace()
    {
        // Does the same as Click_X, but without the click sound or the tutorial notice.
        ClearGrid();
        Send_Server_Report_Hunting_Delete();

        Close();
    }
}
