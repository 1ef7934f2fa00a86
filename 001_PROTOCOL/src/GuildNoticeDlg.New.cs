/*
 * Shows the guild notice board in an infinity-scroll grid and opens the notice writing dialog.
 * Init binds a GridItem_NoticeBoard row template to listGridItem once. Rows are filled only by
 * SetGuildNoticeList, since Open just shows the write button for member rank 4 or higher.
 * CloseProcess empties the grid, and DeleteNotice removes one row by index. Writing needs a guild
 * id, and once 10 or more rows exist it first asks for confirmation.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using DG.Tweening;

class GuildNoticeDlg_new : UIForm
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
    /// Scratch list that is cleared and refilled on each SetGuildNoticeList call before being
    /// inserted into the grid.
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
        // An empty notice list returns before RemoveRange, so any rows already in the grid remain.
        if (listGuildNotice.Count < 1)
            return;

        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
        for (int i = 0; i < listGuildNotice.Count; ++i)
        {
            // One row is built per notice, in the guild's list order, then all are inserted at the
            // top and the view jumps to the first.
            addList.Add(new GridItem_NoticeBoard_Info(listGuildNotice[i]));
        }

        _grid.InsertRange(0, addList);
        _grid.JumpOnTarget(0, false, true);
    }

    public void DeleteNotice(int index)
    {
        // Negative indexes are ignored. The upper bound is left to the grid.
        if (index < 0)
            return;

        _grid.RemoveRange(index, 1);
    }

    private void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        UIFormManager.Instance.CloseUIForm<GuildNoticeDlg_new>("GuildNoticeDlg_new");
    }

    private void Click_Write()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        if (NrTSingleton<User>.Instance.GUILDID <= 0)
            return;

        // The decision uses rows currently in the grid: 10 rows asks first, while 9 opens the
        // writer directly.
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
