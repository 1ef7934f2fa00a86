using UnityEngine;

/// <summary>
/// Name plate shown over an equipment slot while it is pressed: Show puts the equipment's name
/// (from its appearance) on the label and shows the plate, Hide hides it.
/// </summary>
public class EquipTooptip
{
    GameObject _root;
    UILabel _nameLabel;

    public EquipTooptip(GameObject root, UILabel nameLabel)
    {
        _root = root;
        _nameLabel = nameLabel;

        if (_root != null)
            _root.SetActive(false);
    }

    /// <summary>
    /// Equipment without an appearance entry shows no plate.
    /// </summary>
    public void Show(PROTOCOL.COMMON.EQUIPMENT_INFO equip)
    {
        if (equip == null || _root == null)
            return;

        Datas.CraftEquipmentAppearanceInfoData appearanceInfo = Datas.CraftEquipmentAppearanceInfo.Find(equip._image);
        if (appearanceInfo == null)
            return;

        if (_nameLabel != null)
            _nameLabel.text = ValtaNix.NTextManager.Instance.GetText(appearanceInfo.Name);

        _root.SetActive(true);
    }

    public void Hide()
    {
        if (_root != null)
            _root.SetActive(false);
    }
}
