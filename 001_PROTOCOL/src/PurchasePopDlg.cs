/*
 * Confirmation popup for a single purchase. It shows an item's icon, grade, name and count, a
 * description and confirm message that vary with the purchase type, and the price with the sprite
 * of its currency. OpenWithMerchandise is the entry point: it checks the item, opens the form,
 * fills every control and stores the callback with its integer parameter. Pressing the purchase
 * button invokes that callback with the stored parameter and then closes; the X button and the
 * background collider close without invoking it. Close_End drops the callback, so a later open
 * needs a new one.
 */
using System;
using System.Text;
using UnityEngine;
using DEFINE;
using Datas;
using ValtaNix;
using NDream;

public class PurchasePopDlg : UIForm
{
    public enum Components
    {
        Sprite_Icon,
        Sprite_Grade_1,
        Sprite_Dark0,
        Sprite_PurchaseIcon,
        Label_Title,
        Label_Name,
        Label_ContentsExplain,
        Label_Confirm,
        Label_PurchaseNum,
        Label_ItemVol_0,
        Button_X,
        Back_Collider,
        Button_Purchase,
    };

    /// <summary>
    /// Selects the description and confirm text: ITEM shows the item's own instruction, while the
    /// two native types share the resource description format and append the contents-use note to
    /// the confirm message.
    /// </summary>
    public enum PURCHASE_TYPE
    {
        NATIVE_RESOURCE,
        ITEM,
		NATIVE_STAMINA,
    };

    /// <summary>
    /// Receives the param1 value given to OpenWithMerchandise, unchanged.
    /// </summary>
    public delegate void PurchaseCallBack(int param1);

    private PurchaseCallBack                _purchaseCallback = null;
	/// <summary>
	/// Not reset by Clear; it keeps its value until the next OpenWithMerchandise overwrites it.
	/// </summary>
	private int                             mParam1 = 0;

    private UISprite _itemGrade;
    private UISprite _itemVolumeBack;
    private UILabel _itemVolumn;

    private UILabel _confirmtext;

    public override void BindUIControls()
    {
        base.BindUIControls();

        this.BindControl<Components>();

        // The grade sprite, volume background and volume label are handed together to
        // UpdateItemGrade when the icon is set.
        _itemGrade = GetControl<UISprite>((System.Enum)Components.Sprite_Grade_1);
        _itemVolumeBack = GetControl<UISprite>((System.Enum)Components.Sprite_Dark0);
        _itemVolumn = GetControl<UILabel>((System.Enum)Components.Label_ItemVol_0);


        _confirmtext = GetControl<UILabel>((System.Enum)Components.Label_Confirm);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>((System.Enum)Components.Button_X, Click_X);
        BindEvent<UIButton>((System.Enum)Components.Back_Collider, Click_BackCollider);
        BindEvent<UIButton>((System.Enum)Components.Button_Purchase, Click_Purchase);
    }

    public override void Init()
    {
        base.Init();
    }
   
    public override void Open()
    {
        base.Open();
    }

    public override void Close_End()
    {
        base.Close_End();
        Clear();
    }

    /// <summary>
    /// Invalid input only logs an error and leaves the popup closed. Open runs before the controls
    /// are filled, so text and sprites are set on the already opened form. The callback and param
    /// are stored last.
    /// </summary>
    public void OpenWithMerchandise(int itemkind, int itemcount, GameDefine.eRESOURCE_TYPE pricetype, long price, PURCHASE_TYPE purchaseType, PurchaseCallBack callback, int param1 = 0)
    {
        if (IsValid(itemkind, itemcount))
        {
            Open();

            SetMerchandiseInfo(itemkind, itemcount, pricetype, price, purchaseType);
            SetPurchaseCallback(callback);
			mParam1 = param1;
        }
        else
        {
            WDebug.FLogError("ItemKind or ItemCount is NOT valid!");
        }
    }

    private void SetMerchandiseInfo(int itemkind, int itemcount, GameDefine.eRESOURCE_TYPE pricetype, long price, PURCHASE_TYPE purchasetype)
    {
        // IsValid has already confirmed that this lookup returns an item, so the setters below can
        // read its fields.
        ItemInfoData item = ItemInfo.Find(itemkind);

        SetItemIcon(item);
        SetItemNameNCount(item, itemcount);
        SetItemExplaination(item, itemcount, purchasetype);
        SetConfirmText(item, itemcount, purchasetype);
        SetButtonInfo(item, itemcount, pricetype, price);
    }

    private void SetItemIcon(ItemInfoData iteminfo)
    {
        SetSprite((System.Enum)Components.Sprite_Icon, iteminfo.IconAtlas, iteminfo.Icon);
        PublicUIMethod.UpdateItemGrade(iteminfo.Kind, _itemGrade, _itemVolumn, _itemVolumeBack);
    }
    
    private void SetItemNameNCount(ItemInfoData iteminfo, int itemcount)
    {
        // The name is looked up through the text manager and joined with the count; for example, a
        // count of 3 gives "<name> x 3".
        SetText((System.Enum)Components.Label_Name, string.Format("{0} x {1}", NTextManager.Instance.GetText(iteminfo.Name), itemcount));
    }
    
    private void SetItemExplaination(ItemInfoData iteminfo, int itemcount, PURCHASE_TYPE purchasetype)
    {
        if(purchasetype == PURCHASE_TYPE.ITEM)
        {
            SetText((System.Enum)Components.Label_ContentsExplain, NTextManager.Instance.GetText(iteminfo.Instruction));
        }
        else if (purchasetype == PURCHASE_TYPE.NATIVE_RESOURCE)
        {
            // The format text receives the item name as {0} and the count as {1}.
            SetText((System.Enum)Components.Label_ContentsExplain, string.Format(NTextManager.Instance
                .GetText("UI_SHOP_BUY_CONFIRM_RESOURCE_DESC_FORMAT"),
                NTextManager.Instance.GetText(iteminfo.Name),
                itemcount));
        }
		else if (purchasetype == PURCHASE_TYPE.NATIVE_STAMINA)
		{
			SetText((System.Enum)Components.Label_ContentsExplain, string.Format(NTextManager.Instance
				.GetText("UI_SHOP_BUY_CONFIRM_RESOURCE_DESC_FORMAT"),
				NTextManager.Instance.GetText(iteminfo.Name),
				itemcount));
		}
	}
    
    private void SetConfirmText(ItemInfoData iteminfo, int itemcount, PURCHASE_TYPE purchasetype)
    {
        // The base confirm message is extended with the contents-use sentence for NATIVE_RESOURCE
        // and NATIVE_STAMINA, while ITEM gets only the base message.
        StringBuilder sb = new StringBuilder();
        sb.Append(NTextManager.Instance.GetText("UI_SHOP_BUY_CONFIRM_MESSAGE"));
        
        if(purchasetype == PURCHASE_TYPE.NATIVE_RESOURCE || purchasetype == PURCHASE_TYPE.NATIVE_STAMINA)
        {
            sb.Append(NTextManager.Instance.GetText("UI_SHOP_BUY_CONFIRM_CONTENTS_USE"));
        }

        _confirmtext.text = sb.ToString();
    }

    private void SetButtonInfo(ItemInfoData iteminfo, int itemcount, GameDefine.eRESOURCE_TYPE pricetype, long price)
    {
        SetSprite((System.Enum)Components.Sprite_PurchaseIcon, pricetype.GetSpriteName());
        // The price is printed as a raw number without separators; for example, 1500 shows as
        // "1500".
        SetText((System.Enum)Components.Label_PurchaseNum, string.Format("{0}", price));
    }

    private void SetPurchaseCallback(PurchaseCallBack callback)
    {
        _purchaseCallback = callback;
    }

    private void Click_X()
    {
		Close();
		PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.FORCE);
    }

    private void Click_BackCollider()
    {
        // Closes like the X button but without the click sound.
        Close();
    }

    private void Click_Purchase()
    {
        // The callback runs before Close, so it fires while the popup is still open and before
        // Close_End clears it.
        if (_purchaseCallback != null)
			_purchaseCallback(mParam1);

		Close ();
    }
    
    private void Clear()
    {
        ClearCallback();
    }

    private void ClearCallback()
    {
        _purchaseCallback = null;
    }

    /// <summary>
    /// Rejects a zero or negative kind or count, such as kind 0 or count -1, and any kind the item
    /// table does not contain.
    /// </summary>
    private bool IsValid(int itemkind, int itemcount)
    {
        if(itemkind <= 0)
        {
            return false;
        }
        
        if(itemcount <= 0)
        {
            return false;
        }

        var item = ItemInfo.Find(itemkind);
        if (item == null)
            return false;

        return true;
    }
}
