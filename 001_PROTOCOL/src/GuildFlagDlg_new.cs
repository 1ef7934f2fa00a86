/*
 * Builds a guild flag editor from two infinite scrolling grids, one of flag backgrounds and one of
 * symbols, with tabs that switch which grid is visible. Open fills both grids from the data
 * tables, marks the guild's current flag and symbol as selected, and jumps each grid to it. Only
 * after that jump does scrolling count as choosing: the centering callbacks then update the
 * selection, the preview sprites and whether Confirm is enabled. Confirm checks gold, asks for
 * confirmation, and sends a guild update request that carries the chosen flag and symbol along
 * with the guild's other current settings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class GuildFlagDlg_new : UIForm
{

    #region Variable
    /// <summary>
    /// Tab indexes. Max sizes the on/off arrays, so a new tab needs an entry before Max and
    /// matching On/Off controls.
    /// </summary>
    public enum KindTab
    {
        GuildMark = 0,
        GuildSymbol,
        Max,
    }

    /// <summary>
    /// Bound control names. The _On and _Off entries must stay in KindTab order and stay next to
    /// each other, because BindUIControls reaches them by offset.
    /// </summary>
    public enum Components
    {
        Button_Return = 0,
        ScrollView_Flag,
        ScrollView_Symbol,
        Grid_Flag,
        Grid_Symbol,
        Button_Cancel,
        Button_Confirm,
        Sprite_Gold,
        Label_Confirm,
        Label_GoldNum,
        Tab_Guildmark,
        Tab_Guildsymbol,
        Guildmark_On,
        Guildsymbol_On,
        Guildmark_Off,
        Guildsymbol_Off,
        Sprite_GuildMark,
        Sprite_Guild_Symbol,
    }

    #region Variable(InfiniteGrid)

    /// <summary>
    /// Backing data for the flag grid: handed to flagGrid.Init and filled with
    /// GuildFlagGridItemInfo rows by AddItem.
    /// </summary>
    private List<System.Object> listGridItem = new List<object>();
    /// <summary>
    /// Backing data for the symbol grid, filled with GridItem_GuildSymbolInfo rows by AddItem.
    /// </summary>
    private List<System.Object> listSymbolItem = new List<object>();

    private ScrollGrid.InfinityGrid flagGrid;
    private ScrollGrid.InfinityGrid symbolGrid;

    #endregion

    /// <summary>
    /// Flag row the player has centered, or null. BG falls back to the guild's current flag while
    /// it is null.
    /// </summary>
    private GuildFlagGridItemInfo selectedInfo;
    /// <summary>
    /// Symbol row the player has centered, or null. SYMBOL falls back to the guild's current symbol
    /// while it is null.
    /// </summary>
    private GridItem_GuildSymbolInfo selectedSymbolInfo;

    /// <summary>
    /// On-state tab objects, indexed by KindTab.
    /// </summary>
    private GameObject[] _TabOn = new GameObject[(int)KindTab.Max];
    private GameObject[] _TabOff = new GameObject[(int)KindTab.Max];

    // << INFINITE_LIST
    private GameObject _centerObject = null;     // 중앙에 위치한 ITEM
    /// <summary>
    /// Set to true only in SetCenter, and nothing in this class sets it back to false.
    /// </summary>
    private bool _isOpenComplete = false;        // OPEN 연출까지 완료 후 중앙 아이템 선정하기 위한 BOOL
    // >>

    // tween을 주기 위해 선언
    private UISprite t_spriteMainBack;
    private UISprite t_spriteSymbol;
    #endregion


    #region Implement abstract functions
    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();

        flagGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Flag);
        symbolGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Symbol);

        t_spriteMainBack = GetControl<UISprite>(Components.Sprite_GuildMark);
        t_spriteSymbol = GetControl<UISprite>(Components.Sprite_Guild_Symbol);

        // Reaches each tab's pair by offset from the first entry. For example, i = 1 gives
        // Guildmark_On + 1 = Guildsymbol_On.
        for (int i = 0; i < (int)KindTab.Max; ++i)
        {
            _TabOn[i] = GetGameObject((Components)((int)Components.Guildmark_On + i));
            _TabOff[i] = GetGameObject((Components)((int)Components.Guildmark_Off + i));
        }
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_Return, new EventDelegate.Callback(this.OnClick_Exit));
        this.BindEvent<UIButton>(Components.Button_Confirm, new EventDelegate.Callback(this.OnClickConfirm));
        this.BindEvent<UIButton>(Components.Button_Cancel, new EventDelegate.Callback(this.OnClick_Exit));

        this.BindEvent<UIButton>(Components.Tab_Guildmark, new EventDelegate.Callback(this.Click_Tab_Mark));
        this.BindEvent<UIButton>(Components.Tab_Guildsymbol, new EventDelegate.Callback(this.Click_Tab_Symbol));
    }

    /// <summary>
    /// Prepares each grid's template item before the grid is initialised with it: it is renamed,
    /// given its item component and hidden. Each grid is tied to its backing list and its centering
    /// callback.
    /// </summary>
    public override void Init()
    {
        base.Init();

        // << INFINITE_LIST
        selectedInfo = null;
        selectedSymbolInfo = null;

        // The template must carry GuildFlagGridItem, because OnCenterCallback_Flag returns early
        // for centered objects that lack it.
        flagGrid._serializeInfo.item.name = "GridItem_Flag";
        flagGrid._serializeInfo.item.AddComponent<GuildFlagGridItem>();
        flagGrid._serializeInfo.item.SetActive(false);

        flagGrid.AddOnCenterCallback(OnCenterCallback_Flag);
        flagGrid.Init(listGridItem, flagGrid._serializeInfo.item);
        

        symbolGrid._serializeInfo.item.name = "GridItem_Symbol";
        symbolGrid._serializeInfo.item.AddComponent<GridItem_GuildSymbol>();
        symbolGrid._serializeInfo.item.SetActive(false);

        symbolGrid.AddOnCenterCallback(OnCenterCallback_Symbol);
        symbolGrid.Init(listSymbolItem, symbolGrid._serializeInfo.item);
        // >>
    }

    public override void Open()
    {
        base.Open();

        // Hides the main UI while the dialog is open. CloseProcess shows it again.
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);

        // Formats the cost with group separators, so 10000 shows as "10,000".
        SetText(Components.Label_GoldNum, Datas.ConstInfo.GuildChangeFlagGold.ToString("#,##0"));
        // Grids must hold data before SetCenter jumps into them. AddItem also presets both
        // selections to the guild's current ids.
        AddItem();

        SetCenter( NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildFlagBG(), NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildSymbol());

        // Always opens on the flag tab, whatever tab was active when the dialog was last closed.
        Click_Tab_Mark();
        Set_Button();

    }

    /// <summary>
    /// When no flag is selected, empties the flag grid. It re-enables the main UI only if no
    /// earlier form is still open beneath this one. It then shows the guild menu, if one exists,
    /// and opens and shows the manage dialog.
    /// </summary>
    public override void CloseProcess()
    {
        base.CloseProcess();
        if (selectedInfo == null)
        {
            // << INFINITE_LIST
            flagGrid.RemoveRange(0, flagGrid._dataManager._TotalDataCount);     // 정보창 초기화
            // >>
        }

        // 아래에 next ui가 없는 경우만 main ui를 활성화 시킵니다.
        if (UIFormManager.IsPrevUIFormOpen(this) == false)
        {
            PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
        }

        GuildMenuDlg_new gm = UIFormManager.Instance.FindUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");
        GuildManageDlg gManage = UIFormManager.Instance.OpenUIForm<GuildManageDlg>("GuildManageDlg", "UI Root", true);
        if (null != gm)
        {
            gm.Show();
        }

        if(null != gManage)
        {
            gManage.Show();
        }
    }


    /// <summary>
    /// Runs when the flag grid centers an object. It ignores calls before SetCenter has finished,
    /// objects without a GuildFlagGridItem, and re-centering of the flag that is already selected.
    /// Otherwise it records the object and its info, resets item scales, and refreshes the Confirm
    /// state and the preview.
    /// </summary>
    private void OnCenterCallback_Flag(GameObject centeredObject)
    {
        if (centeredObject == null)
            return;

        if(!_isOpenComplete)
            return;

        GuildFlagGridItem guildFlagGridItem = centeredObject.GetComponent<GuildFlagGridItem>();
        if (guildFlagGridItem != null)
        {
            if (selectedInfo != null && guildFlagGridItem.GetInfo().FlagID == selectedInfo.FlagID)
                return;
        }
        else
        {
            return;
        }

        _centerObject = centeredObject;

        selectedInfo = guildFlagGridItem.GetInfo();

		SetInitScaling_Flag();
        Set_Button();

        if(_isOpenComplete )
        {
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
            Set_Flag();
        }
    }

    /// <summary>
    /// The symbol counterpart of OnCenterCallback_Flag. It compares symbols by _Kind and skips
    /// re-centering of the same kind.
    /// </summary>
    private void OnCenterCallback_Symbol(GameObject centeredObject)
    {
        if(null == centeredObject)
            return;

        if(!_isOpenComplete)
            return;

        GridItem_GuildSymbol guildSymbol = centeredObject.GetComponent<GridItem_GuildSymbol>();

        if (null == guildSymbol)
            return;

        if(null != selectedSymbolInfo
			&& null != guildSymbol.GetInfo()
			&& selectedSymbolInfo._Kind == guildSymbol.GetInfo()._Kind )
            return;
        
        selectedSymbolInfo = guildSymbol.GetInfo();

        SetInitScaling_Symbol();

        if(_isOpenComplete)
        {
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
            Set_Flag();
        }

        Set_Button();
    }

    /// <summary>
    /// Restarts the centered object's TweenScale toward its own target scale and duration.
    /// _centerObject is set only by OnCenterCallback_Flag, so this expects a flag to have been
    /// centered first.
    /// </summary>
    void OnDragFinished()
    {
		TweenScale tScale = _centerObject.GetComponent<TweenScale>();
		TweenScale.Begin(_centerObject, tScale.duration, tScale.to);    // 스케일을 적용하는 스크립트.
    }

    public override void Refresh()
    {
        base.Refresh();
        Set_Button();
    }

    /// <summary>
    /// Negative ids clamp to 0. The row built from Find(n) sits at list index n - 1, so an id that
    /// equals its Find key lands on its own row. Only after both jumps does it mark the open as
    /// complete, so centering callbacks fired by the jump itself are ignored.
    /// </summary>
    public void SetCenter(int iFlag, int iSymbol)
    {   
        if (iSymbol < 0)
            iSymbol = 0;

        if (iFlag < 0)
            iFlag = 0;

        flagGrid.JumpOnTarget(iFlag - 1, true, true);
        symbolGrid.JumpOnTarget(iSymbol - 1, true, true);

        _isOpenComplete = true;
    }

    /// <summary>
    /// Visits live items in the flag grid, skipping null slots. It stops at the first item without
    /// a BarrackGridItem, which leaves any later items unchanged.
    /// </summary>
    void SetGlow_AllGridItem(bool pState)
    {       
        if (flagGrid._rollingObjManager.RollingObjList.Count == 0)
            return;

        BarrackGridItem bGridItem = null;
        
        for (int i = 0; i < flagGrid._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (flagGrid._rollingObjManager.RollingObjList[i] == null)
                continue;
            
            bGridItem = flagGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<BarrackGridItem>();

            if (bGridItem == null)
                return;

            bGridItem.SetGlow(pState);
        }
    }

    /// <summary>
    /// Reads both selections, so each must already be set, as AddItem does when the guild's current
    /// ids appear in the tables.
    /// </summary>
    private void Set_Flag()
    {
        SetSprite(Components.Sprite_GuildMark, selectedInfo.SprName);
        SetSprite(Components.Sprite_Guild_Symbol, selectedSymbolInfo._SprName); 
    }

    /// <summary>
    /// Confirm is usable only when CheckFlagChange accepts the pending BG and SYMBOL. Both fall
    /// back to the guild's current values when nothing is selected.
    /// </summary>
    public void Set_Button()
    {
        if (NrTSingleton<GuildManager>.Instance.GetGuild().CheckFlagChange(this.BG, this.SYMBOL))
        {
            GetControl<UISprite>(Components.Button_Confirm).gray = false;
            GetControl<UIButton>(Components.Button_Confirm).enabled = true;
        }
        else
        {
            GetControl<UISprite>(Components.Button_Confirm).gray = true;
            GetControl<UIButton>(Components.Button_Confirm).enabled = false;
        }
    }

    void OnClick_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    /// <summary>
    /// Does nothing without a flag selection and warns when gold is below the flag-change cost.
    /// Otherwise it opens a muted message box whose Yes button sends the request and whose No
    /// button only closes it.
    /// </summary>
    void OnClickConfirm()
    {
        if (selectedInfo == null)
            return;

        MessageBoxDlg pMsg = null;

        if (NrTSingleton<User>.Instance.Gold < Datas.ConstInfo.GuildChangeFlagGold)
        {		
            PublicUIMethod.WarningEnoughGold();
            return;
        }

        pMsg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
        if (pMsg != null)
        {
            pMsg.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), ValtaNix.NTextManager.Instance.GetText("UI_GUILD_FLAG_CONFIRM_CHANGE_MESSAGE"),
                ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), Send_GS_GUILD_UPDATE_REQ, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null, MessageBoxDlg.DlgTypeFlag.None, null);

			pMsg.Mute = true;
			pMsg.Open( );
        }
    }

    /// <summary>
    /// Flag id to send: the selected flag's id, or the guild's current flag when none is selected.
    /// </summary>
    public short BG
    {
        get { return (selectedInfo != null) ? selectedInfo.FlagID : NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildFlagBG(); }
    }

    public short SYMBOL
    {
        get { return (selectedSymbolInfo != null) ? selectedSymbolInfo._Kind : NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildSymbol(); }
    }

    /// <summary>
    /// Refuses to send when neither part changed. Each part counts as unchanged when nothing is
    /// selected or the selection equals the guild's current value. For example, flag 3 selected
    /// while the guild has 3, with no symbol selected, shows the not-changed alarm. Building the
    /// payload is deferred to CreateGuildUpdateReq through the func passed to SendBytes.
    /// </summary>
    void Send_GS_GUILD_UPDATE_REQ()
    {
        if ( true == (selectedInfo == null ||
            (selectedInfo != null && selectedInfo.FlagID == NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildFlagBG()) ))
        {
            if ( true == (selectedSymbolInfo == null ||
                (selectedSymbolInfo != null && selectedSymbolInfo._Kind == NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildSymbol())))
            {
                // 마크, 심볼이 바뀐게 없다. GAME_ERROR
                PopUpAlarmDlg.SetPoupAlramDlg(ValtaNix.NTextManager.Instance.GetText( "ERROR_GUILD_FLAG_NOT_CHANGED"),
                                                null, UICom_AlarmInfo.ALARM_TYPE.NONE, null);
                return;
            }
        }

		System.Func<System.Object> func = new System.Func<System.Object>(CreateGuildUpdateReq);
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_UPDATE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_UPDATE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_UPDATE_REQ, func, false);
    }

	/// <summary>
	/// Builds the request in the shared FlatBuffers builder. The vectors and the GUILDFLAG table
	/// are created first because FlatBuffers needs child objects to exist before the parent table
	/// that refers to them. Apart from the flag, every field comes from the guild's current state
	/// or is a literal zero, and immediate join is sent as 1 or 0.
	/// </summary>
	private System.Object CreateGuildUpdateReq( )
	{
		FlatBuffers.VectorOffset _guildNameOffset           = PROTOCOL.FLATBUFFERS.GS_GUILD_UPDATE_REQ.CreateGuildNameVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildName()));
		FlatBuffers.VectorOffset _guildNickNameOffset       = PROTOCOL.FLATBUFFERS.GS_GUILD_UPDATE_REQ.CreateGuildNickNameVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildNickName()));
		FlatBuffers.VectorOffset _guildMessageOffset        = PROTOCOL.FLATBUFFERS.GS_GUILD_UPDATE_REQ.CreateGuildMessageVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildMessage()));
		FlatBuffers.VectorOffset _guildRecruitMessageOffset = PROTOCOL.FLATBUFFERS.GS_GUILD_UPDATE_REQ.CreateRecruitMessageVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildMessage()));
		FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.GUILDFLAG> _guildFlagOffset = PROTOCOL.FLATBUFFERS.GUILDFLAG.CreateGUILDFLAG(FlatBuffers.NFlatBufferBuilder.FBB, this.BG, this.SYMBOL);
		return PROTOCOL.FLATBUFFERS.GS_GUILD_UPDATE_REQ.CreateGS_GUILD_UPDATE_REQ(
				FlatBuffers.NFlatBufferBuilder.FBB, 
				0, 
				0, 
				(sbyte)(NrTSingleton<GuildManager>.Instance.GetGuild().GetIsImmediateJoin() ? 1 : 0), 
				_guildNameOffset, 
				_guildNickNameOffset, 
				_guildMessageOffset, 
				0, 
				_guildRecruitMessageOffset, 
				(short)NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildLanguageID(), 
				_guildFlagOffset );
	}

    #region Tab
    void Click_Tab_Mark()
    {
        SetActiveTab(KindTab.GuildMark);
        GetControl<UIPanel>(Components.ScrollView_Flag).gameObject.SetActive(true);
        GetControl<UIPanel>(Components.ScrollView_Symbol).gameObject.SetActive(false);
    }

    void Click_Tab_Symbol()
    {
        SetActiveTab(KindTab.GuildSymbol);
        GetControl<UIPanel>(Components.ScrollView_Flag).gameObject.SetActive(false);
        GetControl<UIPanel>(Components.ScrollView_Symbol).gameObject.SetActive(true);
    }

    /// <summary>
    /// Exactly one tab shows its On object. Every other tab shows its Off object.
    /// </summary>
    private void SetActiveTab(KindTab eTab)
    {
        for (int i = 0; i < (int)KindTab.Max; ++i)
        {
            if (i == (int)eTab)
            {
                _TabOn[i].SetActive(true);
                _TabOff[i].SetActive(false);
            }
            else
            {
                _TabOn[i].SetActive(false);
                _TabOff[i].SetActive(true);
            }
        }
    }
    #endregion

    #region INFINITE_LIST
    /// <summary>
    /// Table keys run from 1 to Length inclusive, so the row for key n lands at index n - 1. Rows
    /// whose ids match the guild's current flag or symbol become the preset selections, which
    /// Set_Flag then displays.
    /// </summary>
    private void AddItem()
    {
        flagGrid.RemoveRange(0, listGridItem.Count);

        GuildFlagGridItemInfo _info = null;

        for (int i = 1; i < Datas.GuildFlag.Length + 1; ++i )
        {
            _info = new GuildFlagGridItemInfo(Datas.GuildFlag.Find(i));
            if (_info.FlagID == NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildFlagBG())
                selectedInfo = _info;

            listGridItem.Add(_info);
        }

        flagGrid.InsertRange(0, this.listGridItem);


        symbolGrid.RemoveRange(0, listSymbolItem.Count);
        GridItem_GuildSymbolInfo _symbol = null;

        for (int i = 1; i < Datas.GuildFlagSymbol.Length + 1; ++i)
        {
            _symbol = new GridItem_GuildSymbolInfo(Datas.GuildFlagSymbol.Find(i));
            if (_symbol._Kind == NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildSymbol())
                selectedSymbolInfo = _symbol;

            listSymbolItem.Add(_symbol);
        }

        symbolGrid.InsertRange(0, this.listSymbolItem);

        Set_Flag();
    }

    /// <summary>
    /// Resets every live flag item to unit scale so scale left by an earlier centering tween does
    /// not remain.
    /// </summary>
    private void SetInitScaling_Flag()
    {
        for (int i = 0; i < flagGrid._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (flagGrid._rollingObjManager.RollingObjList[i] == null)
                continue;

            // 크기 조절
            flagGrid._rollingObjManager.RollingObjList[i]._obj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Resets every live symbol item to unit scale, matching SetInitScaling_Flag.
    /// </summary>
    private void SetInitScaling_Symbol()
    {
        for (int i = 0; i < symbolGrid._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (symbolGrid._rollingObjManager.RollingObjList[i] == null)
                continue;

            // 크기 조절
            symbolGrid._rollingObjManager.RollingObjList[i]._obj.transform.localScale = Vector3.one;
        }
    }
    #endregion
    #endregion
}
