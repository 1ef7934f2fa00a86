/*
 * Fills the shared building-select menu from building kind 19's level, the _canWork check and
 * whether the user's hospital has a patient. A repair button sets HospitalDlg.strHospitalOpen and
 * then sends a GS_HOSPITAL_GET_REQ packet. Both GetButtonCount and Open branch on level 24. From
 * that level, repair sits in Button_02; below it, repair sits in Button_03 and Button_02 carries
 * the build-upgrade hook. When _canWork fails, Open returns right after the base setup and skips
 * the quest effect.
 */
using DEFINE;
using ValtaNix;
using PROTOCOL;

public class MainBuildSelector_Hospital : MainBuildSelectDlg.MainBuildSelector
{
	public MainBuildSelector_Hospital(MainBuildSelectDlg i_dlg)
		: base(i_dlg)
	{
	}

	/// <summary>
	/// Example: at level 10 with work allowed and a patient, res is 1 and the count is 3; without a
	/// patient it is 2. At level 24 or more with work allowed the count is 1. When work is not
	/// allowed, res is reset to 0, which gives 2 at any level.
	/// </summary>
	public override int GetButtonCount()
	{
		var lev = Territory.Instance.GetBuildLevelFromKind(19);
		var res = 0;
		
		if (User.Instance._Hospital.HasPatient())
		{
			res = 1;
		}
		
		if (!_canWork())
		{
			res = 0;
			if (lev >= 24)
			{
				return 2;
			}
		}
		
		if (lev >= 24)
		{
			return 1;
		}

		return 2 + res;
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, new UIEventListener.VoidDelegate(Click_Button3));
	}

	public override void Open()
	{
		base.Open();

		if (!_canWork())
		{
			return;
		}

		if (Territory.Instance.GetBuildLevelFromKind(19) >= 24)
		{
			_mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, new UIEventListener.VoidDelegate(Click_Button3));
			_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_02).gameObject.SetActive(true);
			_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = "icon_allrepair";
			_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_02).text = NTextManager.Instance.GetText("UI_GARAGE_BUTTON_REPAIR");
		}
		else
		{
			_mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(true);
			_mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = "icon_allrepair";
			_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_GARAGE_BUTTON_REPAIR");
			AttachBuildUpgrade((int)GameDefine.eBUILDING_KIND.GARAGE, MainBuildSelectDlg.Components.Button_02);
		}

		AttachQuestEffect();
	}


	private void Click_Button3(UnityEngine.GameObject pSender)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _mainBuildSelectDlg.name, pSender.name);
		HospitalDlg.strHospitalOpen = "HospitalDlg";
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_HOSPITAL_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_HOSPITAL_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_HOSPITAL_GET_REQ, () => { return (object) PROTOCOL.FLATBUFFERS.GS_HOSPITAL_GET_REQ.CreateGS_HOSPITAL_GET_REQ(FlatBuffers.NFlatBufferBuilder.FBB , 0L); }, true);
		Close();
	}

	public override void SetTextForLanguageChanged()
	{
		_mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_RAMPART_REPAIR_BUTTON");
	}
}
