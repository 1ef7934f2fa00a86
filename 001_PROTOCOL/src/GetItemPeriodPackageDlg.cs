/*
 * Shows a period-package reward popup whose grid rows carry an index, an item kind, a count and a
 * received flag. Callers add items in order with AddItem, set the package kind with
 * SetPackageKind, and optionally call SetFX, SetTitle and SetCallback, all before Open. Open looks
 * up how many rewards the user has already taken for that package and marks each row. Close
 * releases the pooled effects and runs the callback. Close_End empties the grid and the item list
 * for the next use. Init must run first so that the grid and its row template exist.
 */
using PROTOCOL.GAME;
using ScrollGrid;
using ValtaNix;
using Recycler;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GetItemPeriodPackageDlg : UIForm
{
    /// <summary>
    /// The binding, text and visibility helpers take these members to address the dialog's
    /// controls.
    /// </summary>
    public enum Components
    {
        Scroll_Position,
        Back_Collider,

        Button_Confirm,
        Button_x,

        Label_Title,
        Label_Confirm,

        Grid_ResourcePackage,
        FX_UI_GetItemPackage,
    }

    /// <summary>
    /// Index is the row's position within the package. UpdateGrid compares it against the user's
    /// reward count.
    /// </summary>
    public class ItemInfo
    {
        public int  Index;
        public int  ItemKind;
        public int  ItemCount;

        public ItemInfo(int index, int kind, int count, bool isReceived)
        {
            Index       = index;
            ItemKind    = kind;
            ItemCount   = count;
        }
    }

    /// <summary>
    /// Set only by AcquireInstanceFireWorksEffect and released in ReleaseEffect.
    /// </summary>
    private GameObject                  _goEffectFireWorks;
    private InfinityGrid                _grid;
    private List<ItemInfo>              _items  = new List<ItemInfo>();
    /// <summary>
    /// Kept after close, so the callback fires on every later close until it is replaced.
    /// </summary>
    private EVENT.EndCallback           _closeCallback;
    private GameObject                  _goFX;
    /// <summary>
    /// ReleaseEffect resets this to false, so SetFX(true) is needed again before each Open that
    /// should show the effect.
    /// </summary>
    private bool                        _FX;
    /// <summary>
    /// Key passed to the user's period package data in UpdateGrid. Set it before Open, or the
    /// lookup uses the previous value, or 0 on first use.
    /// </summary>
    private int                         _packageKind;

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        this.BindEvent<UIButton>(Components.Button_Confirm, new UIEventListener.VoidDelegate(Click_Confirm));
        this.BindEvent<UIButton>(Components.Button_x, Click_X);
        this.BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
    }

    public void SetFX(bool fx)
    {
        _FX = fx;
    }

    /// <summary>
    /// The grid has to be fetched before InitGrid configures it.
    /// </summary>
    public override void Init()
    {
        base.Init();
        //--------------------------------------
        _grid = GetControl<InfinityGrid>(Components.Grid_ResourcePackage);
        //--------------------------------------
        SetText(Components.Label_Confirm, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
        //--------------------------------------
        InitGrid();
    }

    /// <summary>
    /// The object is renamed to the type name so the tutorial report in Click_Confirm has a fixed
    /// dialog name. The effect starts after base.Open, then the rows are built.
    /// </summary>
    public override void Open()
    {
        //--아이템이 있을 경우에만 오픈
        if(_items.Count == 0)
            return;

        name = GetType().Name;
        //----------------------------
        base.Open();
        CreateEffect();
        //-----------------------------
        UpdateGrid();
    }

    /// <summary>
    /// Every close path arrives here. Effects are released before the callback runs.
    /// </summary>
    public override void Close()
    {
        base.Close();
        ReleaseEffect();
        //---------------------------------
        if(null != _closeCallback)
            _closeCallback();
    }

    /// <summary>
    /// Clears the rows and the list once closing ends, so the next Open shows only newly added
    /// items.
    /// </summary>
    public override void Close_End()
    {
        base.Close_End();
        ClearGrid();
        _items.Clear();
    }

    /// <summary>
    /// Never merges: each call adds its own row, even when the same kind repeats.
    /// </summary>
    public void AddItem(int index, int itemKind, int itemCount)
    {
        _items.Add(new ItemInfo(index, itemKind, itemCount, false));
    }

    public void SetTitle(string title)
    {
        SetText(Components.Label_Title, title);
    }

    public void SetPackageKind(int packageKind)
    {
        _packageKind    = packageKind;
    }
    
    /// <summary>
    /// Turns the template object into a hidden GridItem_Package_Period row, then initializes the
    /// grid empty.
    /// </summary>
    private void InitGrid()
    {
        _grid._serializeInfo.item.name = "GridItem_Package_Period";
        _grid._serializeInfo.item.AddComponent<GridItem_Package_Period>();
        _grid._serializeInfo.item.SetActive(false);
        
        _grid.Init(new List<object>(), _grid._serializeInfo.item);
    }

    /// <summary>
    /// Removes every row the grid currently holds, starting at index 0.
    /// </summary>
    private void ClearGrid()
    {
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }

    /// <summary>
    /// If the user has no info for _packageKind, rewardCount stays 0 and no row counts as received.
    /// Example: with RewardCount 3 and rows indexed 0 to 4, rows 0, 1 and 2 are marked received,
    /// and rows 3 and 4 are not.
    /// </summary>
    private void UpdateGrid()
    {
        var rewardCount = 0;
        var receiveInfo = User.Instance.PeriodPackageShop.GetUserPeriodPackageInfo(_packageKind);

        if(null != receiveInfo)
            rewardCount = receiveInfo.RewardCount;

        var items       = _items.GetEnumerator();
        var datas       = new List<object>();
        //------------------------------------
        while (items.MoveNext())
        {
            datas.Add(new GridItem_Package_PeriodInfo(items.Current.Index, items.Current.ItemKind, items.Current.ItemCount, (items.Current.Index < rewardCount)));
        }
        //------------------------------------
        _grid.InsertRange(0, datas);
    }

    /// <summary>
    /// First entry of the given kind, or null.
    /// </summary>
    private ItemInfo GetItem(int itemKind)
    {
        return _items.Find(first => first.ItemKind == itemKind);
    }
    
    void Click_X()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    /// <summary>
    /// Reports the confirm click to the tutorial, plays the confirm sound and closes.
    /// </summary>
    private void Click_Confirm(GameObject go)
    {
        TutorialManager.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, go.name);
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_lordlevel_3_2", AudioManager.ePlayType.FORCE);
        Close();
    }

    private void OnClick_EmptySpace()
    {
        Close();
    }

    public void SetCallback(EVENT.EndCallback callback)
    {
        _closeCallback  = callback;
    }

    /// <summary>
    /// The FX control always follows _FX. The pooled effect, the BGM coroutine and the gift sound
    /// start only when _FX is true.
    /// </summary>
    private void CreateEffect()
    {
        SetActive(Components.FX_UI_GetItemPackage, _FX);
        if(true == _FX )
        {
            _goFX = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_GetItemPackage, GetGameObject(Components.Scroll_Position));
            StartCoroutine(AudioManager.Instance.Increasing_VolumBGM());
            AudioManager.Instance.PlaySFX(_goFX, "event_giftpopup_3", AudioManager.ePlayType.OVERLAP);
        }
    }

    /// <summary>
    /// Fields are nulled after release, so repeated closes do not release the same instance twice.
    /// </summary>
    private void ReleaseEffect()
    {
        if (null != _goFX)
        {
            FXManager.Instance.ReleaseInstance (Recycler.KIND_OBJ.FX_UI_GetItemPackage, _goFX);
            _goFX = null;
        }

        if(null != _goEffectFireWorks)
        {
            FXManager.Instance.ReleaseInstance( Recycler.KIND_OBJ.FX_UI_FireWork, _goEffectFireWorks );
            _goEffectFireWorks = null;
        }

        _FX         = false;
    }

    /// <summary>
    /// Called from outside. The instance stays alive until ReleaseEffect runs on Close.
    /// </summary>
    public void AcquireInstanceFireWorksEffect()
    {
        _goEffectFireWorks = FXManager.Instance.AcquireInstance( Recycler.KIND_OBJ.FX_UI_FireWork, GetGameObject( Components.Scroll_Position ) );
    }
}
