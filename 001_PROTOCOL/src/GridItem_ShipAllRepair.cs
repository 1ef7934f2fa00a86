/*
 * Shows one line of a repair cost list: a single cannonball or resource requirement, whether the
 * player has enough of it, and a button that leads to getting more. ShipAllRepairInfo carries the
 * amounts, the owning dialog and a resourceType that SetGridData writes and OnClick_NeedItemLack
 * later reads, so a row must be bound before its button routes correctly. A cannonball shortage
 * sends the player toward the building found by kind 24, where its state decides between a
 * message, its detail dialog or the forge. Any other resource opens the purchase dialog. The
 * cannon path ends by closing the parent dialog when one is set.
 */
using System;
using UnityEngine;
using ValtaNix;
using DEFINE;
using PROTOCOL;


/// <summary>
/// ShipAll Repair 데이터 정보
/// </summary>
public class ShipAllRepairInfo : InfinityGridItemInfo
{
    public Int64 shipID = 0;
    /// <summary>
    /// Only the first of needFood, needIron, needOil and needSilver that is above zero is shown,
    /// checked in that order, and only when needCannonItem is null.
    /// </summary>
    public Int64 needFood = 0;
    public Int64 needOil = 0;
    public Int64 needIron = 0;
    public Int64 needSilver = 0;
    /// <summary>
    /// When set, this cannonball requirement takes priority over all four resource amounts; its
    /// kind selects the item data and its num is the amount needed.
    /// </summary>
    public Item needCannonItem = null;
    /// <summary>
    /// Dialog that the cannon handler closes after routing the player; it may be null.
    /// </summary>
    public ShipAllRepairDlg _parentDlg = null;

    /// <summary>
    /// Written by SetGridData to record which requirement is displayed; it is not updated when no
    /// amount is positive.
    /// </summary>
    public GameDefine.eRESOURCE_TYPE resourceType;
}

public class GridItem_ShipAllRepair : InfinityGridItem
{
    /// <summary>
    /// Info from the last bind; SetGridData writes resourceType into this same object, so the
    /// caller's instance changes too.
    /// </summary>
    private ShipAllRepairInfo _info = null;


    /// <summary>
    /// Child controls bound by name; every branch of SetGridData shows one of Sprite_Check and
    /// Button_Lack and hides the other.
    /// </summary>
    public enum Components
    {
        Label_Need1,
        Button_Lack,

        Sprite_Check,
        Sprite_Tier,
        Sprite_ResourceIcon,
    }

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>(); 
    }

    protected override void BindEvents()
    {
        base.BindEvents();
    	BindEvent<UIButton>(Components.Button_Lack, OnClick_NeedItemLack); 
    }

    public override void SetGridData(params object[] obj)
    {
        base.SetGridData(obj);
        // The info comes from obj[1]; a null or wrong-typed value leaves the row unchanged from
        // its previous bind.
        _info = obj[1] as ShipAllRepairInfo;

        if (_info == null)
			return;

        // Cannonball branch: the tier sprite is shown and the icon comes from the item data, drawn
        // from the common atlas.
        if (_info.needCannonItem != null)
        {
            GetGameObject(Components.Sprite_Tier).SetActive(true);
            _info.resourceType = GameDefine.eRESOURCE_TYPE.CANNONBALL;

            SetText(Components.Label_Need1, PublicUIMethod.GetUnitizedString(_info.needCannonItem.num));
            GetControl<UISprite>(Components.Sprite_ResourceIcon).atlas = AtlasManager.Instance.Get("Atlas_Common");

            Datas.ItemInfoData cannonItemInfo = Datas.ItemInfo.Find(_info.needCannonItem.kind);

            // Value7 is formatted with two digits to form the tier sprite name, so 3 becomes "03".
            SetSprite(Components.Sprite_Tier, cannonItemInfo.Value7.ToString("D2"), false);
            SetSprite(Components.Sprite_ResourceIcon, cannonItemInfo.Icon, false);

            // Enough means the inventory count of that kind is at least num; with 40 owned and 40
            // needed, the check mark shows and the lack button is hidden.
            if (NrTSingleton<Inventory>.Instance.GetItemKindNum(_info.needCannonItem.kind) >= _info.needCannonItem.num)
            {
                GetGameObject(Components.Sprite_Check).SetActive(true);
                GetGameObject(Components.Button_Lack).SetActive(false);
            }
            else
            {
                GetGameObject(Components.Sprite_Check).SetActive(false);
                GetGameObject(Components.Button_Lack).SetActive(true);
            }
        }
        else
        {
            // Resource branch: the tier sprite is hidden and the first positive amount is shown.
            // For example, needFood 0, needIron 500 and needOil 300 shows iron with 500, and the
            // user's Iron decides the check.
            GetGameObject(Components.Sprite_Tier).SetActive(false);

            // If no amount is positive, no branch runs, and the label, icon, toggles and
            // resourceType keep their previous values.
            if (_info.needFood > 0)
            {
                SetText(Components.Label_Need1, PublicUIMethod.GetUnitizedString(_info.needFood));
                GetControl<UISprite>(Components.Sprite_ResourceIcon).atlas = AtlasManager.Instance.Get("Atlas_Item_new");
                SetSprite(Components.Sprite_ResourceIcon, "item_bread_base", false);
                _info.resourceType = GameDefine.eRESOURCE_TYPE.FOOD;

                // Equal amounts count as enough, as in each branch below.
                if (NrTSingleton<User>.Instance.Food >= _info.needFood)
                {
                    GetGameObject(Components.Sprite_Check).SetActive(true);
                    GetGameObject(Components.Button_Lack).SetActive(false);
                }
                else
                {
                    GetGameObject(Components.Sprite_Check).SetActive(false);
                    GetGameObject(Components.Button_Lack).SetActive(true);
                }
            }
            else if (_info.needIron > 0)
            {
                SetText(Components.Label_Need1, PublicUIMethod.GetUnitizedString(_info.needIron));
                GetControl<UISprite>(Components.Sprite_ResourceIcon).atlas = AtlasManager.Instance.Get("Atlas_Item_new");
                SetSprite(Components.Sprite_ResourceIcon, "item_iron_base", false);
                _info.resourceType = GameDefine.eRESOURCE_TYPE.IRON;

                if (NrTSingleton<User>.Instance.Iron >= _info.needIron)
                {
                    GetGameObject(Components.Sprite_Check).SetActive(true);
                    GetGameObject(Components.Button_Lack).SetActive(false);
                }
                else
                {
                    GetGameObject(Components.Sprite_Check).SetActive(false);
                    GetGameObject(Components.Button_Lack).SetActive(true);
                }
            }
            else if (_info.needOil > 0)
            {
                SetText(Components.Label_Need1, PublicUIMethod.GetUnitizedString(_info.needOil));
                GetControl<UISprite>(Components.Sprite_ResourceIcon).atlas = AtlasManager.Instance.Get("Atlas_Item_new");
                SetSprite(Components.Sprite_ResourceIcon, "item_wood_base", false);
                _info.resourceType = GameDefine.eRESOURCE_TYPE.OIL;

                if (NrTSingleton<User>.Instance.Oil >= _info.needOil)
                {
                    GetGameObject(Components.Sprite_Check).SetActive(true);
                    GetGameObject(Components.Button_Lack).SetActive(false);
                }
                else
                {
                    GetGameObject(Components.Sprite_Check).SetActive(false);
                    GetGameObject(Components.Button_Lack).SetActive(true);
                }
            }
            else if (_info.needSilver > 0)
            {
                SetText(Components.Label_Need1, PublicUIMethod.GetUnitizedString(_info.needSilver));
                GetControl<UISprite>(Components.Sprite_ResourceIcon).atlas = AtlasManager.Instance.Get("Atlas_Item_new");
                SetSprite(Components.Sprite_ResourceIcon, "item_silver_base", false);
                _info.resourceType = GameDefine.eRESOURCE_TYPE.SILVER;

                if (NrTSingleton<User>.Instance.Silver >= _info.needSilver)
                {
                    GetGameObject(Components.Sprite_Check).SetActive(true);
                    GetGameObject(Components.Button_Lack).SetActive(false);
                }
                else
                {
                    GetGameObject(Components.Sprite_Check).SetActive(false);
                    GetGameObject(Components.Button_Lack).SetActive(true);
                }
            }
        }
    }

    #region Events
    /// <summary>
    /// Routes by the resourceType stored during SetGridData: cannonballs go to the forge path, and
    /// any other type opens the purchase dialog with 0 as its second argument.
    /// </summary>
    private void OnClick_NeedItemLack()
    {
        if (_info == null)
			return;

        if (_info.resourceType != GameDefine.eRESOURCE_TYPE.CANNONBALL)
		{
			PurchaseResourceDlg.OpenPurchaseDlg( _info.resourceType, 0 );
        }
        else
        {
            OnClick_CannonItemLack();
        }
    }

    /// <summary>
    /// Handles a cannonball shortage by sending the player toward the building found by kind 24;
    /// its state is checked in a fixed order: locked, pending durability reward, upgrading,
    /// otherwise forge.
    /// </summary>
    private void OnClick_CannonItemLack()
    {
        if (_info == null)
			return;

        if (null == _info.needCannonItem)
			return;

        // If no controller exists for kind 24, none of the branches run and only the parent dialog
        // is closed.
        TerritoryBuildingController tbuildingController = TerritoryController.Instance.GetBuildingController_ByKind( 24 );
        if (null != tbuildingController)
        {
            // A locked building gets a failure message, and the parent dialog is still closed
            // afterwards.
            if (true == tbuildingController.IsBuildingLock())
            {
                MessageBoxDlg msgBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
                if (msgBoxDlg != null)
                {
                    msgBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_FAIL"), NTextManager.Instance.GetText("ERROR_CANT_USE_IT_YET"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                    msgBoxDlg.Open();
                }
            }
            else if (NrTSingleton<Territory>.Instance.ContainsWorkRewardStandby(GameDefine.eCOMMAND_TYPE.INCREASEDURABILITY))
            {
                // For a pending INCREASEDURABILITY work reward, the camera moves to the building
                // and ShipAllRepairDlg is closed with its tween setting switched to SkipTween. The
                // camera target is the building position shifted by -2.5 on x and z, the same
                // offset used in the branches below.
                GameCameraController.Instance.SetTargetPos(tbuildingController.transform.position + new Vector3(-2.5f, 0.0f, -2.5f), true, true);
                UIFormManager.Instance.GetUIForm<ShipAllRepairDlg>().IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
                UIFormManager.Instance.CloseUIForm<ShipAllRepairDlg>();
            }
            else if ( tbuildingController.BuildingData.workInfo != null && tbuildingController.BuildingData.workInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.UPGRADE && (tbuildingController.BuildingData.GetStatus() == TerritoryBuilding.Status.UPGRADING))
            {
                // When the building's work command is UPGRADE and its status is UPGRADING, its
                // detail dialog opens instead of the forge; workInfo is null-checked before its
                // command is read.
                GameCameraController.Instance.SetTargetPos(tbuildingController.transform.position + new Vector3(-2.5f, 0.0f, -2.5f), true, true);
                tbuildingController.ShowDetailDlg();
            }
            else
            {
                // Otherwise the kind 24 controller is made current, then MainForge2Dlg opens in
                // Cannon mode with the needed cannon item kind preselected.
                TerritoryBuildingController.CurBuildingController = TerritoryController.Instance.GetBuildingController_ByKind(24);
                GameCameraController.Instance.SetTargetPos(tbuildingController.transform.position + new Vector3(-2.5f, 0.0f, -2.5f), true, true);

                // The forge's tween setting is switched to SkipTween before it is opened.
                UIFormManager.Instance.GetUIForm<MainForge2Dlg>("MainForge2Dlg", "UI Root").IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
                MainForge2Dlg forge2Dlg = UIFormManager.Instance.OpenUIForm<MainForge2Dlg>("MainForge2Dlg", "UI Root", true);
                forge2Dlg.SetSelectItemKind(_info.needCannonItem.kind);
                forge2Dlg.Setting_ForItem(MainForge2Dlg.ForgeType.Cannon);

                // An open MainUpgradeDlg is closed the same way, with its tween skipped.
                if( null != UIFormManager.Instance.FindUIForm<MainUpgradeDlg>("MainUpgradeDlg"))
                {
                    UIFormManager.Instance.GetUIForm<MainUpgradeDlg>("MainUpgradeDlg", "UI Root").IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
                    UIFormManager.Instance.CloseUIForm<MainUpgradeDlg>("MainUpgradeDlg");
                }
            }
        }

        // Runs after every branch, including the locked message and the missing controller case.
        if (null != _info._parentDlg)
			_info._parentDlg.Close();
    }
    #endregion Events
}
