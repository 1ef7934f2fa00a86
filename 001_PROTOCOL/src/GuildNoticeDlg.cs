/*
 * Displays the guild's notices in an infinity-scroll grid and leads to the writing dialog. Init
 * turns the grid template into a GridItem_NoticeBoard row and binds it to listGridItem once. Open
 * only decides whether the write button shows (rank 4 or higher). Rows come from
 * SetGuildNoticeList, are cleared by CloseProcess, and are removed one at a time by DeleteNotice.
 * Writing requires a guild id and, at 10 or more rows, a yes in a confirmation box.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using DG.Tweening;

public class GuildNoticeDlg : UIForm
{
    public enum Components
    {
        Button_Return,
        Button_Write,

        Grid_GuildNoticeDlg
    }

    // list
    ScrollGrid.InfinityGrid _grid;
    List<GuildNotice> listGuildNotice;

    List<object> listGridItem = new List<object>();
    /// <summary>
    /// Reused buffer of row infos; SetGuildNoticeList clears it before building new rows.
    /// </summary>
    List<object> addList = new List<object>();

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_GuildNoticeDlg);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Return, Click_Exit);
        BindEvent<UIButton>(Components.Button_Write, Click_Write);
    }

    public override void Init()
    {
        base.Init();
        _grid._serializeInfo.item.name = "GridItem_NoticeBoard";
        _grid._serializeInfo.item.AddComponent<GridItem_NoticeBoard>();
        _grid._serializeInfo.item.SetActive(false);
        _grid.Init(listGridItem, _grid._serializeInfo.item);
    }

    public override void Open()
    {
        base.Open();

        // 길드의 권한에 따라 작성 버튼 활성화/비활성화
        bool visible = (NrTSingleton<User>.Instance.GuildMemberRank >= 4) ? true : false;
        SetActive(Components.Button_Write, visible);
    }

    public override void CloseProcess()
    {
        base.CloseProcess();

        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }

    public void SetGuildNoticeList()
    {
        addList.Clear();

        listGuildNotice = NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildNoticeList();
        // With no notices the method stops before clearing the grid, so earlier rows stay visible.
        if (listGuildNotice.Count < 1)
            return;

        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
        for (int i = 0; i < listGuildNotice.Count; ++i)
        {
            // Rows follow the guild's notice order. After insertion at the top, the view jumps to
            // row 0.
            addList.Add(new GridItem_NoticeBoard_Info(listGuildNotice[i]));
        }

        _grid.InsertRange(0, addList);
        _grid.JumpOnTarget(0, false, true);
    }

    public void DeleteNotice(int index)
    {
        // A negative index is skipped; indexes past the end are not checked here.
        if (index < 0)
            return;

        _grid.RemoveRange(index, 1);
    }

    private void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        UIFormManager.Instance.CloseUIForm<GuildNoticeDlg>("GuildNoticeDlg");
    }

    private void Click_Write()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        if (NrTSingleton<User>.Instance.GUILDID <= 0)
            return;

        // The row count in the grid sets the limit: at 10 or more, WriteNotice runs only from the
        // yes button, and no gives no callback; below 10 it runs at once.
        if (_grid._dataManager._TotalDataCount >= 10)
        {
            MessageBoxDlg msgBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
            msgBox.Set(string.Empty, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_NOTICE_ALERT_FULL")
                , ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), WriteNotice
                , ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"));
            msgBox.Open();
        } else
        {
            WriteNotice();
        }
    }

    private void WriteNotice()
    {
        UIFormManager.Instance.OpenUIForm<GuildNoticeWriteDlg>("GuildNoticeWriteDlg", "UI Root", true);
    }
}
