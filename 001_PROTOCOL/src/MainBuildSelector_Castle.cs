/*
 * Builds the option menu for a building selector. When the current building's kind is 1, it shows
 * three feature buttons whose handlers open BaseBuffDlg, CastleDurabilityDlg and
 * ShipDecommissionDlg, then close the menu. Their slots depend on the build level of kind 1: at 24
 * or above they occupy Button_02 to Button_04, and below it Button_03 to Button_05. GetButtonCount
 * returns 4 or 5 to match, and 2 for any other kind. A public flag that is true at Open makes Open
 * highlight the durability button once, and AttacthBtnEffect and Close both reset it.
 */
using UnityEngine;

public class MainBuildSelector_Castle : MainBuildSelectDlg.MainBuildSelector
{
	/// <summary>
	/// One-shot highlight request for the durability button. Open reads it, and AttacthBtnEffect
	/// and Close set it back to false.
	/// </summary>
	public bool _castleDurabilityEffect;

	public MainBuildSelector_Castle(MainBuildSelectDlg i_dlg)
		: base(i_dlg)
	{
	}

	/// <summary>
	/// The count follows the highest slot used. Kind 1 at level 24 uses slots up to Button_04,
	/// giving 4; at level 23 the slots run to Button_05, giving 5.
	/// </summary>
	public override int GetButtonCount()
	{
		if (TerritoryBuildingController.CurBuildingController.BuildingData.kind == 1)
		{
			if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1) >= 24)
			{
				return 4;
			}
			return 5;
		}
		return 2;
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		// These bindings fit the below-24 layout. At level 24 or above, Open binds the handlers to
		// Button_02 to Button_04 so each handler stays with its icon.
		_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Button3);
		_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_04, Click_Button4);
		_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_05, Click_Button5);
	}

	public override void Close()
	{
		base.Close();
		// Resetting here stops a highlight request that was never shown from carrying into the
		// next opening.
		_castleDurabilityEffect = false;
	}

	public override void Open()
	{
		base.Open();
		if (TerritoryBuildingController.CurBuildingController.BuildingData.kind == 1)
		{
			if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1) >= 24)
			{
				// At level 24 or above the three features shift down one slot, so each handler is
				// bound to its new position.
				_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, Click_Button3);
				_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_02).gameObject.SetActive(value: true);
				_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = "icon_BaseBuff";
				_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_02).text = ValtaNix.NTextManager.Instance.GetText("UI_BUILDING_CITY_BUFF");
				_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Button4);
				_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(value: true);
				_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = "icon_Castle_Endurance";
				_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = ValtaNix.NTextManager.Instance.GetText("UI_CASTLE_ENDURANCE_TITLE");
				_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_04, Click_Button5);
				_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_04).gameObject.SetActive(value: true);
				_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_04).spriteName = "icon_ShipDecommission";
				_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_04).text = ValtaNix.NTextManager.Instance.GetText("UI_HALL_OF_HONOR");
			}
			else
			{
				// Below level 24 the slots keep the bindings made in BindUIEvents.
				_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(value: true);
				_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = "icon_BaseBuff";
				_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = ValtaNix.NTextManager.Instance.GetText("UI_BUILDING_CITY_BUFF");
				_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_04).gameObject.SetActive(value: true);
				_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_04).spriteName = "icon_Castle_Endurance";
				_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_04).text = ValtaNix.NTextManager.Instance.GetText("UI_CASTLE_ENDURANCE_TITLE");
				_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_05).gameObject.SetActive(value: true);
				_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_05).spriteName = "icon_ShipDecommission";
				_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_05).text = ValtaNix.NTextManager.Instance.GetText("UI_HALL_OF_HONOR");
			}
		}
		// The layout is set first; AttacthBtnEffect uses the same level-24 threshold to find the
		// durability button's slot.
		if (_castleDurabilityEffect)
		{
			AttacthBtnEffect();
		}
		AttachQuestEffect();
	}

	/// <summary>
	/// Each click handler plays the forced UI click sound, opens one dialog, then closes the menu
	/// through Close, which also resets the highlight flag.
	/// </summary>
	private void Click_Button3(GameObject pSender)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		UIFormManager.Instance.OpenUIForm<BaseBuffDlg>("BaseBuffDlg");
		Close();
	}

	private void Click_Button4(GameObject pSender)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		UIFormManager.Instance.OpenUIForm<CastleDurabilityDlg>("CastleDurabilityDlg");
		Close();
	}

	private void Click_Button5(GameObject pSender)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		UIFormManager.Instance.OpenUIForm<ShipDecommissionDlg>("ShipDecommissionDlg");
		Close();
	}

	/// <summary>
	/// The target is the slot that holds the castle durability button in each layout: Button_03 at
	/// level 24 or above, Button_04 below it.
	/// </summary>
	public void AttacthBtnEffect()
	{
		int buildLevelFromKind = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1);
		if (buildLevelFromKind >= 24)
		{
			AttachBuildUpgrade(MainBuildSelectDlg.Components.Button_03);
		}
		else
		{
			AttachBuildUpgrade(MainBuildSelectDlg.Components.Button_04);
		}
		// Resetting the flag limits the highlight to a single Open.
		_castleDurabilityEffect = false;
	}
}
