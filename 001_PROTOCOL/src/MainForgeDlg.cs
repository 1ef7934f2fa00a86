/*
 * Runs the forge dialog, where the player picks a weapon or cannon item from a scrolling grid and
 * orders a number of them, paid with resources or immediately with gold. Setting_ForItem reads the
 * current building's data, fills the grid with item infos and jumps to a requested or makable
 * entry. When the grid centers an entry, OnCenterCallback resets the purchase count to its cap,
 * checks the level and research conditions, and recomputes costs and time. The slider, the count
 * input and resource-change events feed back into Calc_NeedResource. The two production buttons
 * send a flatbuffer request for the selected item and count, and Recv closes the dialog when the
 * reply arrives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine.UI;
using PROTOCOL;
using PROTOCOL.GAME.ID;
using System.Linq;
using GameLogic;
using System;
using DEFINE;
using ValtaNix;
using PROTOCOL.FLATBUFFERS;
using Datas;
using FlatBuffers;
using Vector3 = UnityEngine.Vector3;
using static DEFINE.GameDefine;


public class MainForgeDlg : UIForm
{
    /// <summary>
    /// Signature of the one-shot callback run from Close_End.
    /// </summary>
    public delegate void CloseCallback();

    /// <summary>
    /// Chooses which item kind range AddItem loads, which building controller the buttons use and
    /// which sprite prefix SetItemSprite applies.
    /// </summary>
    public enum ForgeType
    {
        Weapon,
        Cannon
    };

    /// <summary>
    /// Invoked once in Close_End and then cleared, so a caller must assign it again for each
    /// opening.
    /// </summary>
    public CloseCallback callback = null;

    public ForgeType eForge
    {
        get; set;
    }

    /// <summary>
    /// Built in BindUIControls and set up in Init, so binding has to run before Init.
    /// </summary>
    private ScrollGrid.InfinityGrid customGrid = null;

    private UISlider sliderHire = null;
    private UIInput inputRecurit = null;

    /// <summary>
    /// Info of the centered grid entry. It stays null until the first center event, and the slider,
    /// input and production handlers return early or close the dialog while it is null.
    /// </summary>
    private ForgeGridItemInfo selectedInfo;
    /// <summary>
    /// Component of the currently centered grid object, reused for glow and tier lookup.
    /// </summary>
    private ForgeGridItem forgeItem = null;

    /// <summary>
    /// Building data for the current building kind and level. Level gates tiers, Value0 caps the
    /// makable tier, Value1 is the base purchase cap and Value2 is a time reduction in
    /// ten-thousandths.
    /// </summary>
    private Datas.BuildingInfoData _NrBuildingDataInfo = null;

    /// <summary>
    /// Number of items to order. Update_MaxPurchaseCount resets it to the cap, and the input
    /// handler clamps it to 1..MaxPurchaseCount.
    /// </summary>
    private int CurPurchaseCount = 0;
    private int MaxPurchaseCount = 99;

    /// <summary>
    /// Controls from Button_NeedBread through Label_Time, shown or hidden together against
    /// Label_Alarm.
    /// </summary>
    private List<Transform> listResourceControls = new List<Transform>();
    /// <summary>
    /// Backing data list handed to the grid in Init and refilled by AddItem.
    /// </summary>
    private List<object> listGridItem = new List<object>();

    /// <summary>
    /// Reused buffer for the unmet-condition text; it is emptied before each use.
    /// </summary>
    private StringBuilder _alarm = new StringBuilder();

    /// <summary>
    /// Maps an item kind to its zero-based grid index, so Setting_ForItem can jump to a requested
    /// kind.
    /// </summary>
    private Dictionary<int, int> dictItemIndex = new Dictionary<int, int>();

    /// <summary>
    /// Gold cost of immediate production, computed in Calc_NeedResource and checked again on click.
    /// </summary>
    private long needImmGold = 0L;

    private GameObject _buttonEffect;
    private TopResourceBar _topResourceBar = null;
    /// <summary>
    /// Item kind to focus on the next Setting_ForItem. Zero matches no loaded kind, because the
    /// kind ranges start above it, so the focus falls back to the last makable item.
    /// </summary>
    private int SelectItemKind = 0;

    /// <summary>
    /// Names of the bound child controls. BindUIControls iterates a range of this enum by its
    /// numeric order, so inserting or reordering members between Button_NeedBread and Label_Time
    /// changes which controls get hidden.
    /// </summary>
    public enum Components
    {
        Button_Return,
        Button_ResourceBread, Label_Bread,
        Button_ResourceWood, Label_Wood,
        Button_ResourceIron, Label_Iron,
        Button_ResourceSilver, Label_Silver,
        Label_Name, Label_Have, Label_Description,
        ScrollView, Grid_Tier,
        Button_NeedBread, Button_NeedWood, Button_NeedIron, Button_NeedSilver,
        Label_NeedBread, Label_NeedWood, Label_NeedIron, Label_NeedSilver,
        Slider_Hire, Input_Recruit,
        Button_ImmProduction, Label_ImmProduction, Label_GoldNumber, Sprite_Gold,
        FX_UI_Button_SpeededUp,
        Button_Production, Label_Production, Label_Time, Label_Alarm,
        Button_Sprite_Minus, Button_Sprite_Plus,
        Sprite_Item, Fx_Sprite_Glow
    }

    /// <summary>
    /// Subscribes to resource changes while the dialog is active. OnDisable removes the same
    /// handler, so each subscription is undone.
    /// </summary>
    public void OnEnable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
    }

    public void OnDisable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
    }

    #region implement Unity UI
    /// <summary>
    /// Binds the controls, caches the grid, slider and input, and records the original label colors
    /// that the gray-out methods restore later.
    /// </summary>
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        customGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Tier);

        sliderHire = GetControl<UISlider>(Components.Slider_Hire);
        inputRecurit = GetControl<UIInput>(Components.Input_Recruit);

        listResourceControls.Clear();

        // Walks the enum values by number: the four need buttons and labels, slider, input,
        // immediate-production group, speed-up effect, production button and label, and
        // Label_Time. Label_Alarm lies just past the range and is toggled the opposite way.
        for (int i = (int)Components.Button_NeedBread; i <= (int)Components.Label_Time; i++)
        {
            listResourceControls.Add(GetTransform((Components)i));
        }

        // The colors must be captured before any SetGray call paints the labels gray; otherwise
        // gray would be saved as the normal color.
        _goldColor = GetControl<UILabel>(Components.Label_GoldNumber).color;
        _timeColor = GetControl<UILabel>(Components.Label_Time).color;
        _generalColor = GetControl<UILabel>(Components.Label_ImmProduction).color;

        // Reuses an existing TopResourceBar on this object if there is one, so repeated binding
        // does not stack components.
        _topResourceBar = gameObject.GetComponent<TopResourceBar>();
        if (_topResourceBar == null)
        {
            _topResourceBar = gameObject.AddComponent<TopResourceBar>();
        }

        _topResourceBar.Init(gameObject);
    }

    /// <summary>
    /// The Wood controls open the Iron purchase and the Iron controls open the Oil purchase. This
    /// matches how Open and Calc_NeedResource map user resources onto those labels.
    /// </summary>
    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent(Components.Button_Return, OnClick_Exit);
        BindEvent(Components.Button_ResourceBread, OnClick_ResourceFood);
        BindEvent(Components.Button_ResourceWood, OnClick_ResourceIron);
        BindEvent(Components.Button_ResourceIron, OnClick_ResourceOil);
        BindEvent(Components.Button_ResourceSilver, OnClick_ResourceSilver);
        BindEvent(Components.Button_NeedBread, OnClick_ResourceFood);
        BindEvent(Components.Button_NeedWood, OnClick_ResourceIron);
        BindEvent(Components.Button_NeedIron, OnClick_ResourceOil);
        BindEvent(Components.Button_NeedSilver, OnClick_ResourceSilver);
        BindEvent(Components.Button_ImmProduction, OnClick_ImmProduction);
        BindEvent(Components.Button_Production, OnClick_Production);
        BindEvent(Components.Slider_Hire, OnSliderChange);
        BindEvent(Components.Input_Recruit, OnSubmitRecruit);

        BindEvent(Components.Button_Sprite_Minus, OnClickMinus);
        BindEvent(Components.Button_Sprite_Plus, OnClickPlus);
    }
    #endregion implement Unity UI

    #region LifeCycle Main Dialog
    /// <summary>
    /// Prepares the grid's template item (named, given a ForgeGridItem, hidden) and hooks the
    /// center callback. The grid starts with the still-empty listGridItem, and AddItem inserts the
    /// entries later.
    /// </summary>
    public override void Init()
    {
        base.Init();

        customGrid._serializeInfo.item.name = "ForgeGridItem";
        customGrid._serializeInfo.item.AddComponent<ForgeGridItem>();
        customGrid._serializeInfo.item.SetActive(false);
        customGrid.AddOnCenterCallback(OnCenterCallback);
        customGrid.Init(listGridItem, customGrid._serializeInfo.item, new Type[] { });


        // Placeholder costs and texts shown until an entry is centered.
        SetText(Components.Label_NeedBread, string.Format("{0}", 0));
        SetText(Components.Label_NeedWood, string.Format("{0}", 0));
        SetText(Components.Label_NeedIron, string.Format("{0}", 0));
        SetText(Components.Label_NeedSilver, string.Format("{0}", 0));
        SetText(Components.Label_Name, string.Empty);
        SetText(Components.Label_Description, string.Empty);
        SetText(Components.Label_Have, string.Format(NTextManager.Instance.GetText("UI_BARRACK_CURRENT_COUNT_TROOP_FORMAT"), 0));


        // Drag start clears every glow; the next center event lights only the centered item.
        GetControl<UIScrollViewEx>(Components.ScrollView).onDragStarted = () => SetGlow_AllGridItem(false);
    }

    /// <summary>
    /// Fills the top resource labels from the user's Food, Iron, Oil and Silver, and takes a pooled
    /// button effect that Close_End releases.
    /// </summary>
    public override void Open()
    {
        base.Open();

        SetText(Components.Label_Bread, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food)));
        SetText(Components.Label_Wood, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron)));
        SetText(Components.Label_Iron, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil)));
        SetText(Components.Label_Silver, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver)));

        _buttonEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_BTN_HIT_GOLD, GetGameObject(Components.Button_ImmProduction));
    }

    /// <summary>
    /// Must be called after the dialog is set up, with the target building already current. If no
    /// building data matches its kind and level, it returns before filling the grid, and the list
    /// and button states stay as they were.
    /// </summary>
    public void Setting_ForItem(ForgeType pForge)
    {
        eForge = pForge;
        _NrBuildingDataInfo = Datas.BuildingInfo.Find(TerritoryBuildingController.CurBuildingController.BuildingData.kind, TerritoryBuildingController.CurBuildingController.BuildingData.Level);
        if (_NrBuildingDataInfo == null)
            return;

        AddItem();

        // A kind set through SetSelectItemKind wins. Otherwise FocusToMakableItem picks the
        // highest makable entry.
        if (dictItemIndex.ContainsKey(SelectItemKind))
        {
            customGrid.JumpOnTarget(dictItemIndex[SelectItemKind]);
        }
        else
        {
            FocusToMakableItem();
        }

        // The production buttons are grayed when the building controller for this forge type
        // already has a registered work (an index above zero). When no controller is found, the
        // buttons stay enabled.
        bool isWork = false;

        TerritoryBuildingController controller = null;
        switch (eForge)
        {
            case ForgeType.Weapon:
                controller = TerritoryController.Instance.GetBuildingController_ByKind(22);
                break;
            case ForgeType.Cannon:
                controller = TerritoryController.Instance.GetBuildingController_ByKind(24);
                break;
        }

        if (controller != null)
        {
            var index = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(controller.BuildingData.idx);
            if (index > 0)
            {
                isWork = true;
            }
        }

        SetGray_ImmeProduction(isWork);
        SetGray_Production(isWork);
    }

    /// <summary>
    /// Must come before Setting_ForItem to have any effect, because only that method reads the
    /// kind.
    /// </summary>
    public void SetSelectItemKind(int selectItemKind)
    {
        SelectItemKind = selectItemKind;
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Runs the caller's callback once, returns the button effect to the pool and clears the
    /// requested kind, so the next opening starts from the makable default.
    /// </summary>
    public override void Close_End()
    {
        base.Close_End();

        if (callback != null)
        {
            callback();
            callback = null;
        }

        if (_buttonEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_UI_BTN_HIT_GOLD, _buttonEffect);
            _buttonEffect = null;
        }

        SelectItemKind = 0;
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
    }

    #endregion LifeCycle Main Dialog

    /// <summary>
    /// Drives most of the panel state whenever the grid settles on an entry.
    /// Update_MaxPurchaseCount runs first because it resets CurPurchaseCount, which
    /// Calc_NeedResource multiplies by. It also needs _NrBuildingDataInfo from Setting_ForItem.
    /// </summary>
    private void OnCenterCallback(GameObject centeredObject)
    {
        if (centeredObject == null)
            return;

        forgeItem = centeredObject.GetComponent<ForgeGridItem>();
        if (forgeItem == null)
            return;

        selectedInfo = forgeItem.GetInfo();
        if (selectedInfo == null)
            return;

        Update_MaxPurchaseCount();
        Calc_NeedResource(true);

        Update_OwnCount(selectedInfo.itemName, NrTSingleton<Inventory>.Instance.GetItemKindNum(selectedInfo.itemKind), selectedInfo.itemInstruction);

        //Check_MinimumCondition
        int tier = Datas.BuildingInfo.GetLevelForTier(TerritoryBuildingController.CurBuildingController.BuildingData.kind, selectedInfo.Tier);
        bool okayConditionLevel = _NrBuildingDataInfo.Level >= tier;

        // A skill kind of zero or less means no research is required. A positive kind with no node
        // in the tree counts as unmet. Otherwise the node's level must reach the item's required
        // skill level.
        bool okayConditionResearch = true;
        Skill.Tree.INode node = NrTSingleton<User>.Instance._rsSkillTree.GetNode(selectedInfo.skillkind);
        if (node == null)
        {
            if (0 < selectedInfo.skillkind)
            {
                okayConditionResearch = false;
            }
        }
        else
        {
            okayConditionResearch = node.STOCK._level >= selectedInfo.skilllevel;
        }


        // An upgrading building takes precedence: its message replaces any level or research
        // message.
        if (TerritoryBuildingController.CurBuildingController.BuildingData.GetStatus() == TerritoryBuilding.Status.UPGRADING)
        {
            Set_NeedResourcesControls(false);
            SetText(Components.Label_Alarm, NTextManager.Instance.GetText("ERROR_NOW_BUILDING"));
        }
        else if (!okayConditionLevel || !okayConditionResearch)
        {
            Set_NeedResourcesControls(false);

            // Builds text such as "<level string><tier> <building name> / <research message>",
            // with the slash only when both conditions fail, then wraps it in the
            // require-condition format.
            _alarm.Length = 0;

            if (!okayConditionLevel)
            {
                _alarm.AppendFormat("{0}{1} {2}", PublicUIMethod.GetLevelString(), tier, NTextManager.Instance.GetText(_NrBuildingDataInfo.Name));
            }

            if (!okayConditionResearch)
            {
                if (0 < _alarm.Length) _alarm.Append(" / ");

                Datas.RoyalsocietyUiInfoData royalsocietyUiInfoData = Datas.RoyalsocietyUiInfo.Find(selectedInfo.skillkind);
                switch (eForge)
                {
                    case ForgeType.Weapon:
                        _alarm.AppendFormat(NTextManager.Instance.GetText("ERROR_BARRACK_CONDITION_RESEARCH"), NTextManager.Instance.GetText(royalsocietyUiInfoData.Name));
                        break;
                    case ForgeType.Cannon:
                        _alarm.AppendFormat(NTextManager.Instance.GetText("ERROR_SHIPYARD_CONDITION_REEARCH"), NTextManager.Instance.GetText(royalsocietyUiInfoData.Name));
                        break;
                }
            }

            SetText(Components.Label_Alarm, string.Format(NTextManager.Instance.GetText("ERROR_FORGE_REQUIRE_CONDITION"), _alarm.ToString()));
        }
        else
        {
            Set_NeedResourcesControls(true);
        }

        // Clears every visible glow before lighting the centered one, so only one entry glows.
        SetGlow_AllGridItem(false);
        centeredObject.GetComponent<ForgeGridItem>().SetGlow(true);

        _centerObject = centeredObject;
        forgeItem.SetGlow(true);
        // Resets every visible item to unit scale with its tween off, then restarts the tween on
        // the centered object only.
        SetInitScaling();

        OnDragFinished();

        // The tier picks the sprite name, for example tier 3 gives "forge_003" for weapons.
        SetItemSprite(forgeItem.GetTier());
    }

    private GameObject _centerObject = null;
    /// <summary>
    /// Plays the click sound and replays the centered object's TweenScale toward its own "to" value
    /// with its own duration. It depends on _centerObject being assigned, and on that object having
    /// a TweenScale.
    /// </summary>
    private void OnDragFinished()
    {
        PublicSoundMethod.PlayClickCommon();

        var com = _centerObject.GetComponent<TweenScale>();
        TweenScale.Begin(_centerObject, com.duration, com.to);
    }

    /// <summary>
    /// Item name and description are text keys resolved through NTextManager. The count is shown
    /// with thousand separators.
    /// </summary>
    private void Update_OwnCount(string pItemName, int count, string pItemDesc)
    {
        SetText(Components.Label_Name, NTextManager.Instance.GetText(pItemName));
        SetText(Components.Label_Have, string.Format(NTextManager.Instance.GetText("UI_BARRACK_CURRENT_COUNT_TROOP_FORMAT"), PublicUIMethod.ThousandSeparateString(count)));
        SetText(Components.Label_Description, NTextManager.Instance.GetText(pItemDesc));
    }


    #region button callback

    /// <summary>
    /// Hands the slider, cap and current count to the shared helper, which steps the slider by one.
    /// </summary>
    private void OnClickMinus()
    {
        PublicUIMethod.SliderButtonMinus1(sliderHire, MaxPurchaseCount, CurPurchaseCount);
    }

    private void OnClickPlus()
    {
        PublicUIMethod.SliderButtonPlus1(sliderHire, MaxPurchaseCount, CurPurchaseCount);
    }

    /// <summary>
    /// Ignored until an entry is selected. Clamps the slider to 0..1, converts it to a count and,
    /// only when the count changed, plays a sound, recomputes costs and writes the count back into
    /// the input.
    /// </summary>
    private void OnSliderChange()
    {
        if (selectedInfo == null)
            return;

        sliderHire.value = Mathf.Clamp(sliderHire.value, 0.0f, 1.0f);
        int count = PublicUIMethod.SliderCountFrom1(sliderHire.value, MaxPurchaseCount);
        if (count != CurPurchaseCount)
        {
            PublicSoundMethod.PlaySliderMoveing();
            CurPurchaseCount = count;

            Calc_NeedResource(false);

            // Keeps the count and slider within the cap if the conversion ever yields more than
            // MaxPurchaseCount.
            if (count > MaxPurchaseCount)
            {
                CurPurchaseCount = MaxPurchaseCount;
                sliderHire.value = PublicUIMethod.SliderValueFrom1(CurPurchaseCount, MaxPurchaseCount);
            }

            inputRecurit.value = string.Format("{0}", CurPurchaseCount);
        }
    }

    /// <summary>
    /// Unparseable text counts as 0, which the clamp below lifts to 1. With a cap of 99, typing
    /// "abc" gives 1 and typing "500" gives 99. If the parsed number equals the current count,
    /// nothing is rewritten.
    /// </summary>
    private void OnSubmitRecruit()
    {
        int outCount = 0;
        if (Int32.TryParse(inputRecurit.value, out outCount) == false)
            outCount = 0;

        if (outCount != CurPurchaseCount)
        {
            // The slider and input are resynced to the clamped value, so the displayed numbers
            // match what a request would send.
            CurPurchaseCount = Mathf.Clamp(outCount, 1, MaxPurchaseCount);
            inputRecurit.value = string.Format("{0}", CurPurchaseCount);
            sliderHire.value = PublicUIMethod.SliderValueFrom1(CurPurchaseCount, MaxPurchaseCount);
            Calc_NeedResource(false);


            if (outCount > MaxPurchaseCount)
            {
                CurPurchaseCount = MaxPurchaseCount;
                sliderHire.value = PublicUIMethod.SliderValueFrom1(CurPurchaseCount, MaxPurchaseCount);
            }


            inputRecurit.value = string.Format("{0}", CurPurchaseCount);
        }
    }

    #endregion

    /// <summary>
    /// Rebuilds the grid data from scratch: the list, the kind-to-index map and every grid entry
    /// are cleared first.
    /// </summary>
    private void AddItem()
    {
        listGridItem.Clear();
        dictItemIndex.Clear();

        customGrid.RemoveRange(0, customGrid._dataManager._TotalDataCount);

        int startKind = 0;
        int endKind = 0;
        switch (eForge)
        {
            case ForgeType.Weapon:
                // Weapon kinds 31000..31008 and cannon kinds 32001..32009; endKind is exclusive,
                // so at most nine kinds are tried.
                startKind = 31000;
                endKind = 9 + startKind;
                break;
            case ForgeType.Cannon:
                startKind = 32001;
                endKind = 9 + startKind;
                break;
        }

        ItemInfoData _ItemDataInfo = null;
        ForgeGridItemInfo _info = null;

        // Tier is the 1-based position among the kinds actually found, not an offset from
        // startKind. When a kind has no ItemInfo, it is skipped and the later tiers shift down.
        int index = 1;
        for (int i = startKind; i < endKind; ++i)
        {
            _ItemDataInfo = ItemInfo.Find(i);
            if (_ItemDataInfo == null)
                continue;

            _info = new ForgeGridItemInfo(_ItemDataInfo);
            _info.Tier = index;
            _info.Type = eForge;

            // An entry is makable when its tier is at most Value0 and its research condition
            // holds. For example, with Value0 = 3 the fourth found item is not makable. A positive
            // research key with no node also blocks it.
            RSNode node = NrTSingleton<User>.Instance._rsSkillTree.GetNode(_ItemDataInfo.ResearchCondition.Key);
            if (node == null)
            {
                if (0 < _ItemDataInfo.ResearchCondition.Key)
                {
                    _info.CanMake = false;
                }
                else
                {
                    _info.CanMake = _info.Tier <= _NrBuildingDataInfo.Value0;
                }
            }
            else
            {
                _info.CanMake = (_info.Tier <= _NrBuildingDataInfo.Value0 && !(node.STOCK._level < _ItemDataInfo.ResearchCondition.Value));
            }

            listGridItem.Add(_info);
            // The grid index is tier minus one, which lines up with the order the entries are
            // added to listGridItem.
            dictItemIndex.Add(_ItemDataInfo.Kind, index - 1);
            ++index;
        }

        customGrid.InsertRange(0, listGridItem);
    }

    /// <summary>
    /// Only the grid's live rolling objects are touched, and null slots or objects without a
    /// ForgeGridItem are skipped.
    /// </summary>
    void SetGlow_AllGridItem(bool pState)
    {
        if (customGrid._rollingObjManager.RollingObjList.Count == 0)
            return;

        ForgeGridItem gridItem = null;

        for (int i = 0; i < customGrid._rollingObjManager.RollingObjList.Count; i++)
        {
            if (customGrid._rollingObjManager.RollingObjList[i] != null)
            {
                gridItem = customGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<ForgeGridItem>();
                if (gridItem == null)
                    continue;

                gridItem.SetGlow(pState);
            }
        }
    }

    /// <summary>
    /// Disables each live item's TweenScale and snaps it back to unit scale, so only the object
    /// tweened afterwards grows.
    /// </summary>
    void SetInitScaling()
    {
        if (customGrid._rollingObjManager.RollingObjList.Count == 0)
            return;

        TweenScale comp;
        for (int i = 0; i < customGrid._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (customGrid._rollingObjManager.RollingObjList[i] == null)
                continue;

            comp = customGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<TweenScale>();
            comp.enabled = false;
            customGrid._rollingObjManager.RollingObjList[i]._obj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Starts from the building's Value1, passes it through the buff total for the item's squadron
    /// type, then REVISE_REWARD. MISSILE and unlisted types use the NONE category. Without building
    /// data, the previous cap is kept (99 at first).
    /// </summary>
    void Update_MaxPurchaseCount()
    {
        if (_NrBuildingDataInfo != null)
            MaxPurchaseCount = (int)_NrBuildingDataInfo.Value1;


        if (selectedInfo == null)
            return;


        var buffCate = eBUFF_STAT_KIND.NONE;
        switch ((eITEM_USE_TYPE)selectedInfo.itemUseType)
        {
            case eITEM_USE_TYPE.SQUADRON_INFANTRY:
                buffCate = eBUFF_STAT_KIND.SQUADRON_INFANTRY_LIMIT;
                break;
            case eITEM_USE_TYPE.SQUADRON_CAVALRY:
                buffCate = eBUFF_STAT_KIND.SQUADRON_CAVALRY_LIMIT;
                break;
            case eITEM_USE_TYPE.SQUADRON_ARCHER:
                buffCate = eBUFF_STAT_KIND.SQUADRON_ARCHER_LIMIT;
                break;
            case eITEM_USE_TYPE.SQUADRON_WARSHIP:
                buffCate = eBUFF_STAT_KIND.SQUADRON_WARSHIP_LIMIT;
                break;
            case eITEM_USE_TYPE.MISSILE:
                break;
        }

        MaxPurchaseCount = (int)PublicMethod.REVISE_REWARD(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((int)buffCate, MaxPurchaseCount));


        // Each new selection starts at the full cap, and the slider and input are moved to match.
        CurPurchaseCount = MaxPurchaseCount;
        sliderHire.value = PublicUIMethod.SliderValueFrom1(CurPurchaseCount, MaxPurchaseCount);
        inputRecurit.value = string.Format("{0}", CurPurchaseCount);
    }

    /// <summary>
    /// Computes the per-item costs and build time for the selected item, scales them by
    /// CurPurchaseCount, and updates the cost labels, time label, gold price and button gray
    /// states.
    /// </summary>
    void Calc_NeedResource(bool setAvail = false)
    {
        long needFood = selectedInfo.Food;
        long needWood = selectedInfo.Iron;
        long needIron = selectedInfo.Oil;
        long needSilver = selectedInfo.Silver;

        long originalTime = selectedInfo.CreateTime;
        // Value2 is a reduction in ten-thousandths. With CreateTime 600 and Value2 1500, the
        // reduction is (long)(600 × 0.15) = 90, giving 510 seconds before buffs.
        double needTime = (originalTime - (long)(originalTime * (_NrBuildingDataInfo.Value2 / 10000d)));

        eBUFF_STAT_KIND CostCategory = eBUFF_STAT_KIND.NONE;
        eBUFF_STAT_KIND TimeCategory = eBUFF_STAT_KIND.NONE;

        // The item's use type picks the buff categories for cost and time. MISSILE and other types
        // keep NONE.
        switch ((eITEM_USE_TYPE)selectedInfo.itemUseType)
        {
            case eITEM_USE_TYPE.SQUADRON_INFANTRY:
                CostCategory = eBUFF_STAT_KIND.FORGE_WEAPON_COST;
                TimeCategory = eBUFF_STAT_KIND.FORGE_WEAPON_TIME;
                break;
            case eITEM_USE_TYPE.SQUADRON_CAVALRY:
                CostCategory = eBUFF_STAT_KIND.FORGE_CANNON_COST;
                TimeCategory = eBUFF_STAT_KIND.FORGE_CANNON_TIME;
                break;
            case eITEM_USE_TYPE.SQUADRON_ARCHER:
                CostCategory = eBUFF_STAT_KIND.FORGE_ARMOR_COST;
                TimeCategory = eBUFF_STAT_KIND.FORGE_ARMOR_TIME;
                break;
            case eITEM_USE_TYPE.SQUADRON_WARSHIP:
                CostCategory = eBUFF_STAT_KIND.FORGE_SHIELD_COST;
                TimeCategory = eBUFF_STAT_KIND.FORGE_SHIELD_TIME;
                break;
            case eITEM_USE_TYPE.MISSILE:
                break;
        }

        // The same cost category is applied separately to each of the four resources.
        needFood = (long)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((int)CostCategory, needFood);
        needWood = (long)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((int)CostCategory, needWood);
        needIron = (long)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((int)CostCategory, needIron);
        needSilver = (long)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((int)CostCategory, needSilver);
        needTime = (long)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((int)TimeCategory, needTime);

        eRESULT eResult = eRESULT.OK;

        // Per-item seconds are floored and then multiplied by the count. For example, 510 s × 10 =
        // 5100 s, shown as 01:25:00.
        long _production_time = (long)Math.Ceiling((Math.Floor(needTime) * CurPurchaseCount));

        SetText(Components.Label_Time, string.Format("{0}", System.TimeSpan.FromSeconds(_production_time)));

        needTime = PublicMethod.GetUTCDueDay(_production_time);

        // The gold price covers the total resources and the total time together, through the
        // user's own conversion.
        needImmGold = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets((needFood * CurPurchaseCount),
                                                                            (needWood * CurPurchaseCount),
                                                                            (needIron * CurPurchaseCount),
                                                                            (needSilver * CurPurchaseCount),
                                                                            _production_time);

        SetText(Components.Label_GoldNumber, string.Format("{0}", needImmGold));


        if (eResult != eRESULT.OK)
        {
            SetGray_Production(true);
        }
        else
        {
            SetGray_Production(false);
        }

        // Only the immediate button depends on gold. It grays when the price exceeds the user's
        // current gold.
        if (needImmGold > NrTSingleton<User>.Instance.Gold)
        {
            SetGray_ImmeProduction(true);
        }
        else
        {
            SetGray_ImmeProduction(false);
        }


        // Each label gets the total needed for the whole order alongside the amount the user
        // holds, so the helper can show the shortage.
        PublicUIMethod.SetNeedResourceString(GetControl<UILabel>(Components.Label_NeedBread), (needFood * CurPurchaseCount), NrTSingleton<User>.Instance.Food);
        PublicUIMethod.SetNeedResourceString(GetControl<UILabel>(Components.Label_NeedWood), (needWood * CurPurchaseCount), NrTSingleton<User>.Instance.Iron);
        PublicUIMethod.SetNeedResourceString(GetControl<UILabel>(Components.Label_NeedIron), (needIron * CurPurchaseCount), NrTSingleton<User>.Instance.Oil);
        PublicUIMethod.SetNeedResourceString(GetControl<UILabel>(Components.Label_NeedSilver), (needSilver * CurPurchaseCount), NrTSingleton<User>.Instance.Silver);
    }

    /// <summary>
    /// Waits one frame, then turns a 1-based tier into a grid index (a tier of 0 or less becomes
    /// 0), refreshes the labels for that entry and centers the grid on it.
    /// </summary>
    IEnumerator CenterOnTarget(int pTier)
    {
        yield return null;
        pTier--;
        if (pTier < 0) pTier = 0;

        var info = listGridItem[pTier] as ForgeGridItemInfo;
        if (info != null)
        {
            Update_OwnCount(info.itemName, NrTSingleton<Inventory>.Instance.GetItemKindNum(info.itemKind), info.itemInstruction);
        }

        customGrid.CenterOnTarget(pTier);
    }


    /// <summary>
    /// Shows the cost and production controls and hides the alarm, or the reverse, so exactly one
    /// of the two groups is visible.
    /// </summary>
    void Set_NeedResourcesControls(bool pState)
    {
        for (int i = 0; i < listResourceControls.Count; ++i)
        {
            if (listResourceControls[i] == null)
                continue;

            listResourceControls[i].gameObject.SetActive(pState);
        }

        GetTransform(Components.Label_Alarm).gameObject.SetActive(!pState);
    }

    void CloseUIForm()
    {
        UIFormManager.Instance.CloseUIForm<MainForgeDlg>();
    }

    /// <summary>
    /// Passing true grays and disables the immediate button. It hides the button effect, grays the
    /// gold sprite and paints the labels gray. Passing false restores the colors captured in
    /// BindUIControls.
    /// </summary>
    void SetGray_ImmeProduction(bool enable)
    {
        if (_buttonEffect)
        {
            _buttonEffect.SetActive(!enable);
        }
        GetControl<UIButton>(Components.Button_ImmProduction).enabled = !enable;
        GetControl<UISprite>(Components.Button_ImmProduction).gray = enable;
        GetControl<UISprite>(Components.Sprite_Gold).gray = enable;
        GetControl<UILabel>(Components.Label_ImmProduction).color = (enable ? Color.gray : _generalColor);
        GetControl<UILabel>(Components.Label_GoldNumber).color = (enable ? Color.gray : _goldColor);
    }

    /// <summary>
    /// Same pattern for the resource-paid production button and its time label.
    /// </summary>
    void SetGray_Production(bool enable)
    {
        GetControl<UIButton>(Components.Button_Production).enabled = !enable;
        GetControl<UISprite>(Components.Button_Production).gray = enable;
        GetControl<UILabel>(Components.Label_Production).color = (enable ? Color.gray : _generalColor);
        GetControl<UILabel>(Components.Label_Time).color = (enable ? Color.gray : _timeColor);
    }


    private void OnClick_Exit()
    {
        PublicSoundMethod.PlayClickCommon();
        CloseUIForm();
    }

    private void OnClick_ResourceFood()
    {
        PurchaseResourceDlg.OpenFood();
    }

    private void OnClick_ResourceIron()
    {
        PurchaseResourceDlg.OpenIron();
    }

    private void OnClick_ResourceOil()
    {
        PurchaseResourceDlg.OpenOil();
    }

    private void OnClick_ResourceSilver()
    {
        PurchaseResourceDlg.OpenSilver();
    }

    /// <summary>
    /// Checks gold before anything else; a shortfall shows a warning and sends nothing. The request
    /// is sent only when the territory check on the building's work slot returns true.
    /// </summary>
    private void OnClick_ImmProduction()
    {
        if (selectedInfo == null)
            return;

        TerritoryBuildingController controller = null;
        if (eForge == ForgeType.Cannon)
        {
            controller = TerritoryController.Instance.GetBuildingController_ByKind(24);
        }
        else
        {
            controller = TerritoryController.Instance.GetBuildingController_ByKind(22);
        }

        if (needImmGold <= NrTSingleton<User>.Instance.Gold)
        {
            if (NrTSingleton<Territory>.Instance.CheckAreadyRegistWorkAndErrorMessage(controller.BuildingData.idx))
            {
                switch (eForge)
                {
                    case ForgeType.Weapon:
                        // The builder is passed as a delegate and only runs inside SendBytes. It
                        // reads selectedInfo and CurPurchaseCount at that moment. The true flag
                        // marks the order as immediate, and the weapon request also carries the
                        // item kind with its inventory count and a snapshot of all five user
                        // assets.
                        System.Func<object> request1 = () =>
                        {
                            var offset = GS_COMMAND_SQUADRON_TYPE_REQ.CreateGS_COMMAND_SQUADRON_TYPE_REQ(
                                NFlatBufferBuilder.FBB,
                                (sbyte)eCOMMAND_CATEGORY.SQUADRON_CREATE,
                                selectedInfo.itemKind,
                                CurPurchaseCount,
                                (short)controller.BuildingData.posIndex,
                                (sbyte)System.Convert.ToByte(true),
                                selectedInfo.itemKind,
                                NrTSingleton<Inventory>.Instance.GetItemNum(selectedInfo.itemKind),
                                ASSET.CreateASSET(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold)
                                );
                            return offset;
                        };

                        NFlatBufferBuilder.SendBytes<GS_COMMAND_SQUADRON_TYPE_REQ>(ePACKET_ID.GS_COMMAND_SQUADRON_TYPE_REQ, ePACKET_ID.GS_COMMAND_SQUADRON_TYPE_ACK, request1);
                        break;
                    case ForgeType.Cannon:
                        // The cannon request is the same command without the item-count fields.
                        System.Func<object> request2 = () =>
                        {
                            var offset = GS_COMMAND_MISSILE_TYPE_REQ.CreateGS_COMMAND_MISSILE_TYPE_REQ(
                                NFlatBufferBuilder.FBB,
                                (sbyte)eCOMMAND_CATEGORY.MISSILE_CREATE,
                                selectedInfo.itemKind,
                                CurPurchaseCount,
                                (short)controller.BuildingData.posIndex,
                                (sbyte)System.Convert.ToByte(true),
                                ASSET.CreateASSET(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold)
                                );
                            return offset;
                        };
                        NFlatBufferBuilder.SendBytes<GS_COMMAND_MISSILE_TYPE_REQ>(ePACKET_ID.GS_COMMAND_MISSILE_TYPE_REQ, ePACKET_ID.GS_COMMAND_MISSILE_TYPE_ACK, request2);
                        break;
                }
            }
        }
        else
        {
            PublicUIMethod.WarningEnoughGold();
            return;
        }
    }

    /// <summary>
    /// With nothing selected, this button only closes the dialog. Otherwise it sends the same
    /// requests as the immediate path, with the flag false, and plays the completion sound when the
    /// request is built.
    /// </summary>
    private void OnClick_Production()
    {
        if (selectedInfo == null)
        {
            CloseUIForm();
            return;
        }


        TerritoryBuildingController controller = null;
        if (eForge == ForgeType.Cannon)
        {
            controller = TerritoryController.Instance.GetBuildingController_ByKind(24);
        }
        else
        {
            controller = TerritoryController.Instance.GetBuildingController_ByKind(22);
        }


        if (NrTSingleton<Territory>.Instance.CheckAreadyRegistWorkAndErrorMessage(controller.BuildingData.idx))
        {
            switch (eForge)
            {
                case ForgeType.Weapon:
                    System.Func<object> request1 = () =>
                    {
                        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_Complete_forgeProduce", AudioManager.ePlayType.FORCE);

                        var offset = GS_COMMAND_SQUADRON_TYPE_REQ.CreateGS_COMMAND_SQUADRON_TYPE_REQ(
                                NFlatBufferBuilder.FBB,
                                (sbyte)eCOMMAND_CATEGORY.SQUADRON_CREATE,
                                selectedInfo.itemKind,
                                CurPurchaseCount,
                                (short)controller.BuildingData.posIndex,
                                (sbyte)System.Convert.ToByte(false),
                                selectedInfo.itemKind,
                                NrTSingleton<Inventory>.Instance.GetItemNum(selectedInfo.itemKind),
                                ASSET.CreateASSET(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold)
                            );
                        return offset;
                    };

                    NFlatBufferBuilder.SendBytes<GS_COMMAND_SQUADRON_TYPE_REQ>(ePACKET_ID.GS_COMMAND_SQUADRON_TYPE_REQ, ePACKET_ID.GS_COMMAND_SQUADRON_TYPE_ACK, request1);
                    break;
                case ForgeType.Cannon:
                    System.Func<object> request2 = () =>
                    {
                        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "TWork_Complete_forgeProduce", AudioManager.ePlayType.FORCE);

                        var offset = GS_COMMAND_MISSILE_TYPE_REQ.CreateGS_COMMAND_MISSILE_TYPE_REQ(
                                NFlatBufferBuilder.FBB,
                                (sbyte)eCOMMAND_CATEGORY.MISSILE_CREATE,
                                selectedInfo.itemKind,
                                CurPurchaseCount,
                                (short)controller.BuildingData.posIndex,
                                (sbyte)System.Convert.ToByte(false),
                                ASSET.CreateASSET(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold)
                            );
                        return offset;
                    };

                    NFlatBufferBuilder.SendBytes<GS_COMMAND_MISSILE_TYPE_REQ>(ePACKET_ID.GS_COMMAND_MISSILE_TYPE_REQ, ePACKET_ID.GS_COMMAND_MISSILE_TYPE_ACK, request2);
                    break;
            }
        }
    }

    /// <summary>
    /// Any command reply closes the dialog. Close_End then runs the callback and releases the
    /// effect.
    /// </summary>
    public void Recv(GS_COMMAND_ACK pAck)
    {
        CloseUIForm();
    }

    /// <summary>
    /// Returns how many items one resource can pay for. For example, holding 1000 and needing 300
    /// gives 3. A zero need returns long.MaxValue, so a resource the item does not use never limits
    /// the count.
    /// </summary>
    private long CalcCurCount(long needResource, long haveResource)
    {
        if (needResource == 0L)
        {
            return long.MaxValue;
        }

        return haveResource / needResource;
    }

    /// <summary>
    /// Pads the tier to three digits under a prefix chosen by forge type, for example
    /// "forge_Canon_012" for a cannon of tier 12.
    /// </summary>
    void SetItemSprite(int tier)
    {
        switch (eForge)
        {
            case ForgeType.Weapon:
                SetSprite(Components.Sprite_Item, string.Format("forge_{0:D3}", tier));
                break;
            case ForgeType.Cannon:
                SetSprite(Components.Sprite_Item, string.Format("forge_Canon_{0:D3}", tier));
                break;
        }
    }

    #region Callback Event

    /// <summary>
    /// Always updates the top bar. Costs are recomputed only once both a selection and building
    /// data exist, because Calc_NeedResource reads both.
    /// </summary>
    private void OnChangeUserResource(GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        _topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
        if (selectedInfo != null && _NrBuildingDataInfo != null)
            Calc_NeedResource();
    }
    #endregion

    /// <summary>
    /// Scans from the last entry backwards and jumps to the first makable one, which is the
    /// highest-tier makable item. If none is makable, the grid position is left alone.
    /// </summary>
    void FocusToMakableItem()
    {
        for (int i = customGrid._dataManager._TotalDataList.Count - 1; i >= 0; --i)
        {
            ForgeGridItemInfo itemInfo = customGrid._dataManager._TotalDataList[i] as ForgeGridItemInfo;
            if (itemInfo == null)
            {
                continue;
            }

            if (itemInfo.CanMake)
            {
                customGrid.JumpOnTarget(i);
                break;
            }
        }
    }

    /// <summary>
    /// Normal colors of the gold, time and button labels, captured at binding and restored when the
    /// buttons are un-grayed.
    /// </summary>
    private Color _goldColor;
    private Color _timeColor;
    private Color _generalColor;
}
