/*
 * Fills a popup with a crafting material's name, its buff description and its minimum buff value
 * with unit, for one result slot. The constructor takes the popup root and three labels, and Show
 * toggles the root. SetMaterial looks up item data and craft-material data from the slot's
 * material kind. If either lookup fails it logs an error and returns, leaving every label as it
 * was.
 */
using UnityEngine;

public class WorkShopTooltip
{
    GameObject _gameobject;
    UILabel _materialName;
    UILabel _buffName;
    UILabel _value;
    public WorkShopTooltip(GameObject go, UILabel materialname, UILabel buffname, UILabel value)
    {
        _gameobject = go;
        _materialName = materialname;
        _buffName = buffname;
        _value = value;
    }

    public void Show(bool enable)
    {
        _gameobject.SetActive(enable);
    }

    /// <summary>
    /// Returns without touching any label for a null slotInfo. When ignoreeValue is true the value
    /// label is only disabled, not cleared, so its old text comes back if a later call enables it.
    /// </summary>
    public void SetMaterial(UICom_CraftSlot_Result.ResultSlotInfo slotInfo, bool ignoreeValue)
    {
        if (slotInfo == null)
            return;

        Datas.ItemInfoData itemDataInfo = Datas.ItemInfo.GetFromCraftMaterialKind(slotInfo._materialKind);
        if (itemDataInfo == null)
        {
            NDream.WDebug.FLogError("itemDataInfo == null");
            return;
        }

        Datas.CraftEquipmentMaterialInfoData materialInfo = Datas.CraftEquipmentMaterialInfo.Find(slotInfo._materialKind);
        if (materialInfo == null)
        {
            NDream.WDebug.FLogError("materialInfo == null");
            return;
        }

        double value = 0;
        string unit = string.Empty;
        // The minimum value depends on slotInfo._optionCount. Value and unit are joined with no
        // separator, so 5 and "%" become "5%".
        materialInfo.GetMinBuffValueAndUnit(slotInfo._optionCount, out value, out unit);
        _materialName.text = ValtaNix.NTextManager.Instance.GetText(itemDataInfo.Name);
        _buffName.text = ValtaNix.NTextManager.Instance.GetText(materialInfo.BuffDesc);

        if (ignoreeValue)
        {
            _value.enabled = false;
        }
        else
        {
            _value.enabled = true;
            _value.text = (value.ToString() + unit);
        }
    }
}
