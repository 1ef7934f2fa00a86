/*
 * Ring menu for building kind 24 with a cannon-crafting button that opens the forge dialog set to
 * Cannon. At level 24 or above with work allowed, crafting moves to Button_02; otherwise it stays
 * on Button_03, which BindUIEvents always binds. While work is in progress GetButtonCount returns
 * 1 during an upgrade and 2 otherwise, and Open shows the accelerate hint instead of the quest and
 * upgrade effects.
 */
using UnityEngine;
using ValtaNix;

public class MainBuildSelector_CannonForge : MainBuildSelectDlg.MainBuildSelector
{
	private MainForge2Dlg _forgeDlg;

	public MainBuildSelector_CannonForge(MainBuildSelectDlg i_dlg) : base(i_dlg) { }

	/// <summary>
	/// Button count reported below level 24 when the building can work; it keeps its initial 3
	/// throughout this class.
	/// </summary>
	private int _btnCount = 3;

	public override int GetButtonCount()
	{
		if(!_canWork())
		{
			return _isBuildingUpgrade() ? 1 : 2;
		}

		if(NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(24) >= 24)
			return 2;

		return _btnCount;
	}

	public override void BindUIEvents ()
	{
		base.BindUIEvents();
		_mainBuildSelectDlg.BindEvent<UIButton>( MainBuildSelectDlg.Components.Button_03, Click_Button3 );
	}

	public override void Open()
	{
		base.Open();

		if(NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(24) >= 24 && _canWork())
		{
			_mainBuildSelectDlg.BindEvent<UIButton>( MainBuildSelectDlg.Components.Button_02, Click_Button3 );
			_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_02, true);
			_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_02, "icon_MakeCannon");
			_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_02, NTextManager.Instance.GetText("UI_BUILDING_MENU_FORGE_CRAFT_CANNON"));
		}
		else
		{
			_mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_03, true);
			_mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_03, "icon_MakeCannon");
			_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, NTextManager.Instance.GetText("UI_BUILDING_MENU_FORGE_CRAFT_CANNON"));
		}

		if( _canWork() == false )
		{
			AttachAccEffect();
			return;
		}

		AttachQuestEffect();
		// Runs after the quest effect below level 24, once no work is running.
		if(NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(24) < 24)
			AttachBuildUpgrade(24, MainBuildSelectDlg.Components.Button_02);
	}

	//이벤트 함수
	void Click_Button3(GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		// Keeps the opened forge dialog, switches it to cannon crafting and closes the selector.
		_forgeDlg = UIFormManager.Instance.OpenUIForm<MainForge2Dlg>("MainForge2Dlg");
		_forgeDlg.Setting_ForItem(MainForge2Dlg.ForgeType.Cannon);
		
		Close();
	}

	/// <summary>
	/// Accelerate hint for command type 12, using the same level-4, first-work and 60-second rules
	/// as the other selectors.
	/// </summary>
	void AttachAccEffect()
	{
		// 건설소 4레벨 까지만
		if(NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1) > 4)
			return;

		if (_mainBuildSelectDlg.CurWorkID.Count <= 0)
			return;

		PROTOCOL.COMMON.WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(_mainBuildSelectDlg.CurWorkID[0]);
		if (workInfo == null)
			return;

		if(workInfo.COMMANDTYPE != 12)
			return;

		// 1분 이상 남았으면...
		if(workInfo.COMPLETETIME - PublicMethod.GetUTCDueDay(0) >= 60)
			_mainBuildSelectDlg.AttachButtonEffect(MainBuildSelectDlg.Components.Button_02);
	}

	public override void SetTextForLanguageChanged()
	{
		_mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, NTextManager.Instance.GetText("UI_BUILDING_MENU_FORGE_CRAFT_CANNON"));
	}
}
