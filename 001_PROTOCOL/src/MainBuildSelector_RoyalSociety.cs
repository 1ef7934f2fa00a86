/*
 * Builds the action menu for one building type, whose main entry opens RoyalSocietyDlg_2. The
 * research entry moves between button slots depending on the situation. That slot is chosen from
 * three things: whether the building can take work (_canWork), the command type of the first entry
 * in CurWorkID, and the level of building kind 17. GetButtonCount, BindUIEvents, Open and
 * SetTextForLanguageChanged each repeat the same branching, so the slot that gets bound, labelled
 * and counted stays the same. Changing the rule in one method means changing it in all four.
 */
using DEFINE;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using System;
using UnityEngine;

public class MainBuildSelector_RoyalSociety : MainBuildSelectDlg.MainBuildSelector
{
	public MainBuildSelector_RoyalSociety(MainBuildSelectDlg i_dlg) : base(i_dlg)
	{
	}

	public override int GetButtonCount()
	{
		// The Button_02 highlight is applied as a side effect of counting, so it runs each time
		// the dialog asks for the count.
		this.AttachAccEffect();
		// Only the first queued work is read. With an empty list the count is decided by the
		// building level below.
		if (this._mainBuildSelectDlg.CurWorkID.Count > 0)
		{
			WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(this._mainBuildSelectDlg.CurWorkID[0]);
			if (workInfo != null)
			{
				// Command type 2 gives 2 buttons and 13 gives 3, whatever the level. Any other
				// type, or a missing WORK_INFO, falls through to the level test.
				if (workInfo.COMMANDTYPE == 2)
				{
					return 2;
				}
				if (workInfo.COMMANDTYPE == 13)
				{
					return 3;
				}
			}
		}
		// Example: with no deciding work, kind 17 at level 24 gives 2 buttons and level 23 gives
		// 3. This matches Open, which attaches the upgrade entry only below 24.
		if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(17) >= 24)
		{
			return 2;
		}
		return 3;
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		if (this._canWork())
		{
			// Research is bound to Button_03 here. At level 24 or more, Open additionally binds
			// Button_02, where the entry is actually shown.
			this._mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, new UIEventListener.VoidDelegate(this.Click_Button3));
		}
		else if (this._mainBuildSelectDlg.CurWorkID.Count > 0)
		{
			WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(this._mainBuildSelectDlg.CurWorkID[0]);
			// A missing workInfo binds nothing beyond the base events.
			if (workInfo != null && workInfo.COMMANDTYPE == 13)
			{
				// If either gold or normal acceleration is possible, research sits on Button_03;
				// otherwise it sits on Button_02. Open and SetTextForLanguageChanged use the same
				// test.
				if (PublicUIMethod.canGoldAccelerate(this._mainBuildSelectDlg.CurWorkID[0]) || PublicUIMethod.canAccelerate(this._mainBuildSelectDlg.CurWorkID[0]))
				{
					this._mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, new UIEventListener.VoidDelegate(this.Click_Button3));
				}
				else
				{
					this._mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, new UIEventListener.VoidDelegate(this.Click_Button3));
				}
			}
		}
	}

	public override void Open()
	{
		// The detail form MainRoyalDetailDlg_2 is closed before the menu is laid out.
		UIFormManager.Instance.CloseUIForm<MainRoyalDetailDlg>("MainRoyalDetailDlg_2");
		if (this._canWork())
		{
			base.Open();
			// At level 24 or more, research takes Button_02 and is bound here, because
			// BindUIEvents only bound Button_03. Below 24, research shows on Button_03 and
			// Button_02 becomes the kind 17 upgrade entry.
			if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(17) >= 24)
			{
				this._mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, new UIEventListener.VoidDelegate(this.Click_Button3));
				this._mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_02).gameObject.SetActive(true);
				this._mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = "icon_Reserch";
				this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_02).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_ROYALSOCIETY_RESEARCH");
			}
			else
			{
				this._mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(true);
				this._mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = "icon_Reserch";
				this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_ROYALSOCIETY_RESEARCH");
				base.AttachBuildUpgrade(17, MainBuildSelectDlg.Components.Button_02);
			}
		}
		else
		{
			// With no queued work, this returns before AttachQuestEffect, so no quest effect is
			// attached.
			if (this._mainBuildSelectDlg.CurWorkID.Count <= 0)
			{
				return;
			}
			WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(this._mainBuildSelectDlg.CurWorkID[0]);
			if (workInfo != null && workInfo.COMMANDTYPE == 13)
			{
				// For command type 13, Button_01 shows detail info and research follows the
				// acceleration test used in BindUIEvents.
				this._mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_01).gameObject.SetActive(true);
				this._mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_01).spriteName = "icon_detail";
				this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_01).text = NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO");
				if (this._mainBuildSelectDlg.CurWorkID.Count <= 0)
				{
					return;
				}
				if (PublicUIMethod.canGoldAccelerate(_mainBuildSelectDlg.CurWorkID[0]) || PublicUIMethod.canAccelerate(_mainBuildSelectDlg.CurWorkID[0]))
				{
					
					this._mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(true);
					this._mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = "icon_Reserch";
					this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_ROYALSOCIETY_RESEARCH");
				}
				else
				{
					this._mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_02).gameObject.SetActive(true);
					this._mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = "icon_Reserch";
					this._mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_02).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_ROYALSOCIETY_RESEARCH");
				}

			}
			else
			{
				// Any other command type, or missing work info, uses the base layout only.
				base.Open();
			}
		}
		base.AttachQuestEffect();
	}

	private void Click_Button3(GameObject pSender)
	{
		// The tutorial step is cleared with the dialog name and the pressed button's name before
		// the research form opens.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, this._mainBuildSelectDlg.name, pSender.name);
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		UIFormManager.Instance.OpenUIForm<RoyalSocietyDlg>("RoyalSocietyDlg_2", "UI Root", true);
		this.Close();
	}

	private void AttachAccEffect()
	{
		// Highlights Button_02 only when all of these hold: kind 1 is at level 4 or lower, the
		// first work is command type 13, and at least 60 remain until COMPLETETIME. Example: 59
		// remaining gives no effect; 60 gives the effect.
		if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1) > 4)
		{
			return;
		}
		if (this._mainBuildSelectDlg.CurWorkID.Count <= 0)
		{
			return;
		}
		WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(this._mainBuildSelectDlg.CurWorkID[0]);
		if (workInfo == null)
		{
			return;
		}
		if (workInfo.COMMANDTYPE != 13)
		{
			return;
		}
		if (workInfo.COMPLETETIME - PublicMethod.GetUTCDueDay(0L) < 60L)
		{
			return;
		}
		this._mainBuildSelectDlg.AttachButtonEffect(MainBuildSelectDlg.Components.Button_02);
	}

	public override void SetTextForLanguageChanged()
	{
		// In the workable case only Label_03 is refreshed. The null check guards that single
		// access.
		if (_canWork())
		{
			if (null != _mainBuildSelectDlg)
			{
				_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, NTextManager.Instance.GetText("UI_BUILDING_MENU_ROYALSOCIETY_RESEARCH"));
			}
		}
		else
		{
			if (this._mainBuildSelectDlg.CurWorkID.Count <= 0)
			{
				return;
			}
			WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(this._mainBuildSelectDlg.CurWorkID[0]);
			if (workInfo == null)
			{
				return;
			}
			// This mirrors the command type 13 branch of Open, so the label that gets refreshed is
			// the one that was shown.
			if (workInfo.COMMANDTYPE == 13)
			{
				_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_01).text = NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO");
				if (PublicUIMethod.canGoldAccelerate(_mainBuildSelectDlg.CurWorkID[0]) || PublicUIMethod.canAccelerate(_mainBuildSelectDlg.CurWorkID[0]))
				{
					_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_ROYALSOCIETY_RESEARCH");
				}
				else
				{
					_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_02).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_ROYALSOCIETY_RESEARCH");
				}
			}
		}
	}
}
