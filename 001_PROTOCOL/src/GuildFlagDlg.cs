/*
 * A guild flag editor: it fills two scrolling grids with flag backgrounds and symbols, shows the
 * centered pair in a preview, and sends a guild update request that costs gold. Init prepares both
 * grids and registers their centering callbacks. Open fills the grids, jumps each one to the
 * guild's current flag and symbol, and then sets _isOpenComplete, which the callbacks need before
 * they act. Each accepted centering callback stores the selection, resets item scales, refreshes
 * the confirm button and restarts the preview. Confirm checks the gold cost and opens a yes/no box
 * whose yes handler sends the packet that CreateGuildUpdateReq builds.
 */
using UnityEngine;
using System.Collections;
using ScrollGrid;
using System.Collections.Generic;
using PROTOCOL;
using System.Linq;

public class GuildFlagDlg : UIForm
{
    /// <summary>
    /// Each value names a control that is fetched through GetControl or wired through BindEvent.
    /// </summary>
    public enum Components { Button_Return, ScrollView_Flag, ScrollView_Symbol, Grid_Flag, Grid_Symbol, GuildFlag, Button_Cancel, Button_Confirm, Sprite_Gold, Label_Confirm, Label_GoldNum, Button_Simbol, Button_Back, Slider_R, Slider_G, Slider_B, Sprite_TintColor, Input_R, Input_G, Input_B, Tint_Back_Bar, T_MainBack, T_SubBack, T_Symbol }
    ScrollGrid.InfinityGrid         flagGrid;
    ScrollGrid.InfinityGrid         symbolGrid;
    /// <summary>
    /// Flag entry last accepted by OnCenterCallback_Flag; Open and Init reset it to null, and
    /// OnClickConfirm does nothing while it is null.
    /// </summary>
    GuildFlagGridItemInfo           selectedInfo;
    /// <summary>
    /// Symbol entry last accepted by OnCenterCallback_Symbol; its _Kind is compared to skip repeats
    /// and is sent as the symbol value.
    /// </summary>
    GridItem_GuildSymbolInfo        selectedSymbolInfo;
    /// <summary>
    /// Flag object last accepted by the flag callback; OnDragFinished reads its TweenScale.
    /// </summary>
    GameObject                      _centerObject;
    public GuildFlagChanger         flagChanger;

    /// <summary>
    /// Both centering callbacks return early while this is false; only SetCenter sets it, after
    /// both grid jumps.
    /// </summary>
    bool                            _isOpenComplete;
    GameObject                      _goldBoxEffect;
    /// <summary>
    /// Running preview coroutine, kept so Set_Flag can stop it before starting a new one.
    /// </summary>
    Coroutine                       _coFlagChange;

    TopResourceBar                  _topResourceBar;
    /// <summary>
    /// Backing lists handed to the grids in Init and filled by AddItem on each Open.
    /// </summary>
    List<object>                    listGridItem = new List<object>();
    List<object>                    listSymbolItem = new List<object>();

    /// <summary>
    /// Tracks which scroll view is visible, so each tab handler runs only when the view actually
    /// switches.
    /// </summary>
    bool                            _isSimbolTab               = false;

    UISprite                        t_spriteMainBack;
    UISprite                        t_spriteSubBack;
    UISprite                        t_spriteSymbol;

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();

        flagGrid = GetControl<InfinityGrid>(Components.Grid_Flag);
        symbolGrid = GetControl<InfinityGrid>(Components.Grid_Symbol);
        flagChanger = GetControl<GuildFlagChanger>(Components.GuildFlag);
        t_spriteMainBack = GetControl<UISprite>(Components.T_MainBack);
        t_spriteSubBack = GetControl<UISprite>(Components.T_SubBack);
        t_spriteSymbol = GetControl<UISprite>(Components.T_Symbol);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
        BindEvent<UIButton>(Components.Button_Confirm, OnClickConfirm);
        BindEvent<UIButton>(Components.Button_Cancel, OnClick_Exit);
        BindEvent<UIButton>(Components.Button_Simbol, OnClick_SimbolTab);
        BindEvent<UIButton>(Components.Button_Back, OnClick_BackTab);
    }

    /// <summary>
    /// Each grid's item template is renamed, given its item component and hidden before the
    /// template goes to the grid's Init with its backing list. The resource bar component is reused
    /// if present, otherwise added.
    /// </summary>
    public override void Init()
    {
        base.Init();

        selectedInfo = null;
        selectedSymbolInfo = null;
        _isSimbolTab = false;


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

        _topResourceBar = gameObject.GetComponent<TopResourceBar>();
        if (_topResourceBar == null)    _topResourceBar = gameObject.AddComponent<TopResourceBar>();
        _topResourceBar.Init(gameObject);
    }

    /// <summary>
    /// The resource handler is added on enable and removed on disable, so it is registered only
    /// while the dialog is active.
    /// </summary>
    public void OnEnable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
    }
    public void OnDisable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
    }

    void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        _topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
    }



    /// <summary>
    /// The guild stores 1-based flag and symbol IDs; subtracting one gives grid indices, e.g. flag
    /// background 3 becomes index 2. AddItem runs before SetCenter so the target items exist.
    /// </summary>
    public override void Open()
    {
        base.Open();

        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE); 

        // "#,##0" inserts group separators, so 12000 shows as "12,000" under an English culture.
        SetText(Components.Label_GoldNum, Datas.ConstInfo.GuildChangeFlagGold.ToString("#,##0"));

        flagChanger.SetFlagIndex(NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildFlagBG() - 1);
        flagChanger.SetSymbolIndex(NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildSymbol() - 1);

        AddItem();

        // Clearing both selections means the callbacks' "same ID as current" check cannot skip the
        // item that SetCenter centers.
        selectedInfo = null;
        selectedSymbolInfo = null;
        SetCenter(NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildFlagBG() - 1, NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildSymbol() - 1);

        _topResourceBar.UpdateResource();

        OnClick_SimbolTab();
    }

    /// <summary>
    /// Returns any gold box effect to FXManager, clears the flag grid if no flag was chosen, and
    /// shows the main UI again only when no previous form is open.
    /// </summary>
    public override void CloseProcess()
    {
        if (null != _goldBoxEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_GUI_CHACHANGE_GAMEDESC, _goldBoxEffect);
        }

        base.CloseProcess();

        if (selectedInfo == null)
        {
            flagGrid.RemoveRange(0, flagGrid._dataManager._TotalDataCount);
        }

		if( UIFormManager.IsPrevUIFormOpen( this ) == false ) { PublicUIMethod.MainUI( true, true, PublicUIMethod.MAIN_UI_STATE.FREE ); }
    }

    /// <summary>
    /// Returns early on a null object, before open completes, for objects without
    /// GuildFlagGridItem, and when the FlagID matches the current selection, so centering the same
    /// flag again neither plays the click sound nor restarts the preview.
    /// </summary>
    void OnCenterCallback_Flag(GameObject centeredObject)
    {
        if (centeredObject == null)
        {
            return;
        }

        if (_isOpenComplete == false)
        {
            return;
        }

        {
            GuildFlagGridItem a = centeredObject.GetComponent<GuildFlagGridItem>();

            if (a != null)
            {
                if (selectedInfo != null)
                {
                    if (a.GetInfo().FlagID == selectedInfo.FlagID)
                    {
                        return;
                    }
                }
            }
            else
            {
                return;
            }
        }

        _centerObject = centeredObject;

        selectedInfo = centeredObject.GetComponent<GuildFlagGridItem>().GetInfo();
        
        
        SetInitScaling_Flag();

        Set_Button();

        if (_isOpenComplete)
        {
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

            Set_Flag();
        }
    }

    /// <summary>
    /// Same gate as the flag callback, except that the match is on the symbol _Kind and a null info
    /// on the centered item is not treated as a match.
    /// </summary>
    void OnCenterCallback_Symbol(GameObject centeredObject)
    {
        if (null == centeredObject)
        {
            return;
        }

        if (_isOpenComplete == false)
        {
            return;
        }


        {
            GridItem_GuildSymbol a = centeredObject.GetComponent<GridItem_GuildSymbol>();

            if (a == null)
            {
                return;
            }

            if (selectedSymbolInfo != null)
            {
                if (a.GetInfo() != null && selectedSymbolInfo._Kind == a.GetInfo()._Kind)
                {
                    return;
                }
            }
        }


        selectedSymbolInfo = centeredObject.GetComponent<GridItem_GuildSymbol>().GetInfo();
        SetInitScaling_Symbol();

        Set_Button();

        if (_isOpenComplete)
        {
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

            Set_Flag();
        }
    }

    /// <summary>
    /// Restarts the centered object's TweenScale toward its target value over its own duration;
    /// _centerObject must be non-null and carry a TweenScale.
    /// </summary>
    void OnDragFinished()
    {
        TweenScale tween = _centerObject.GetComponent<TweenScale>();
        TweenScale.Begin(_centerObject, tween.duration, tween.to);
    }

    /// <summary>
    /// Applies both preview indices to flagChanger one frame after starting; it ends at once if
    /// there is no flagChanger.
    /// </summary>
    IEnumerator CoChangeFlag(int iFlag, int iSymbol)
    {
        if (flagChanger == null)    yield break;

        yield return null;

        flagChanger.SetFlagIndex(iFlag);
        flagChanger.SetSymbolIndex(iSymbol);
        
        yield return null;
    }


    public override void Refresh()
    {
        base.Refresh();

        Set_Button();
    }

    // 센터 설정 함수
    public void SetCenter(int iFlag, int iSymbol)
    {
        // Negative indices are clamped to 0, e.g. a stored ID of 0 gives -1 and is centered at
        // index 0.
        if (iSymbol < 0)
            iSymbol = 0;
        if (iFlag < 0)
            iFlag = 0;

        flagGrid.JumpOnTarget(iFlag, true, true);
        symbolGrid.JumpOnTarget(iSymbol, true, true);

        _isOpenComplete = true;
    }

    // 모든 그리드의 Glow를 껏다켯다 함
    void SetGlow_AllGridItem(bool pState)
    {
        // Walks the flag grid's rolling objects, skipping null slots; the first object without a
        // BarrackGridItem ends the whole loop rather than just being skipped.
        if (flagGrid._rollingObjManager.RollingObjList.Count == 0)
            return;


        BarrackGridItem gridItem;

        for (int i = 0; i < flagGrid._rollingObjManager.RollingObjList.Count; i++)
        {
            if (flagGrid._rollingObjManager.RollingObjList[i] == null)
                continue;

            gridItem = flagGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<BarrackGridItem>();

            if (gridItem == null)
            {
                return;
            }

            gridItem.SetGlow(pState);
        }
    }

    void OnClick_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Close();
    }

    /// <summary>
    /// Only the flag selection is checked here; Send_GS_GUILD_UPDATE_REQ checks both selections
    /// again when the user answers yes. Too little gold shows a warning, and the message box opens
    /// only when one is found.
    /// </summary>
    void OnClickConfirm()
    {
        if (selectedInfo == null)
        {
            return;
        }

        MessageBoxDlg uiMessageBox = null;

        if (NrTSingleton<User>.Instance.Gold < Datas.ConstInfo.GuildChangeFlagGold)
        {
            PublicUIMethod.WarningEnoughGold();
            return;
        }

        uiMessageBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
        if (null != uiMessageBox)
        {
            uiMessageBox.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
            ValtaNix.NTextManager.Instance.GetText("UI_GUILD_FLAG_CONFIRM_CHANGE_MESSAGE"),
            ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), Send_GS_GUILD_UPDATE_REQ,
            ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null,
            MessageBoxDlg.DlgTypeFlag.None, null);
            uiMessageBox.Open();
        }
    }

    void Send_GS_GUILD_UPDATE_REQ()
    {
        if (selectedInfo == null || selectedSymbolInfo == null)
        {
            return;
        }

        // Registers the request ID with its expected ACK ID and passes CreateGuildUpdateReq as the
        // builder callback.
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_UPDATE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_UPDATE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_UPDATE_ACK, CreateGuildUpdateReq, false);
    }

    /// <summary>
    /// The string vectors and the GUILDFLAG table are created on the shared builder before the
    /// request table, since FlatBuffers needs child objects written before the parent that refers
    /// to them. Name, nickname, message and language come from the current guild; only the flag
    /// part comes from this dialog.
    /// </summary>
    object CreateGuildUpdateReq()
    {
        FlatBuffers.VectorOffset guildName = PROTOCOL.FLATBUFFERS.GS_GUILD_UPDATE_REQ.CreateGuildNameVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildName()));
        FlatBuffers.VectorOffset guildNickName = PROTOCOL.FLATBUFFERS.GS_GUILD_UPDATE_REQ.CreateGuildNickNameVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildNickName()));
        FlatBuffers.VectorOffset guildMsg = PROTOCOL.FLATBUFFERS.GS_GUILD_UPDATE_REQ.CreateGuildMessageVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildMessage()));
        FlatBuffers.VectorOffset guildJoinCondMsg = PROTOCOL.FLATBUFFERS.GS_GUILD_UPDATE_REQ.CreateRecruitMessageVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes(NrTSingleton<GuildManager>.Instance.GetGuildMessage()));
        FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.GUILDFLAG> flag = PROTOCOL.FLATBUFFERS.GUILDFLAG.CreateGUILDFLAG(FlatBuffers.NFlatBufferBuilder.FBB, selectedInfo.FlagID, selectedSymbolInfo._Kind);
        return PROTOCOL.FLATBUFFERS.GS_GUILD_UPDATE_REQ.CreateGS_GUILD_UPDATE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, 0, 0, 1, guildName, guildNickName, guildMsg, 0, guildJoinCondMsg, (short)NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildLanguageID(), flag);
    }

    /// <summary>
    /// Table IDs start at 1, so the loops run from 1 through Length; with 5 flags, IDs 1 to 5 fill
    /// grid indices 0 to 4, matching the minus-one mapping in Open and Set_Flag.
    /// </summary>
    void AddItem()
    {
        flagGrid.RemoveRange(0, listGridItem.Count);

        for (int i = 1; i < Datas.GuildFlag.Length + 1; i++)
        {
            GuildFlagGridItemInfo gridItemInfo = new GuildFlagGridItemInfo(Datas.GuildFlag.Find(i));

            listGridItem.Add(gridItemInfo);
        }
        flagGrid.InsertRange(0, listGridItem);

        symbolGrid.RemoveRange(0, listSymbolItem.Count);
        for (int i = 1; i < Datas.GuildFlagSymbol.Length + 1; i++)
        {
            GridItem_GuildSymbolInfo gridItemInfo = new GridItem_GuildSymbolInfo(Datas.GuildFlagSymbol.Find(i));

            listSymbolItem.Add(gridItemInfo);
        }
        symbolGrid.InsertRange(0, listSymbolItem);
    }

    /// <summary>
    /// Resets every live rolling object in the flag grid to unit scale, skipping null slots; the
    /// symbol version below does the same for the symbol grid.
    /// </summary>
    void SetInitScaling_Flag()
    {
        for (int i = 0; i < flagGrid._rollingObjManager.RollingObjList.Count; i++)
        {
            if (flagGrid._rollingObjManager.RollingObjList[i] == null)
                continue;

            flagGrid._rollingObjManager.RollingObjList[i]._obj.transform.localScale = Vector3.one;
        }
    }
    void SetInitScaling_Symbol()
    {
        for (int i = 0; i < symbolGrid._rollingObjManager.RollingObjList.Count; i++)
        {
            if (symbolGrid._rollingObjManager.RollingObjList[i] == null)
                continue;

            symbolGrid._rollingObjManager.RollingObjList[i]._obj.transform.localScale = Vector3.one;
        }
    }

    void StopCoroutine_FlagChange()
    {
        if (_coFlagChange != null)
        {
            StopCoroutine(_coFlagChange);
        }
    }
    /// <summary>
    /// Turns the 1-based selected IDs into 0-based indices (clamped at 0, and 0 when nothing is
    /// selected), restarts the preview coroutine, and sets the preview sprites. For example, flag
    /// ID 7 gives index 6 and sprite "guildflag06", because {0:00} pads to two digits.
    /// </summary>
    void Set_Flag()
    {
        if (null == flagChanger)    return;

        StopCoroutine_FlagChange();

        int iFlag = 0;
        int iSym = 0;
        if (selectedInfo != null)
            iFlag = selectedInfo.FlagID - 1;

        if (selectedSymbolInfo != null)
            iSym = selectedSymbolInfo._Kind - 1;

        if (iFlag < 0)
            iFlag = 0;
        if (iSym < 0)
            iSym = 0;

        _coFlagChange = StartCoroutine(CoChangeFlag(iFlag, iSym));

        SetSprite(Components.T_MainBack, string.Format("guildflag{0:00}", iFlag));
        SetSprite(Components.T_Symbol, string.Format("symbol{0:00}", iSym));
    }

    /// <summary>
    /// Enables and un-greys the confirm button only when the guild's CheckFlagChange accepts the
    /// chosen pair. If either selection is null, the button is left as it was.
    /// </summary>
    public void Set_Button()
    {
        if (selectedInfo == null || selectedSymbolInfo == null)
        {
            return;
        }
        
        int select_Flag = selectedInfo.FlagID;
        int select_Symbol = selectedSymbolInfo._Kind;

        bool check = NrTSingleton<GuildManager>.Instance.GetGuild().CheckFlagChange((short)select_Flag, (short)select_Symbol);

        if (check == false)
        {
            GetControl<UISprite>(Components.Button_Confirm).gray = true;
            GetControl<UIButton>(Components.Button_Confirm).enabled = false;
        }
        else
        {
            GetControl<UISprite>(Components.Button_Confirm).gray = false;
            GetControl<UIButton>(Components.Button_Confirm).enabled = true;
        }
    }

    /// <summary>
    /// Shows the symbol scroll view and hides the flag view, doing nothing if the symbol tab is
    /// already shown.
    /// </summary>
    void OnClick_SimbolTab()
    {
        if (_isSimbolTab)   return;

        _isSimbolTab = true;

        GetControl<UIPanel>(Components.ScrollView_Flag).gameObject.SetActive(false);
        GetControl<UIPanel>(Components.ScrollView_Symbol).gameObject.SetActive(true);
    }
    
    /// <summary>
    /// Switches back to the flag scroll view, doing nothing if it is already shown.
    /// </summary>
    void OnClick_BackTab()
    {
        if (_isSimbolTab == false)  return;
        _isSimbolTab = false;

        GetControl<UIPanel>(Components.ScrollView_Flag).gameObject.SetActive(true);
        GetControl<UIPanel>(Components.ScrollView_Symbol).gameObject.SetActive(false);
    }
}
