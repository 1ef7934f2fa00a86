/*
 * Shows the guild work entries the player can support in a scrolling grid, and sends a support
 * request from its button. Open sets a flag on the User singleton and rebuilds the grid through
 * AddItem. If no entries result, the button is disabled, the background is greyed and the no-work
 * label is shown. AddItem lists the player's own works first, then other members' works that still
 * have support slots. Close_End clears the flag, hides the scroll area and empties the grid.
 * InitGrid runs from Init and does nothing if _grid has not been bound yet.
 */
using UnityEngine;
using System.Collections.Generic;
using ValtaNix;
using DEFINE;
using PROTOCOL;
using FlatBuffers;

public class GuildCooperationSupportControl : UIControl
{
    public enum Components
    {
        Scroll_Timesupport,
        Button,
        Sprite_Background,
        Grid_Timesupport,
        Label_Nowork,
    }

    /// <summary>
    /// Virtualised grid whose data manager holds one GridItem_TimesupportInfo per row;
    /// _TotalDataCount serves as the row count throughout.
    /// </summary>
    ScrollGrid.InfinityGrid _grid = null;
    GameObject _ObjectTimesupport = null;

    UIButton _ButtonSupport = null;

    public GuildCooperationSupportControl()
        : base()
    { }
    public override void Init(GameObject owner)
    {
        base.Init(owner);
        InitGrid();
    }
    protected override void InitControls()
    {
        this.BindControl<Components>();

        _ObjectTimesupport = GetGameObject(Components.Scroll_Timesupport);
        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Timesupport);

        _ButtonSupport = GetControl<UIButton>(Components.Button);
    }
    protected override void InitEvents()
    {
        base.InitEvents();
        this.BindEvent<UIButton>(Components.Button, Click_Support);
    }
    public override void Open()
    {
        base.Open();

        // This flag stays true only between Open and Close_End, which resets it.
        NrTSingleton<User>.Instance.isActiveUI_GS_GUILD_WORK_SUPPORT_LIST_REQ = true;

        _ObjectTimesupport.SetActive(true);

        int totalCount = AddItem();

        // totalCount is the grid's data count after the rebuild, so zero means no work passed the
        // filters in AddItem.
        if (totalCount < 1)
        {
            _ButtonSupport.enabled = false;
            GetControl<UISprite>(Components.Sprite_Background).gray = true;
            SetActive(Components.Label_Nowork, true);
        }
        else
        {
            _ButtonSupport.enabled = true;
            GetControl<UISprite>(Components.Sprite_Background).gray = false;
            SetActive(Components.Label_Nowork, false);
        }

        // Scrolls back to the first row after every rebuild.
        _grid.JumpOnTarget(0, false, true);
    }
    public override void Close()
    {
        base.Close();
    }
    public override void Close_End()
    {
        base.Close_End();

        NrTSingleton<User>.Instance.isActiveUI_GS_GUILD_WORK_SUPPORT_LIST_REQ = false;

        SetActive(Components.Label_Nowork, false);
        _ObjectTimesupport.SetActive(false);
        ClearGridItem();
    }

    void ClearGridItem()
    {
        // Removes every data entry from index 0 through the current total; AddItem calls this
        // before refilling, and Close_End calls it on close.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }
    void InitGrid()
    {
        if (null == _grid)
            return;

        // The serialized row template is renamed, given the row behaviour and hidden before being
        // passed to Init with an empty data list; AddItem fills the rows later.
        GameObject item = _grid._serializeInfo.item;
        item.name = ("GridItem_Timesupport");
        item.AddComponent<GridItem_Timesupport>();
        item.SetActive(false);

        List<System.Object> listGridItem = new List<System.Object>();
        _grid.Init(listGridItem, item);
    }
    /// <summary>
    /// Makes two passes over GuildManager's work list: the first keeps works whose UserID is the
    /// player's UID, with no limit check, and the second keeps other users' works only while
    /// SupportCount &lt; MaxSupportCount. Example: works [A other 2/3, B own 3/3, C other 3/3] give
    /// rows [B, A]; C is skipped because it is full.
    /// </summary>
    int AddItem()
    {
        ClearGridItem();

        List<System.Object> listGridItem = new List<System.Object>();
        listGridItem.Clear();

        GridItem_TimesupportInfo info = null;

        for (int i = 0; i < NrTSingleton<GuildManager>.Instance.GetWorkCount(); ++i)
        {
            if (NrTSingleton<GuildManager>.Instance.GetWorkInfoFromIndex(i).UserID == NrTSingleton<User>.Instance.UID)
            {
                info = new GridItem_TimesupportInfo();
                info.info = NrTSingleton<GuildManager>.Instance.GetWorkInfoFromIndex(i);
                if (null == info || null == info.info)
                    continue;
                listGridItem.Add(info);
            }
        }

        for (int i = 0; i < NrTSingleton<GuildManager>.Instance.GetWorkCount(); ++i)
        {
            if (NrTSingleton<GuildManager>.Instance.GetWorkInfoFromIndex(i).UserID != NrTSingleton<User>.Instance.UID)
            {
                PROTOCOL.COMMON.GUILD_WORK_INFO work_info = NrTSingleton<GuildManager>.Instance.GetWorkInfoFromIndex(i);

                if (work_info.SupportCount >= work_info.MaxSupportCount)
                {
                    continue;
                }

                info = new GridItem_TimesupportInfo();
                info.info = work_info;
                listGridItem.Add(info);
            }
        }

        // The grid was emptied at the start, so inserting at index 0 makes these the only rows, in
        // list order.
        _grid.InsertRange(0, listGridItem);

        return _grid._dataManager._TotalDataCount;
    }
    void Click_Support()
    {
        //  클릭 사운드
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_T_guildsupport", AudioManager.ePlayType.FORCE);

        // The request goes out only when GuildManager reports a positive support-work count for
        // the player's UID; otherwise the click only plays the sound.
        if (0 < NrTSingleton<GuildManager>.Instance.GetSupportWorkCnt(NrTSingleton<User>.Instance.UID))
        {
            FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_WORK_SUPPORT_ACK, () =>
            {
                return PROTOCOL.FLATBUFFERS.GS_GUILD_WORK_SUPPORT_REQ.CreateGS_GUILD_WORK_SUPPORT_REQ(NFlatBufferBuilder.FBB, 1, 0L);
            }
            , true);
        }
    }
}
