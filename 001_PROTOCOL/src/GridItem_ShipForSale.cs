/*
 * Fills one entry of a ship build list from a GridItem_ShipInfo. It sets the ship image, class
 * icon and tier, grays out ships that are not enabled, and shows a lock with its unlock level
 * taken from the main shipyard dialog. Select and NoSelect only flip the info's waitFieldCommand
 * flag, and SetGlow toggles the glow sprite.
 */
using UnityEngine;
using Datas;
using DEFINE;

public class GridItem_ShipForSale : InfinityGridItem
{
    public enum Components : int {
        Fx_Sprite_Glow,
        Sprite_Item,
        Label_Lock_lv_num,
        Sprite_UnitType,
        Label_Tier,
        Sprite_Grade,
        Lock
        
    }

    /// <summary>
    /// Cached in BindControls and tinted with baseColor there. SetGray grays it along with the ship
    /// image.
    /// </summary>
    UISprite shipGrade;

    GridItem_ShipInfo info;

    UnityEngine.Color32 baseColor = new UnityEngine.Color32(51, 55, 64, 255);
    #region [[ PUBLIC FUNCTIONS ]]
    public GridItem_ShipInfo Info { get { return info; } }

    public override void BindControls()
    {
        base.BindControls();
        this.BindControl<Components>();

        shipGrade = GetControl<UISprite>(Components.Sprite_Grade);
        shipGrade.color = baseColor;
    }

    protected override void BindEvents()
    {
        base.BindEvents();
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);
        // The ship info is expected at index 1 of the grid data array. The code below dereferences
        // it without a check.
        info = obj[1] as GridItem_ShipInfo;

        if (GetControl<UISprite>(Components.Sprite_Item) != null)
        {
            // Kind is padded to three digits, so kind 7 gives "Ship_007".
            string _imageName = "Ship_" + info.shipKind.ToString("d3");
            SetSprite(Components.Sprite_Item, string.Format(_imageName));
        }

        if (info.enableShip)
        {
            SetGray(false);
        }
        else
        {
            SetGray(true);
        }

        // 함종 표시
        SetSprite(Components.Sprite_UnitType, PublicUIMethod.GetShipTypeString(info.shipClass));

        // Kind, Tier 표시
        SetText(Components.Label_Tier, PublicUIMethod.GetTierString(info.shipKind).ToString());

        // 선택 상태 리셋
        NoSelect();

        
        if (info.enableShip)
        {
            SetActive(Components.Lock, false);
        }
        else
        {
            // The unlock level comes from the open shipyard dialog. If that dialog is not found,
            // the lock stays hidden even for a disabled ship.
            MainShipyardDlg _MainShipyardDlg = UIFormManager.Instance.GetUIForm<MainShipyardDlg>(typeof(MainShipyardDlg).Name, "UI Root");
            if (null == _MainShipyardDlg)
            {
                // 해금 표시 설정
                SetActive(Components.Lock, false);
                return;
            }

            int _nFindKind = _MainShipyardDlg.FindShipLevel(info.shipKind);
            SetText(Components.Label_Lock_lv_num, _nFindKind.ToString()); // 해금 LV

            // 해금 표시 설정
            SetActive(Components.Lock, true);
        }
    }

    public GridItem_ShipInfo GetInfo()
    {
        return info;
    }

    public void Select()
    {
        info.waitFieldCommand = true;
    }

    public void NoSelect()
    {
        Info.waitFieldCommand = false;
    }

    public void SetGlow(bool pState)
    {
        if (GetControl<UISprite>(Components.Fx_Sprite_Glow) != null)
        {
            GetControl<UISprite>(Components.Fx_Sprite_Glow).enabled = pState;
        }
    }
    /// <summary>
    /// Grays the ship image, the grade sprite and any UISprite on this item's own GameObject, so
    /// the whole entry looks disabled.
    /// </summary>
    void SetGray(bool enable)
    {
        GetControl<UISprite>(Components.Sprite_Item).gray = enable;
        if (shipGrade != null)
        {
            shipGrade.gray = enable;
        }

        UISprite _component = GetComponent<UISprite>();
        if (_component != null)
        {
            GetComponent<UISprite>().gray = enable;
        }
    }

    #endregion
}
