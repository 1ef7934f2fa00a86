/*
 * Shows the player's gathering ("picking") report mails in a scrolling grid, and when dismissed,
 * empties it, asks the server to delete those reports and closes. Once closing ends, Close_End
 * opens the hunting report dialog if hunting mails remain, then has the main bottom dialog recheck
 * report mail. Open fills the grid without clearing it first, and the dismiss paths empty it
 * before closing.
 */
using System.Collections.Generic;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using ScrollGrid;
using UnityEngine;

public class MailReport_ResourcesNoteDlg : UIForm
{
    public enum Components
    {
        Back_Collider,
        Grid_ResourcesNote,
        Button_x,
        Button_Storage
    }

    /// <summary>
    /// Assigned in BindUIControls; InitGrid, UpdateGrid and ClearGrid dereference it, so binding
    /// must come first.
    /// </summary>
    private InfinityGrid _resourceGrid = null;

    public MailReport_ResourcesNoteDlg() : base()
    {
    }
    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();
        _resourceGrid = this.GetControl<InfinityGrid>(Components.Grid_ResourcesNote);
    }
    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_x, Click_X);
        // The Storage button shares the X handler, so it also sends the delete request.
        this.BindEvent<UIButton>(Components.Button_Storage, Click_X);
        this.BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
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
    }
    public override void Close()
    {
        base.Close();
    }
    public override void Close_End()
    {
        base.Close_End();
        // Reports are thus shown in a fixed sequence: resources first, then hunting, only when the
        // mailbox has hunting mails.
        if (NrTSingleton<User>.Instance.mailBox.HasHuntingMails() == true)
        {
            MailReport_MonterNoteDlg dlg = UIFormManager.Instance.GetUIForm<MailReport_MonterNoteDlg>("MailReport_MonterNoteDlg", "UI Root");
            dlg.Open();
        }

        // Runs whether or not the hunting dialog was opened; skipped only if the main bottom form
        // is not found.
        MainBottomDlg mainBottomDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root");
        if (null != mainBottomDlg)
        {
            mainBottomDlg.CheckReportMail();
        }
    }

    void InitGrid()
    {

        // The template is renamed, given the row component and hidden so it never shows as a row;
        // the grid starts with no data.
        _resourceGrid._serializeInfo.item.name = "GridItem_Note_Resource";
        _resourceGrid._serializeInfo.item.AddComponent<GridItem_Note_Resource>();
        _resourceGrid._serializeInfo.item.SetActive(false);
        _resourceGrid.Init(new List<object>(), _resourceGrid._serializeInfo.item);

    }

    void UpdateGrid()
    {
        List<object> noteDatas = new List<object>();
        foreach (MAIL_PICKING_INFO mail in NrTSingleton<User>.Instance.mailBox.GetPickingMails())
        {
            noteDatas.Add(new GridItem_Note_ResourceInfo(mail));
        }
        // Inserting at index 0 puts the new rows ahead of any already present, and the jump
        // scrolls to the first row.
        _resourceGrid.InsertRange(0, noteDatas);
        _resourceGrid.JumpOnTarget(0, true, true);
    }

    void ClearGrid()
    {
        // Removes every entry from index 0 onward, leaving the grid empty, which is a removal of 0
        // entries if already empty.
        _resourceGrid.RemoveRange(0, _resourceGrid._dataManager._TotalDataCount);
    }

    void Send_Server_Report_Picking_Delete()
    {
        // The request carries no fields; only an empty table is started and ended on the shared
        // builder.
        FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;

        System.Func<object> newMsg = () =>
        {
            GS_MAIL_REPORT_PICKING_DELETE_REQ.StartGS_MAIL_REPORT_PICKING_DELETE_REQ(fbb);
            return GS_MAIL_REPORT_PICKING_DELETE_REQ.EndGS_MAIL_REPORT_PICKING_DELETE_REQ(fbb);
        };
        NFlatBufferBuilder.SendBytes<GS_MAIL_REPORT_PICKING_DELETE_REQ>(ePACKET_ID.GS_MAIL_REPORT_PICKING_DELETE_REQ, ePACKET_ID.GS_MAIL_REPORT_PICKING_DELETE_REQ, newMsg, false);
    }

    /// <summary>
    /// Takes no sender and sends no tutorial notice, unlike the hunting dialog's handler.
    /// </summary>
    void Click_X()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        ClearGrid();
        Send_Server_Report_Picking_Delete();

        Close();
    }

    void OnClick_EmptySpace()
    {
        // Same as Click_X without the click sound.
        ClearGrid();
        Send_Server_Report_Picking_Delete();

        Close();
    }
}
