/*
 * Lists guild work entries in a scrolling grid and lets the player support them all at once. Open
 * marks the user's support-list UI as active, refills the grid through AddItems and, if the grid
 * ends up empty, shows a no-reinforcement alarm and closes the dialog. Close clears the flag,
 * CloseProcess empties the grid, and Refresh reruns Open.
 */
using System.Collections.Generic;
using ScrollGrid;
using ValtaNix;
using UnityEngine;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;

public class GuildSupportDlg : UIForm
{
    InfinityGrid _grid;
	
	#region Define
	public enum Components
	{
        Button_Return,
        Button_AllSupport,
        Grid_LordList,
    }
	#endregion

	#region System Function
	public GuildSupportDlg()
	{
	}
	
	public override void Init()
	{
		base.Init();
        // The template row is named, given a GridItem_Timesupport component and hidden; the grid
        // starts with no data.
        _grid._serializeInfo.item.name = "GridItem_LordList";
        _grid._serializeInfo.item.AddComponent<GridItem_Timesupport>();
        _grid._serializeInfo.item.SetActive(false);
        List<object> data = new List<object>();
        _grid.Init(data, _grid._serializeInfo.item);
    }
	
	public override void BindUIControls()
	{
		base.BindUIControls();
		
		BindControl<Components>();
		
        _grid = GetControl<InfinityGrid>(Components.Grid_LordList);
    }
	
	public override void BindUIEvents()
	{
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, Click_Exit);
        BindEvent<UIButton>(Components.Button_AllSupport, Click_AllSupport);
    }
	
	public override void Open()
	{
        // Set before opening and cleared in Close, so the flag is true only while this dialog is
        // showing.
        NrTSingleton<User>.Instance.isActiveUI_GS_GUILD_WORK_SUPPORT_LIST_REQ = true;
        // When a previous form is open, the open and close tweens are skipped.
        if (UIFormManager.IsPrevUIFormOpen(this))
        {
            IsPlayTweenOpenClose = ePlayTween.SkipTween;
        }
        base.Open();
        AddItems();
        IsShowDlg();
    }

    public override void Refresh()
    {
        Open();
    }

    public override void Close()
    {
        NrTSingleton<User>.Instance.isActiveUI_GS_GUILD_WORK_SUPPORT_LIST_REQ = false;
        if (UIFormManager.IsPrevUIFormOpen(this))
        {
            IsPlayTweenOpenClose = ePlayTween.SkipTween;
        }
        base.Close();
	}
	
	public override void CloseProcess()
	{
		base.CloseProcess();
        // Clears every row so the next Open rebuilds the list from scratch.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }
	
	public override void UIUpdate()
	{
		base.UIUpdate();
	}
	#endregion

	#region Local Function
	void Click_Exit()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        this.Close();
	}
    void IsShowDlg()
    {
        // Runs after AddItems, so an empty list closes the dialog right after it opens and the
        // alarm is shown instead.
        if (_grid._dataManager._TotalDataCount < 1)
        {
            PopUpAlarmDlg alarm = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            alarm.Set(NTextManager.Instance.GetText("UI_GUILD_MESSAGE_NO_REINFORCEMENT_NOW"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            UIFormManager.Instance.CloseUIForm<GuildSupportDlg>("GuildSupportDlg");
        }
    }

    /// <summary>
    /// Rebuilds the rows: first every work of the current user, then other users' works whose
    /// SupportCount is below MaxSupportCount. Others' fully supported works are left out, while the
    /// user's own are always listed.
    /// </summary>
    void AddItems()
    {
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
        List<object> data = new List<object>();
        data.Clear();

        GridItem_TimesupportInfo temp = null;

        //내 임무 출력 
        for (int i = 0; i < NrTSingleton<GuildManager>.Instance.GetWorkCount(); i++)
        {
            if (NrTSingleton<GuildManager>.Instance.GetWorkInfoFromIndex(i).UserID == NrTSingleton<User>.Instance.UID)
            {
                temp = new GridItem_TimesupportInfo();
                temp.info = NrTSingleton<GuildManager>.Instance.GetWorkInfoFromIndex(i);
                data.Add(temp);
            }
        }

        //다른이의 임무 출력 
        for (int i = 0; i < NrTSingleton<GuildManager>.Instance.GetWorkCount(); i++)
        {
            if (NrTSingleton<GuildManager>.Instance.GetWorkInfoFromIndex(i).UserID != NrTSingleton<User>.Instance.UID)
            {
                PROTOCOL.COMMON.GUILD_WORK_INFO temp_info = NrTSingleton<GuildManager>.Instance.GetWorkInfoFromIndex(i);
                if (temp_info.SupportCount < temp_info.MaxSupportCount)
                {
                    temp = new GridItem_TimesupportInfo();
                    temp.info = temp_info;
                    data.Add(temp);
                }
            }
        }
        _grid.InsertRange(0, data);
    }

    /// <summary>
    /// Sends a SUPPORT_ALL request only when GetSupportWorkCnt for the user is positive; otherwise
    /// the click only plays the sound.
    /// </summary>
    void Click_AllSupport()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE);
        if (NrTSingleton<GuildManager>.Instance.GetSupportWorkCnt(NrTSingleton<User>.Instance.UID) > 0)
        {
            NFlatBufferBuilder.SendBytes<GS_GUILD_WORK_SUPPORT_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_ACK, () =>
            {
                object Body_Temp = GS_GUILD_WORK_SUPPORT_REQ.CreateGS_GUILD_WORK_SUPPORT_REQ(NFlatBufferBuilder.FBB, (sbyte)eMSG_TYPE.SUPPORT_ALL, 0);
                return Body_Temp;
            }, true);
        }
    }
    #endregion
}
