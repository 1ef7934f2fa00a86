/*
 * Builds the menu for a resource building with a collect action that harvests through the
 * building's resource info dialog. Unlike the other selectors here, it reads the level of the
 * selected building itself through CurBuildingController. When _canWork fails, the count is 2 and
 * Open stops after the base setup. Otherwise collect sits in Button_02 from level 24, and in
 * Button_03 below it with Button_02 carrying the upgrade hook.
 */
using DEFINE;
using ValtaNix;

public class MainBuildSelector_Resource : MainBuildSelectDlg.MainBuildSelector
{
	public MainBuildSelector_Resource(MainBuildSelectDlg i_dlg)
		: base(i_dlg)
	{
	}

	public override int GetButtonCount()
	{
		if (!_canWork())
		{
			return 2;
		}
		// Uses the selected building's own level, so two mines of one kind can report different
		// counts.
		if (TerritoryBuildingController.CurBuildingController.BuildingData.Level >= 24)
		{
			return 2;
		}
		return 3;
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Button3);
	}

	public override void Open()
	{
		base.Open();

		if (!_canWork())
		{
			return;
		}

		TerritoryBuilding territoryBuilding = TerritoryBuildingController.CurBuildingController.BuildingData;

		if (territoryBuilding.Level >= 24)
		{
			_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, Click_Button3);
			_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_02).gameObject.SetActive(true);

			// The icon follows the building kind: ACORN_MINE uses the PEARL resource sprite, and
			// any kind not listed leaves Sprite_02 as it was.
			switch ((GameDefine.eBUILDING_KIND)territoryBuilding.kind)
			{
				case GameDefine.eBUILDING_KIND.IRON_MINE:
					_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = GameDefine.eRESOURCE_TYPE.IRON.GetSpriteName();
					break;
				case GameDefine.eBUILDING_KIND.GOLD_MINE:
					_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = GameDefine.eRESOURCE_TYPE.GOLD.GetSpriteName();
					break;
				case GameDefine.eBUILDING_KIND.ALLOY_MINE:
					_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = GameDefine.eRESOURCE_TYPE.ALLOY.GetSpriteName();
					break;
				case GameDefine.eBUILDING_KIND.ACORN_MINE:
					_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = GameDefine.eRESOURCE_TYPE.PEARL.GetSpriteName();
					break;
			}

			_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_02).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_COMMON_COLLECT");
		}
		else
		{
			_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(true);

			switch ((GameDefine.eBUILDING_KIND)territoryBuilding.kind)
			{
				case GameDefine.eBUILDING_KIND.IRON_MINE:
					_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = GameDefine.eRESOURCE_TYPE.IRON.GetSpriteName();
					break;
				case GameDefine.eBUILDING_KIND.GOLD_MINE:
					_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = GameDefine.eRESOURCE_TYPE.GOLD.GetSpriteName();
					break;
				case GameDefine.eBUILDING_KIND.ALLOY_MINE:
					_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = GameDefine.eRESOURCE_TYPE.ALLOY.GetSpriteName();
					break;
				case GameDefine.eBUILDING_KIND.ACORN_MINE:
					_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = GameDefine.eRESOURCE_TYPE.PEARL.GetSpriteName();
					break;
			}

			_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_COMMON_COLLECT");
			// The upgrade hook receives the selected building's own kind rather than a fixed kind.
			AttachBuildUpgrade(territoryBuilding.kind, MainBuildSelectDlg.Components.Button_02);
		}

		AttachQuestEffect();
	}


	private void Click_Button3(UnityEngine.GameObject pSender)
	{
		// The harvest sound plays before the null check, so it sounds even when the handler
		// returns early without closing the menu.
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_harvest_resource", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

		if (TerritoryBuildingController.CurBuildingController == null)
		{
			return;
		}

		TerritoryBuilding territoryBuilding = TerritoryBuildingController.CurBuildingController.BuildingData;

		// The controller is looked up again by the building's idx. Harvesting proceeds only when
		// that controller and its resource info dialog both exist; otherwise the menu just closes.
		TerritoryBuildingController territoryBuildingController = TerritoryController.Instance.GetBuildingController_ByIdx(territoryBuilding.idx);

		if (territoryBuildingController != null && territoryBuildingController.GetResourceInfoDlg() != null)
		{
			territoryBuildingController.GetResourceInfoDlg().HarvestResource(true, false);
		}

		Close();
	}

	public override void SetTextForLanguageChanged()
	{
		_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_COMMON_COLLECT");
	}
}
