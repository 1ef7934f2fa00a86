using UnityEngine;
using Assets.Scripts.Network.WAS;

/// <summary>
/// Row data of a shop category tab: the shop's table row and the tab's place in the list.
/// </summary>
public class GridItem_MainShopCategoryInfo : InfinityGridItemInfo
{
    public ShopInfoTable ShopInfo;
    public int CategoryIndex;

    public GridItem_MainShopCategoryInfo(ShopInfoTable shopInfo, int categoryIndex)
    {
        ShopInfo = shopInfo;
        CategoryIndex = categoryIndex;
    }
}

/// <summary>
/// One shop category tab of StoreApackageDlg_2: the shop's icon and name, a new mark while the
/// shop is flagged new, and a highlight while selected. A tap selects it in the shop dialog.
/// </summary>
public class GridItem_MainShopCategory : InfinityGridItem
{
    public enum Components
    {
        Button_Category,
        Sprite_Icon,
        Label_Name,
        Sprite_New,
        Sprite_Select,
    }

    public GridItem_MainShopCategoryInfo _info;

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        BindEvent<UIButton>(Components.Button_Category, OnClick_Category);
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        _info = obj[1] as GridItem_MainShopCategoryInfo;
        if (_info == null || _info.ShopInfo == null)
            return;

        SetSprite(Components.Sprite_Icon, _info.ShopInfo.ShopIconAtlas, _info.ShopInfo.ShopIcon);
        SetText(Components.Label_Name, ValtaNix.NTextManager.Instance.GetText(_info.ShopInfo.ShopName));
        // The table keeps its flags as text, 1 for set (as the dialog reads IsEnabled).
        int isNew;
        SetActive(Components.Sprite_New, int.TryParse(_info.ShopInfo.New, out isNew) && isNew == 1);
    }

    public void Select()
    {
        SetActive(Components.Sprite_Select, true);
    }

    public void UnSelect()
    {
        SetActive(Components.Sprite_Select, false);
    }

    private void OnClick_Category()
    {
        PublicSoundMethod.PlayClickCommon();

        StoreApackageDlg_2 dlg = UIFormManager.Instance.FindUIForm<StoreApackageDlg_2>("StoreApackageDlg_2");
        if (dlg != null)
            dlg.SelectCategory(this);
    }
}
