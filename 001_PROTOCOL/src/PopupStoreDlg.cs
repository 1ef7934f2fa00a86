/*
 * Base for store popups. It holds the PopupShopItem to show, marks it as shown on Open, and on
 * Close sends a payment log with the shop type and cashpack kind. Subclasses override
 * SetComponent.
 */
using UnityEngine;

public class PopupStoreDlg : UIForm
{
    protected PopupShopItem _shopItem;

    private const int CONST_SHOP_ITEM_MAX = 3;

    public PopupStoreDlg()
        : base()
    {
    }

    public override void Open()
    {
        base.Open();

		// The item is marked only if SetShopItem was called before Open.
		if (_shopItem != null)
			_shopItem.isShowPopup = true;

		LorrorixShop.RestoreItems ();
    }

    public override void Close()
    {
        if (_shopItem != null)
        {
            NrTSingleton<User>.Instance.PopupShop.SendGS_PAYMENT_LOG_REQ(
                50309, 
                -1L, 
                (int)_shopItem.shopType, 
                -1L, 
                _shopItem.Info.CASHPACK_KIND, 
                PublicMethod.GetDueDay_UTC(0), 0L, 0L, 0L);
        }

        base.Close();
    }

    public virtual void SetShopItem(PopupShopItem shopItem)
    {
        _shopItem = shopItem;
    }

    public virtual void SetComponent()
    {
    }
}
