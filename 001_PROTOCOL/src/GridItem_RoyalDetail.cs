/*
 * Shows one requirement of a research skill as a row: an icon, a need text coloured by whether the
 * requirement is met, and either a check mark or a shortfall button. SetGridData reads the
 * condition from the second slot of the data array and switches on its CONDITION value to one of
 * the Set* helpers. Those helpers fill the shared fields icon_resource, needValue and isNeedValue,
 * which SetGridData then applies to the label, sprite and widgets. OnClick_Lack reads the
 * condition and needResource stored by that call, so it relies on a prior data set. Depending on
 * the condition type, it opens a purchase dialog, an upgrade dialog, a skill node or an item
 * popup.
 */
using UnityEngine;
using System.Text;
using ValtaNix;

public class GridItem_RoyalDetail : InfinityGridItem
{
    public enum Components
    {
        Label_Need,
        Button_Lack,
        Sprite_Check,
        Sprite_ResourceIcon,
    }

    //必要な条件
    long needResource;
    /// <summary>
    /// Condition from the last SetGridData. The typed fields below hold the same object cast to its
    /// concrete type, and only the one matching CONDITION is assigned on each call.
    /// </summary>
    Skill.Tree.ICondition condition;
    Skill.Tree.Condition.IsLearningParentSkill_And parentSkillCondition;
    Skill.Tree.Condition.Building.Building_More levelCondition;
    Skill.Tree.Condition.Resource.Food_More foodCondition;
    Skill.Tree.Condition.Resource.Oil_More oilCondition;
    Skill.Tree.Condition.Resource.Iron_More ironCondition;
    Skill.Tree.Condition.Resource.Silver_More silverCondition;
    Skill.Tree.Condition.Item.Item_More itemCondition;
    /// <summary>
    /// Need text built by SetNeedValue or SetIsLearningParentSkill, always beginning with a colour
    /// tag.
    /// </summary>
    string needValue = string.Empty;
    /// <summary>
    /// True when the condition is met; it chooses between Sprite_Check and Button_Lack.
    /// </summary>
    bool  isNeedValue = true;
    string icon_resource = string.Empty;

    string needValueFormat = "{0}{1}";
    /// <summary>
    /// NGUI colour tag for an unmet need. bbNormal, "[-]", returns to the previous colour.
    /// </summary>
    string bbRed = "[FF6A4C]";
    string bbNormal = "[-]";

    public override void BindControls()
    {
        base.BindControls();
        this.BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        this.BindEvent<UIButton>(Components.Button_Lack, OnClick_Lack);
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        this.condition = obj[1] as Skill.Tree.ICondition;

        // The atlas is reset to Atlas_Common on each data set; SetItem_More later replaces it with
        // the item's own atlas.
        GetControl<UISprite>(Components.Sprite_ResourceIcon).atlas = AtlasManager.Instance.Get("Atlas_Common");

        // Each case casts the same object to the type named by its CONDITION value, so the runtime
        // type must match that value for the helper to receive a usable object.
        switch (this.condition.CONDITION)
        {
            case Skill.Tree.ICondition.Condition.IS_LEARNING_PARENT_SKILL_AND:
                parentSkillCondition = obj[1] as Skill.Tree.Condition.IsLearningParentSkill_And;

                SetIsLearningParentSkill();
                SetText(Components.Label_Need, needValue);
                break;
            case Skill.Tree.ICondition.Condition.FOOD_MORE:
                foodCondition = obj[1] as Skill.Tree.Condition.Resource.Food_More;

                SetFood_More();
                // Resource rows read held amount over required amount. For example, 12345 food
                // against a met need of 50000 gives "[-]12,345[-]/50,000"; an unmet need starts
                // with the bbRed tag instead.
                SetText(Components.Label_Need, string.Format("{0}[-]/{1:#,##0}", needValue, foodCondition.buffedValue));
                needResource = foodCondition.buffedValue;
                break;
            case Skill.Tree.ICondition.Condition.OIL_MORE:
                oilCondition = obj[1] as Skill.Tree.Condition.Resource.Oil_More;

                SetOil_More();
                SetText(Components.Label_Need, string.Format("{0}[-]/{1:#,##0}", needValue, oilCondition.buffedValue));
                needResource = oilCondition.buffedValue;
                break;
            case Skill.Tree.ICondition.Condition.IRON_MORE:
                ironCondition = obj[1] as Skill.Tree.Condition.Resource.Iron_More;

                SetIron_More();
                SetText(Components.Label_Need, string.Format("{0}[-]/{1:#,##0}", needValue, ironCondition.buffedValue));
                needResource = ironCondition.buffedValue;
                break;
            case Skill.Tree.ICondition.Condition.SILVER_MORE:
                silverCondition = obj[1] as Skill.Tree.Condition.Resource.Silver_More;

                SetSilver_More();
                SetText(Components.Label_Need, string.Format("{0}[-]/{1:#,##0}", needValue, silverCondition.buffedValue));
                needResource = silverCondition.buffedValue;
                break;
            case Skill.Tree.ICondition.Condition.BUILDING_LEVEL_MORE:
                levelCondition = obj[1] as Skill.Tree.Condition.Building.Building_More;

                SetBuilding_Level_More();
                SetText(Components.Label_Need, needValue);
                break;
            case Skill.Tree.ICondition.Condition.ITEM_MORE:
                itemCondition = obj[1] as Skill.Tree.Condition.Item.Item_More;

                SetItem_More();
                // Item rows show the inventory count over _itemCount. needResource is not set
                // here, because OnClick_Lack buys items using the condition's own count.
                SetText(Components.Label_Need, string.Format("{0}[-]/{1:#,##0}", needValue, itemCondition._itemCount));
                break;
        }

        // Applied after the switch, so the sprite uses whichever atlas the chosen helper left on
        // the control.
        SetSprite(Components.Sprite_ResourceIcon, icon_resource, false);

        // A met condition shows the check mark and hides the shortfall button; an unmet one does
        // the reverse.
        if (isNeedValue)
        {
            GetGameObject(Components.Sprite_Check).SetActive(isNeedValue);
            GetGameObject(Components.Button_Lack).SetActive(!isNeedValue);
        }
        else
        {
            GetGameObject(Components.Sprite_Check).SetActive(isNeedValue);
            GetGameObject(Components.Button_Lack).SetActive(!isNeedValue);
        }
    }

    /// <summary>
    /// Acts on the shortfall of the condition stored by the last SetGridData, using the typed field
    /// that call assigned.
    /// </summary>
    void OnClick_Lack()
    {
        switch (this.condition.CONDITION)
        {
            case Skill.Tree.ICondition.Condition.IS_LEARNING_PARENT_SKILL_AND:
                // Finds the parent skill's node in the user's skill tree and selects it in the
                // tree dialog; nothing happens when that dialog is not found.
                RSNode cRSNode = NrTSingleton<User>.Instance._rsSkillTree.GetNode(parentSkillCondition._compare._kind);
                MainRoyalTreeDlg dlg = UIFormManager.Instance.GetUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2", "UI Root");
                if (dlg == null) { break; }
                dlg.Skill_Click(cRSNode._go);
                break;
            case Skill.Tree.ICondition.Condition.FOOD_MORE:
                // When the detail dialog is open, all four needs come from it, so one purchase
                // dialog covers every shortfall. Without it, only this row's amount is passed and
                // the others are zero. The argument order is food, iron, oil, silver, as the other
                // cases show by where needResource goes.
                MainRoyalDetailDlg dlg_food = UIFormManager.Instance.GetUIForm<MainRoyalDetailDlg>("MainRoyalDetailDlg_2", "UI Root");
                if (dlg_food == null)
                {
                    PurchaseResourceDlg.OpenPurchaseResourceDlg(DEFINE.GameDefine.eRESOURCE_TYPE.FOOD, needResource, 0, 0, 0);
                }
                else
                {
                    PurchaseResourceDlg.OpenPurchaseResourceDlg(DEFINE.GameDefine.eRESOURCE_TYPE.FOOD, dlg_food.NeedFood, dlg_food.NeedIron, dlg_food.NeedOil, dlg_food.NeedSilver);
                }
                break;
            case Skill.Tree.ICondition.Condition.IRON_MORE:
                MainRoyalDetailDlg dlg_iron = UIFormManager.Instance.GetUIForm<MainRoyalDetailDlg>("MainRoyalDetailDlg_2", "UI Root");
                if (dlg_iron == null)
                {
                    PurchaseResourceDlg.OpenPurchaseResourceDlg(DEFINE.GameDefine.eRESOURCE_TYPE.IRON, 0, needResource, 0, 0);
                }
                else
                {
                    PurchaseResourceDlg.OpenPurchaseResourceDlg(DEFINE.GameDefine.eRESOURCE_TYPE.IRON, dlg_iron.NeedFood, dlg_iron.NeedIron, dlg_iron.NeedOil, dlg_iron.NeedSilver);
                }
                break;
            case Skill.Tree.ICondition.Condition.OIL_MORE:
                MainRoyalDetailDlg dlg_oil = UIFormManager.Instance.GetUIForm<MainRoyalDetailDlg>("MainRoyalDetailDlg_2", "UI Root");
                if (dlg_oil == null)
                {
                    PurchaseResourceDlg.OpenPurchaseResourceDlg(DEFINE.GameDefine.eRESOURCE_TYPE.OIL, 0, 0, needResource, 0);
                }
                else
                {
                    PurchaseResourceDlg.OpenPurchaseResourceDlg(DEFINE.GameDefine.eRESOURCE_TYPE.OIL, dlg_oil.NeedFood, dlg_oil.NeedIron, dlg_oil.NeedOil, dlg_oil.NeedSilver);
                }
                break;
            case Skill.Tree.ICondition.Condition.SILVER_MORE:
                MainRoyalDetailDlg dlg_gold = UIFormManager.Instance.GetUIForm<MainRoyalDetailDlg>("MainRoyalDetailDlg_2", "UI Root");
                if (dlg_gold == null)
                {
                    PurchaseResourceDlg.OpenPurchaseResourceDlg(DEFINE.GameDefine.eRESOURCE_TYPE.SILVER, 0, 0, 0, needResource);
                }
                else
                {
                    PurchaseResourceDlg.OpenPurchaseResourceDlg(DEFINE.GameDefine.eRESOURCE_TYPE.SILVER, dlg_gold.NeedFood, dlg_gold.NeedIron, dlg_gold.NeedOil, dlg_gold.NeedSilver);
                }
                break;
            case Skill.Tree.ICondition.Condition.BUILDING_LEVEL_MORE:
                // A building kind of zero or less does nothing.
                if (0 < levelCondition._buildingKind)
                {
                    TerritoryBuildingController controller =
                         TerritoryController.Instance.GetBuildingController_ByKind(levelCondition._buildingKind);
                    if (null != controller)
                    {
                        // A building with pending work only raises an alarm, and only for the
                        // listed command types. Upgrading or working shows the research-detail
                        // message, and a locked building shows the locked message. Other command
                        // types do nothing.
                        if (controller.BuildingData.workInfo != null)
                        {
                            if (controller.BuildingData.workInfo.COMMANDTYPE == 2 || controller.BuildingData.workInfo.COMMANDTYPE == 5 || controller.BuildingData.workInfo.COMMANDTYPE == 6 || controller.BuildingData.workInfo.COMMANDTYPE == 11 || controller.BuildingData.workInfo.COMMANDTYPE == 12 || controller.BuildingData.workInfo.COMMANDTYPE == 13 || controller.BuildingData.workInfo.COMMANDTYPE == 23 ||  controller.BuildingData.workInfo.COMMANDTYPE == 27)
                            {
                                if (controller.BuildingData.GetStatus() == TerritoryBuilding.Status.UPGRADING || controller.BuildingData.GetStatus() == TerritoryBuilding.Status.WORKING)
                                {
                                    PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                                    alarmDlg.Set(NTextManager.Instance.GetText("UI_ROYALSOCIETY_RESEARCH_DETAIL_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                                }
                                else if (controller.IsBuildingLock())
                                {
                                    PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                                    alarmDlg.Set(NTextManager.Instance.GetText("ERROR_BUILDING_LOCKED"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                                }
                            }
                        }
                        else
                        {
                            // With no pending work, the three royal society dialogs are closed
                            // with their close tween skipped, and then the building's upgrade
                            // dialog opens. The three GetUIForm results are used without null
                            // checks, so all three forms must exist at this point.
                            UIFormManager.Instance.GetUIForm<MainRoyalDetailDlg>("MainRoyalDetailDlg_2", "UI Root").IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
                            UIFormManager.Instance.GetUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2", "UI Root").IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
                            UIFormManager.Instance.GetUIForm<RoyalSocietyDlg>("RoyalSocietyDlg_2", "UI Root").IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;

                            UIFormManager.Instance.CloseUIForm<MainRoyalDetailDlg>("MainRoyalDetailDlg_2");
                            UIFormManager.Instance.CloseUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2");
                            UIFormManager.Instance.CloseUIForm<RoyalSocietyDlg>("RoyalSocietyDlg_2");

                            controller.ShowUpgradeDlg();
                        }
                    }
                }
                break;
            case Skill.Tree.ICondition.Condition.ITEM_MORE:
                // Opens the buy popup for the required item kind and count.
                KeyItemBuyPopupDlg.OpenBuyKeyItemDlg(itemCondition._itemKind, itemCondition._itemCount);
                break;
        }
    }

    /// <summary>
    /// Builds the need text for a required parent skill as level string, level and skill name. An
    /// unmet skill is wrapped in bbRed and closed with [-]. It returns early, leaving needValue and
    /// isNeedValue unchanged, when the kind is zero or the research or UI info is missing.
    /// </summary>
    void SetIsLearningParentSkill()
    {
        icon_resource = "icon_Reserch_base";
        StringBuilder builder = new StringBuilder();
        if (0 == parentSkillCondition._compare._kind) { return; }
        Datas.RoyalsocietyInfoData royalInfo = Datas.RoyalsocietyInfo.Find(parentSkillCondition._compare._kind, parentSkillCondition._compare._level);
        if (null == royalInfo) { return; }
        Datas.RoyalsocietyUiInfoData royalUIInfo = Datas.RoyalsocietyUiInfo.Find(royalInfo.Kind);
        if (null == royalUIInfo) { return; }

        if (true == parentSkillCondition.IsPossible())
        {
            builder.AppendFormat("{0}{1} {2}", PublicUIMethod.GetLevelString(), royalInfo.Level, NTextManager.Instance.GetText(royalUIInfo.Name)); 
            isNeedValue = true;
        }
        else
        {
            builder.AppendFormat("{0}{1}{2} {3}[-]", bbRed, PublicUIMethod.GetLevelString(), royalInfo.Level, NTextManager.Instance.GetText(royalUIInfo.Name));
            isNeedValue = false;
        }
        needValue = builder.ToString();
    }

    /// <summary>
    /// Sets the food icon and shows the user's current Food, coloured by the condition's IsPossible
    /// result. The oil, iron and silver helpers below follow the same pattern with their own
    /// resource.
    /// </summary>
    void SetFood_More()
    {
        icon_resource = "item_Food_base";   //注）アイコン

        if (foodCondition.IsPossible())
            SetNeedValue(NrTSingleton<User>.Instance.Food, true);
        else
            SetNeedValue(NrTSingleton<User>.Instance.Food, false);
    }

    void SetOil_More()
    {
        icon_resource = "item_Oil_base";      //注）アイコン

        if (oilCondition.IsPossible())
            SetNeedValue(NrTSingleton<User>.Instance.Oil, true);
        else
            SetNeedValue(NrTSingleton<User>.Instance.Oil, false);
    }

    void SetIron_More()
    {
        icon_resource = "item_iron_base";     //注）アイコン

        if (ironCondition.IsPossible())
            SetNeedValue(NrTSingleton<User>.Instance.Iron, true);
        else
            SetNeedValue(NrTSingleton<User>.Instance.Iron, false);
    }

    void SetSilver_More()
    {
        icon_resource = "item_silver_base";   //注）アイコン

        if (silverCondition.IsPossible())
            SetNeedValue(NrTSingleton<User>.Instance.Silver, true);
        else
            SetNeedValue(NrTSingleton<User>.Instance.Silver, false);
    }

    /// <summary>
    /// The need text is the required level and building name, not a count, so SetGridData appends
    /// no amount for this type. If the building info is missing, the method returns before setting
    /// the text or the icon.
    /// </summary>
    void SetBuilding_Level_More()
    {
        Datas.BuildingInfoData buildingInfo = Datas.BuildingInfo.Find(levelCondition._buildingKind);
        if (null == buildingInfo) { return; }
        SetNeedValue(string.Format("{0}{1} {2}", PublicUIMethod.GetLevelString(), levelCondition._buildingLevel, NTextManager.Instance.GetText(buildingInfo.Name)), levelCondition.IsPossible());

        GetControl<UISprite>(Components.Sprite_ResourceIcon).atlas = AtlasManager.Instance.Get("Atlas_Common");
        var asset = string.Empty;
        asset = "icon_building_base";       //注）アイコン
        icon_resource = asset;
    }

    void SetItem_More()
    {
        // Shows the inventory count of the required item and switches the icon to the item's own
        // atlas and sprite. Nothing is set when the item data is not found.
        Datas.ItemInfoData data = Datas.ItemInfo.Find(itemCondition._itemKind);
        if (data != null)
        {
            SetNeedValue(NrTSingleton<Inventory>.Instance.GetItemNum(itemCondition._itemKind), itemCondition.IsPossible());
            GetControl<UISprite>(Components.Sprite_ResourceIcon).atlas = AtlasManager.Instance.Get(data.IconAtlas);
            icon_resource = data.Icon;
        }
    }

    /// <summary>
    /// Formats a count with thousands separators after the colour tag. For example, an unmet
    /// 1234567 gives the bbRed tag followed by "1,234,567".
    /// </summary>
    void SetNeedValue(long pNeedValue, bool pIsNeedValue)
    {
        string format = string.Empty;
        isNeedValue = pIsNeedValue;
        format = string.Format("{0:#,##0}", pNeedValue);

        if (isNeedValue)
            needValue = string.Format(needValueFormat, bbNormal, format);
        else
            needValue = string.Format(needValueFormat, bbRed, format);
    }
    /// <summary>
    /// Same as the count overload but takes text that is already formatted; building requirements
    /// use this one.
    /// </summary>
    void SetNeedValue(string pNeedValue, bool pIsNeedValue)
    {
        isNeedValue = pIsNeedValue;
        if (isNeedValue)
            needValue = string.Format(needValueFormat, bbNormal, pNeedValue);
        else
            needValue = string.Format(needValueFormat, bbRed, pNeedValue);
    }
}
