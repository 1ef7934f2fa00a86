using System.Collections.Generic;
using UnityEngine;
using Datas;
using PROTOCOL.COMMON;
using ValtaNix;

/// <summary>
/// Shows one equipment on a dialog's widgets: its name (prefixed by material, coloured by
/// grade), its grade mark and image, and up to six option rows (name and value). Widgets given as
/// null are left out. For an enchant preview the value of each option is the range it can take
/// between the lowest and the highest tier the enchant can reach.
/// </summary>
public class EquipmentDisplay
{
    class Option
    {
        public GameObject root;
        public UILabel name;
        public UILabel value;
    }

    UILabel _name;
    UISprite _grade;
    UISprite _image;
    Dictionary<int, Option> _options = new Dictionary<int, Option>();

    public EquipmentDisplay(UILabel name, UISprite grade, UISprite image)
    {
        _name = name;
        _grade = grade;
        _image = image;
    }

    /// <summary>
    /// Binds option row index (0 to 5) to its widgets.
    /// </summary>
    public void AddOption(int index, GameObject root, UILabel name, UILabel value)
    {
        Option option = new Option();
        option.root = root;
        option.name = name;
        option.value = value;
        _options[index] = option;
    }

    /// <summary>
    /// Empties the name and hides every option row.
    /// </summary>
    public void Clear()
    {
        if (_name != null)
            _name.text = string.Empty;

        foreach (Option option in _options.Values)
            ShowOption(option, false);
    }

    /// <summary>
    /// Shows equip. With isEnchant the option values are the ranges from minTier to maxTier,
    /// else the equipment's own values.
    /// </summary>
    public void Set(EQUIPMENT_INFO equip, bool isEnchant, int minTier = 0, int maxTier = 0)
    {
        if (equip == null)
        {
            Clear();
            return;
        }

        CraftEquipmentAppearanceInfoData appearanceInfo = CraftEquipmentAppearanceInfo.Find(equip._image);
        if (appearanceInfo != null)
        {
            if (_name != null)
            {
                _name.text = PublicUIMethod.AddPrefixToEquipmentByMaterialKind(equip.GetMaterialKind(), NTextManager.Instance.GetText(appearanceInfo.Name));
                _name.color = PublicUIMethod.GetEquipmentGradeColor(equip._grade);
            }

            if (_image != null)
            {
                _image.atlas = AtlasManager.Instance.Get(appearanceInfo.IconAtlas);
                _image.spriteName = appearanceInfo.Icon;
            }
        }

        if (_grade != null)
            _grade.color = PublicUIMethod.GetEquipmentGradeColor(equip._grade);

        equip.SetSlotCount();

        foreach (KeyValuePair<int, Option> pair in _options)
            SetOption(pair.Value, equip, pair.Key, isEnchant, minTier, maxTier);
    }

    void SetOption(Option option, EQUIPMENT_INFO equip, int index, bool isEnchant, int minTier, int maxTier)
    {
        // A kind of 0 or below marks an empty option slot.
        if (index >= equip._optMaterialKind.Length || equip._optMaterialKind[index] <= 0)
        {
            ShowOption(option, false);
            return;
        }

        ItemInfoData itemInfo = ItemInfo.GetFromCraftMaterialKind(equip._optMaterialKind[index]);
        CraftEquipmentMaterialInfoData materialInfo = itemInfo != null ? CraftEquipmentMaterialInfo.Find(itemInfo.Value1) : null;
        if (materialInfo == null)
        {
            ShowOption(option, false);
            return;
        }

        ShowOption(option, true);
        if (option.name != null)
            option.name.text = NTextManager.Instance.GetText(materialInfo.BuffDesc);

        if (option.value == null)
            return;

        BuffInfoData buffinfo = materialInfo.GetBuffInfo(equip._slotCount);
        if (buffinfo == null)
        {
            option.value.text = string.Empty;
            return;
        }

        StatDefineData define = StatDefine.Find(buffinfo.GetStatKind(0));
        string suffix = buffinfo.IsPercentage() ? PublicUIMethod.GetPercentString() : string.Empty;

        if (isEnchant)
        {
            double min = define.GetPrintedValue(buffinfo.MakeQuantity(minTier, false), buffinfo.TargetType);
            double max = define.GetPrintedValue(buffinfo.MakeQuantity(maxTier, false), buffinfo.TargetType);
            option.value.text = string.Format("{0} ~ {1}", PublicUIMethod.GetBuffString(min, suffix), PublicUIMethod.GetBuffString(max, suffix));
        }
        else
        {
            // Percent options are stored in hundredths, e.g. 1250 is shown as 12.5 percent.
            double quantity = buffinfo.IsPercentage() ? equip._optPercentage[index] / 100.0f : equip._optValue[index];
            option.value.text = PublicUIMethod.GetBuffString(define.GetPrintedValue(quantity, buffinfo.TargetType), suffix);
        }
    }

    static void ShowOption(Option option, bool show)
    {
        if (option.root != null)
            option.root.SetActive(show);
        if (option.value != null)
            option.value.gameObject.SetActive(show);
    }
}
