/*
 * Drives one workshop crafting input slot and one crafting result slot, both built on
 * UICom_Parent's name-based child binding. For the input slot, SetState picks which child widgets
 * show, which frame sprite is used and whether the pooled shine effect plays. Clicking an open
 * input slot records its index in the shared WorkshopSetInfo and opens the item selection dialog.
 * RefreshInfo on either class looks up item and material tables before drawing an icon and a
 * count, and stops with a logged error when a lookup fails. The result slot keeps its data in a
 * ResultSlotInfo, reports clicks through a callback, and can highlight itself or bounce its count
 * label.
 */
using UnityEngine;
using ValtaNix;
using NDream;

public class UICom_CraftSlot : UICom_Parent
{
    /// <summary>
    /// Each member name must match a child GameObject's name; BindControl stores the matching
    /// Transform at the member's integer value, so the values run contiguously from 0.
    /// </summary>
    public enum Components
    {
        Sprite_Itemicon_Slot = 0,
        Label_Quantity,
        Sprite_Select,
        Button_ItemSlot,
        Sprite_SlotState,
        Label_ItemName,
        Label_ItemBuff,
        Label_Percentage,
        Sprite_MaterialBack
    }

    public enum State
    {
        Open_Empty = 0, //열려있고, 선택가능하고, 비어있음
        Open_Selected,  //열려있고, 선택가능하고, 선택된 상태
        Close,          //옵션 카운트로 인해 닫힌상태, 선택불가상태
        Lock            //사용시점으로 인해 선택불가상태
    }

    // Delegates
    //
    public delegate void ClickFunc(int index);

    public UICom_CraftSlot.ClickFunc _clickFunc = null;

    // UiControls
    private UISprite _sprItemIcon = null;
    private UILabel _lblItemCount = null;
    private UISprite _sprSlotState = null;
    private UISprite _sprBack = null;

    // Member Valiables
    //
    private State _curState = State.Open_Empty;
    private string _lockText = string.Empty;
    private int _slotIndex = 0;

    private WorkshopDlg _workshopDlg = null;
    private WorkshopDlg.MaterialItemInfo _curMaterialItemInfo = null;
    /// <summary>
    /// Assigned by the owner before use; OnClick_Slot and RefreshInfo read WorkshopSetInfo without
    /// a null check.
    /// </summary>
    private WorkshopDlg.WorkshopSetInfo _workshopSetInfo = null;
    /// <summary>
    /// Pooled shine effect, acquired lazily by ShowSlotEffect and returned to FXManager by
    /// EffectClose or Release; null means no instance is held.
    /// </summary>
    private UnityEngine.GameObject _slotEffect = null;
  
    #region :: properties ::

    public State CurState { get { return _curState; } }

    public int SlotIndex
    {
        set{ _slotIndex = value; }
        get { return _slotIndex; }
    }

    public WorkshopDlg WorkshopDlg
    {
        get { return _workshopDlg; }
        set { _workshopDlg = value; }
    }
    
    public WorkshopDlg.MaterialItemInfo CurMaterialItemInfo
    {
        get { return _curMaterialItemInfo; }
        set { _curMaterialItemInfo = value; }
    }

    public WorkshopDlg.WorkshopSetInfo WorkshopSetInfo
    {
        get{ return _workshopSetInfo; }
        set { _workshopSetInfo = value; }
    }

    #endregion

    //===============================================================//
    /// <summary>
    /// 콤포넌트 바인딩
    /// </summary>
    protected override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();

        // SetState uses these four controls without null checks, so the slot prefab needs children
        // with these exact names.
        _sprItemIcon = GetControl<UISprite>(Components.Sprite_Itemicon_Slot);
        _lblItemCount = GetControl<UILabel>(Components.Label_Quantity);
        _sprSlotState = GetControl<UISprite>(Components.Sprite_SlotState);
        _sprBack = GetControl<UISprite>(Components.Sprite_MaterialBack);
    }

    /// <summary>
    /// 이벤트 바인딩
    /// </summary>
    protected override void BindEvents()
    {
        base.BindEvents();
        // BindEvents runs after BindControls in Awake, so the Button_ItemSlot transform is already
        // in the lookup table here.
        BindEvent<UIButton>(Components.Button_ItemSlot, OnClick_Slot);
    }

    public void EffectClose()
    {
        // Like ReleaseEffect, this clears the reference, so a later ShowSlotEffect acquires a
        // new instance.
        if (_slotEffect != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.OBJ_WORKSHOP_SLOTSHAKE, _slotEffect);
            _slotEffect = null;
        }
    }

    private void OnClick_Slot()
    {
        //  사운드 재생
        //
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        // Select Slot
        //
        if (this.CurState == State.Lock || this.CurState == State.Close)
        {
            IndustryDlg_new dlgIndustry = UIFormManager.Instance.FindUIForm<IndustryDlg_new>("IndustryDlg_new");
        }
        else
        {
            // The index goes into the shared WorkshopSetInfo before the dialog opens; this method
            // does not pass it to the dialog directly.
            _workshopSetInfo._curSelectSlot = this.SlotIndex;

            // An empty slot has no material info, so the item list is requested with kind 0.
            var kind = (_curMaterialItemInfo != null) ? _curMaterialItemInfo._itemKind : 0;
            WorkshopItemSelectDlg dlgCraftItemSelect = UIFormManager.Instance.OpenUIForm<WorkshopItemSelectDlg>("WorkshopItemSelectDlg", "UI Root", true);
            if (dlgCraftItemSelect != null)
            {
                // CreateItemList runs only when OpenUIForm returned a dialog; the grade comes from
                // the shared set info.
                dlgCraftItemSelect.CreateItemList(kind, 0, 0, _workshopSetInfo._curMaterialGrade);
            }
        }
    }

    /// <summary>
    /// The background shows only for the two open states. _curState is written before the switch, so
    /// ShowSlotEffect sees the new state.
    /// </summary>
    public void SetState(State eState)
    {
        _sprBack.SetActive(eState == State.Open_Empty || eState == State.Open_Selected);
        _curState = eState;

        // Open_Empty hides icon and count and starts the shine; Open_Selected shows them and stops
        // it; Close and Lock hide them, stop it, and differ only in the frame sprite name.
        switch (eState)
        {
            case State.Open_Empty:
                _sprItemIcon.gameObject.SetActive(false);
                _lblItemCount.gameObject.SetActive(false);

                _sprSlotState.spriteName = "Slot_Open";
                // ShowSlotEffect(true) reads _curState, which already equals Open_Empty here, so
                // the shine actually starts.
                ShowSlotEffect(true);
                break;
            case State.Open_Selected:
                _sprItemIcon.gameObject.SetActive(true);
                _lblItemCount.gameObject.SetActive(true);

                _sprSlotState.spriteName = "Slot_Open";
                ShowSlotEffect(false);
                break;
            case State.Close:
                _sprItemIcon.gameObject.SetActive(false);
                _lblItemCount.gameObject.SetActive(false);

                _sprSlotState.spriteName = "Slot_Close";
                ShowSlotEffect(false);
                break;
            case State.Lock:
                _sprItemIcon.gameObject.SetActive(false);
                _lblItemCount.gameObject.SetActive(false);

                _sprSlotState.spriteName = "Slot_Lock";
                ShowSlotEffect(false);
                break;
        }
    }

    public void SetLockText(string lockText)
    {
        _lockText = lockText;
    }

    //UI 정보 갱신
    //
    public void RefreshInfo()
    {
        // Requires CurMaterialItemInfo and WorkshopSetInfo to be set; the material entry is keyed
        // by the item's Value1, not by the item kind.
        var itemDataInfo = Datas.ItemInfo.Find(_curMaterialItemInfo._itemKind);
        if (itemDataInfo == null)
        {

            WDebug.FLogError("itemDataInfo == null");
            return;
        }

        var materialInfo = Datas.CraftEquipmentMaterialInfo.Find(itemDataInfo.Value1);
        if (materialInfo == null)
        {
            WDebug.FLogError("materialInfo == null");
            return;
        }

        // A non-positive slot count also ends the refresh, leaving the icon and count as they
        // were.
        if (_workshopSetInfo._curSlotCount <= 0)
        {
            WDebug.FLogError("_workshopSetInfo._curOptionCount <= 0");
            return;
        }

        // Only the visuals change here; whether the icon and count are visible is still decided by
        // SetState.
        _sprItemIcon.atlas = AtlasManager.Instance.Get(itemDataInfo.IconAtlas);
        _sprItemIcon.spriteName = itemDataInfo.Icon;
        _lblItemCount.text = _curMaterialItemInfo._itemCount.ToString();
    }

    public void ShowSlotEffect(bool show)
    {
        // Every call, including one that hides, first acquires an instance if none is held,
        // parented to the slot's parent rather than to the slot itself.
        if (_slotEffect == null)
        {
            _slotEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.OBJ_WORKSHOP_SLOTSHAKE, gameObject.transform.parent.gameObject, false, 1);
        }

        if (show == false)
        {
            _slotEffect.SetActive(false);
        }
        else
        {
            // A show request only takes effect while the slot is Open_Empty; in any other state it
            // hides the effect.
            if (_curState == State.Open_Empty)
            {
                _slotEffect.SetActive(true);
                // Resets the effect's rotation to identity before the clip plays.
                _slotEffect.transform.localRotation = new Quaternion(0, 0, 0, 1);
                Animator ani = _slotEffect.GetComponentInChildren<Animator>();
                // Layer -1 with a random normalized start between 0 and 1 makes several empty
                // slots shine out of step; for example 0.25 starts the clip a quarter of the way
                // in.
                ani.Play("FX_UI_SlotShine", -1, UnityEngine.Random.Range(0.0f, 1.0f));
            }
            else
            {
                _slotEffect.SetActive(false);
            }
        }
    }

    public void Init()
    {
        // Only hides the effect; the instance stays held for the next ShowSlotEffect.
        if (_slotEffect != null)
            _slotEffect.SetActive(false);
    }

    public void Release()
    {
        // Returns the effect to the pool, unlike Init, which only hides it.
        ReleaseEffect();
    }

    void ReleaseEffect()
    {
        if (_slotEffect != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.OBJ_WORKSHOP_SLOTSHAKE, _slotEffect);
            _slotEffect = null;
        }
    }

    public bool IsSlotEmpty()
    {
        // Close and Lock slots count as not empty.
        return (this.CurState == State.Open_Empty);
    }

}

// UICom_CraftSlot_Result
//===============================================================//
public class UICom_CraftSlot_Result : UICom_Parent
{
    public enum Components
    {
        Sprite_Itemicon_Slot = 0,
        Label_Quantity,
        Sprite_Select,
        Sprite_Selected,
        Button_ItemSlot,
        Label_ItemName,
        Label_ItemBuff,
        Label_Percentage,
        Sprite_MaterialBack
    }

    public enum State
    {
        Working = 0,
        Crafted,
        Closed,
        Lock
    }

    // Delegates
    //
    public delegate void ClickFunc(int index);

    /// <summary>
    /// Called by OnClick_Slot with SlotIndex; SetSlotInfo assigns it.
    /// </summary>
    public UICom_CraftSlot_Result.ClickFunc _clickFunc = null;

    // ResultSlotInfo
    //
    public class ResultSlotInfo
    {
        public int _optionCount = 0;
        public int _materialKind = 0;
        public double _optionPercent = 0.0;
        public double _optionValue = 0.0;
        public int _rewardCount = 0;
    }

    // UiControls
    private UISprite _sprItemIcon = null;
    private UILabel _lblItemCount = null;
    private UISprite _sprSelect = null;
    private UISprite _sprSelected = null;
    private UISprite _sprbtnItem = null;
    private UISprite _sprBack = null;

    // Member Valiables
    //
    private State _curState = State.Working;
    private UnityEngine.GameObject _noselectEffect = null;
    private int _slotIndex = 0;


    /// <summary>
    /// Created up front so SetSlotInfo can write fields without a null check; replacing it through
    /// SlotInfo sends later writes to the new object.
    /// </summary>
    private ResultSlotInfo _slotInfo = new ResultSlotInfo();

    #region :: properties ::

    public ResultSlotInfo SlotInfo
    {
        set { _slotInfo = value; }
        get { return _slotInfo; }
    }

    public void OnDisable()
    {
        ReleaseEffect();
    }

    public State CurState { get { return _curState; } }

    public int SlotIndex
    {
        set { _slotIndex = value; }
        get { return _slotIndex; }
    }

    #endregion


    //===============================================================//

    public void SetSlotInfo(UICom_CraftSlot_Result.ClickFunc clickFunc, int optionCount, int materialKind, double optionPercent, double optionValue, int rewardCount)
    {
        // Writes into the current ResultSlotInfo object instead of creating a new one, and does
        // not redraw; call SetState or RefreshInfo afterwards to show the values.
        _clickFunc = clickFunc;

        _slotInfo._optionCount = optionCount;
        _slotInfo._materialKind = materialKind;
        _slotInfo._optionPercent = optionPercent;
        _slotInfo._optionValue = optionValue;
        _slotInfo._rewardCount = rewardCount;
    }

    /// <summary>
    /// 콤포넌트 바인딩
    /// </summary>
    protected override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();

        _sprItemIcon = GetControl<UISprite>(Components.Sprite_Itemicon_Slot);
        _lblItemCount = GetControl<UILabel>(Components.Label_Quantity);
        _sprSelect = GetControl<UISprite>(Components.Sprite_Select);
        _sprSelected = GetControl<UISprite>(Components.Sprite_Selected);
        // The button child's UISprite is the frame whose sprite name SetState swaps for Closed and
        // Lock.
        _sprbtnItem = GetControl<UISprite>(Components.Button_ItemSlot);
        _sprBack = GetControl<UISprite>(Components.Sprite_MaterialBack);
    }

    /// <summary>
    /// 이벤트 바인딩
    /// </summary>
    protected override void BindEvents()
    {
        base.BindEvents();
        BindEvent<UIButton>(Components.Button_ItemSlot, OnClick_Slot);
    }

    public void SetState(State eState)
    {
        if (_sprBack != null)
        {
            // Unlike the other controls, _sprBack is null-checked, so a result prefab without
            // Sprite_MaterialBack still gets through SetState.
            _sprBack.SetActive(eState == State.Working|| eState == State.Crafted);
        }

        // Working and Crafted do not set the frame sprite name.
        switch (eState)
        {
            case State.Working:
                break;
            case State.Crafted:
                break;
            case State.Closed:
                _sprbtnItem.spriteName = "Slot_Close";
                break;
            case State.Lock:
                _sprbtnItem.spriteName = "Slot_Lock";
                break;

        }

        // The state is stored before RefreshInfo, which reads it to decide whether to clear the
        // count.
        _curState = eState;
        RefreshInfo();
    }

    public void Select(bool enable)
    {
        // The selected marker and the selection guide are always shown as opposites.
        if (_sprSelected != null)
            _sprSelected.gameObject.SetActive(enable);

        if (_sprSelect != null)
            _sprSelect.gameObject.SetActive(!enable);
    }

    public void SetSelectGuideEffect(bool enable)
    {
        // Toggles only the guide, leaving the selected marker as it is.
        if (_sprSelect != null)
            _sprSelect.gameObject.SetActive(enable);
    }

    public void OnClick_Slot()
    {
        // Without a callback the click does nothing, not even the sound.
        if (null != _clickFunc)
        {
            //  Play click sound
            //
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

            _clickFunc(this.SlotIndex);
        }
    }


    // UI 정보 갱신
    //
    public void RefreshInfo()
    {
        if (_curState == State.Closed || _curState == State.Lock)
        {
            _lblItemCount.text = string.Empty;
            return; 
        }

        // Item and material are both looked up by the same material kind; a failed lookup or a
        // non-positive option count logs and returns, leaving the previous icon and count on
        // screen.
        var itemDataInfo = Datas.ItemInfo.GetFromCraftMaterialKind(_slotInfo._materialKind);
        if (itemDataInfo == null)
        {

            WDebug.FLogError("itemDataInfo == null");
            return;
        }

        var materialInfo = Datas.CraftEquipmentMaterialInfo.Find(_slotInfo._materialKind);
        if (materialInfo == null)
        {
            WDebug.FLogError("materialInfo == null");
            return;
        }

        if (_slotInfo._optionCount <= 0)
        {
            WDebug.FLogError("_slotInfo._optionCount <= 0");
            return;
        }

        _sprItemIcon.atlas = AtlasManager.Instance.Get(itemDataInfo.IconAtlas);
        _sprItemIcon.spriteName = itemDataInfo.Icon;
        _lblItemCount.text = _lblItemCount.text = PublicUIMethod.ThousandSeparateString(SlotInfo._rewardCount);

    }

    public void BounceCountText()
    {
        // The label grows to four times its size and turns yellow over 0.1 s, then each tween's
        // finish callback returns it to scale 1 and white over 0.2 s, 0.3 s in all.
        TweenScale tweenScale = TweenScale.Begin(_lblItemCount.gameObject, 0.1f, new Vector3(4.0f, 4.0f, 4.0f));
        tweenScale.SetOnFinished(() =>
        {
            TweenScale.Begin(_lblItemCount.gameObject, 0.2f, Vector3.one);
        });

        TweenColor tweenColor = TweenColor.Begin(_lblItemCount.gameObject, 0.1f, Color.yellow);
        tweenColor.SetOnFinished(() =>
        {
            TweenColor.Begin(_lblItemCount.gameObject, 0.2f, Color.white);
        });
    }

    void ReleaseEffect()
    {
        if (_noselectEffect != null)
        {
            _noselectEffect = null;
        }
    }

}
