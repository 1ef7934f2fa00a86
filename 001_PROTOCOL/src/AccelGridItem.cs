/*
 * Fills one grid cell for an acceleration item. SetGridData takes an AccelGridItemInfo, looks its
 * item kind up in Datas.ItemInfo, and sets the icon, the hidden name label, the stack count and
 * the grade sprites. SetGlow and SetActiveItemName later toggle the glow sprite and the name
 * label.
 */
using UnityEngine;

public class AccelGridItemInfo : InfinityGridItemInfo {
    public Item item;

    /// <summary>
    /// Stores a new Item constructed from accelItem rather than the caller's own instance.
    /// </summary>
    public AccelGridItemInfo(Item accelItem) {
        item = new Item(accelItem);
    }
}

public class AccelGridItem : InfinityGridItem {
    public enum Components {
        Label_Acceleration,
        Label_TotalNum,
        Fx_Sprite_Glow,

        Sprite_Grade,
        Label_ItemVol_01,
        Sprite_Dark01
    }

    private AccelGridItemInfo info;

    public override void BindControls() {
        base.BindControls();
        this.BindControl<Components>();
    }

    protected override void BindEvents() {
        base.BindEvents();
    }

    public override void SetGridData(object[] obj) {
        base.SetGridData(obj);

        // Element 1 must be an AccelGridItemInfo. Any other value leaves info null, and reading
        // info.item on the next line then throws.
        info = obj[1] as AccelGridItemInfo;

        // A kind of 0 or below leaves the cell untouched. A kind missing from the item table (Kind
        // not above 0) skips the icon and labels but still gets its grade sprites updated below.
        if (info.item.kind > 0) {
            var itemInfo = Datas.ItemInfo.Find(info.item.kind);
            if (itemInfo.Kind > 0) {
                GetComponent<UISprite>().atlas = AtlasManager.Instance.Get(itemInfo.IconAtlas);
                GetComponent<UISprite>().spriteName = itemInfo.Icon;
                GetComponent<UIButton>().normalSprite = itemInfo.Icon;

                SetText(Components.Label_Acceleration, ValtaNix.NTextManager.Instance.GetText(itemInfo.Name));
                // The name is written but hidden; SetActiveItemName shows it on request.
                SetActive(Components.Label_Acceleration, false);

                SetText(Components.Label_TotalNum, string.Format("{0}", info.item.num));
            }

            PublicUIMethod.UpdateItemGrade(info.item.kind, this.GetControl<UISprite>(Components.Sprite_Grade), this.GetControl<UILabel>(Components.Label_ItemVol_01), this.GetControl<UISprite>(Components.Sprite_Dark01));
        }
    }

    public AccelGridItemInfo GetInfo() {
        return info;
    }
    
    public void SetGlow( bool pState)
    {
        UISprite widget = this.GetControl<UISprite>(Components.Fx_Sprite_Glow);
        if (widget == null)
            return;

        widget.enabled = pState;
    }

    public void SetActiveItemName(bool isActive)
    {
        if (GetGameObject(Components.Label_Acceleration) != null)
        {
            SetActive(Components.Label_Acceleration, isActive);
        }
    }
}
