/*
 * MasterDisplayUnit draws a master's icon and its name with level into a given sprite and label,
 * using the MasterLevel table. Level 0 is shown grayed and without a level string.
 * ExtWindowItem_MasterInfo only carries the master kind.
 */
using UnityEngine;
using PROTOCOL;
using ValtaNix;
using Datas;

public class ExtWindowItem_MasterInfo : ExtensionWindowItemInfo
{
    public int MasterKind;

    public ExtWindowItem_MasterInfo(int masterkind)
    {
        MasterKind = masterkind;
    }
}

public class MasterDisplayUnit
{
    UISprite _icon;
    UILabel _nameAndLevel;

    public MasterDisplayUnit(UISprite icon, UILabel label)
    {
        _icon = icon;
        _nameAndLevel = label;
    }

    public void Update(int masterKind, short masterLevel)
    {
        MasterLevelData pLevelData = MasterLevel.Find(masterKind, masterLevel);
        // A kind and level with no table row leave the icon and label unchanged.
        if (pLevelData == null)
            return;

        UpdateIcon(pLevelData.Icon, pLevelData.IconAtlas, masterLevel);
        UpdateLabel(pLevelData.Name, masterLevel);
    }

    public void UpdateIcon(string iconname, string atlasname, short masterLevel)
    {
        if (_icon != null)
        {
            _icon.atlas = AtlasManager.Instance.Get(atlasname);
            _icon.spriteName = iconname;
            _icon.gray = masterLevel == 0;
        }
    }

    public void UpdateLabel(string mastername, short level)
    {
        if (_nameAndLevel != null)
        {
            // Level 0 still keeps the space after the translated name, so the label ends in a
            // trailing space.
            _nameAndLevel.text = string.Format("{0} {1}", NTextManager.Instance.GetText(mastername), level == 0 ? string.Empty : PublicUIMethod.GetLevelString(level));
        }
    }
}
