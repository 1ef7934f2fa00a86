/*
 * Decides whether a named dialog, or one control inside it, counts as closed. Check gets the
 * dialog from FindDlg, which turns the stored name into a typed UIFormManager lookup. A missing or
 * hidden dialog counts as closed, and so does a missing or inactive control. The dialog name and
 * optional control name are fixed at construction.
 */
using UnityEngine;

public class TSChecker_DlgClose : TutorialStepChecker
{
	/// <summary>
	/// Serves as the switch key in FindDlg and also as the form name passed to UIFormManager.
	/// </summary>
	private string _dlgName = string.Empty;

	/// <summary>
	/// An empty value means only the dialog's own visibility is checked.
	/// </summary>
	private string _controlname = string.Empty;

	public TSChecker_DlgClose(string dlgName, string controlname = "")
	{
		_dlgName = dlgName;
		_controlname = controlname;
	}

	public override bool Check()
	{
		UIForm dlg = FindDlg();
		// The two main HUD dialogs never count as closed once found, so a step waiting on them
		// cannot pass here.
		if (dlg is MainBottomDlg || dlg is MainTopDlg)
		{
			return false;
		}
		// With no control name, a missing dialog or a hidden one passes.
		if (string.IsNullOrEmpty(_controlname))
		{
			return dlg == null || !dlg.Visible;
		}
		if (dlg == null || !dlg.Visible)
		{
			return true;
		}
		// The dialog is visible, so the named child decides. An absent child counts as closed, and
		// so does one that is not activeInHierarchy, which is also false when any parent is
		// inactive.
		GameObject control = dlg.GetGameObject(_controlname);
		return control == null || !control.activeInHierarchy;
	}

	/// <summary>
	/// Maps the stored name to the matching typed FindUIForm call. A name with no case returns
	/// null, which Check treats as closed. Some case labels differ from the type they look up, such
	/// as ShipColor_Dlg for ShipColorDlg and the _2 royal names. The label string is still what
	/// gets passed as the form name.
	/// </summary>
	private UIForm FindDlg()
	{
		UIForm dlg = null;
		switch (_dlgName)
		{
		case "MainBottomDlg":
			dlg = UIFormManager.Instance.FindUIForm<MainBottomDlg>(_dlgName);
			break;
		case "MainTopDlg":
			dlg = UIFormManager.Instance.FindUIForm<MainTopDlg>(_dlgName);
			break;
		case "MainBuildSelectDlg":
			dlg = UIFormManager.Instance.FindUIForm<MainBuildSelectDlg>(_dlgName);
			break;
		case "WallRepairDlg":
			dlg = UIFormManager.Instance.FindUIForm<WallRepairDlg>(_dlgName);
			break;
		case "MainBuildDlg":
			dlg = UIFormManager.Instance.FindUIForm<MainBuildDlg>(_dlgName);
			break;
		case "MainShipyardDlg":
			dlg = UIFormManager.Instance.FindUIForm<MainShipyardDlg>(_dlgName);
			break;
		case "AccelerationDlg":
			dlg = UIFormManager.Instance.FindUIForm<AccelerationDlg>(_dlgName);
			break;
		case "LordInfoDlg":
			dlg = UIFormManager.Instance.FindUIForm<LordInfoDlg>(_dlgName);
			break;
		case "LordReNameDlg":
			dlg = UIFormManager.Instance.FindUIForm<LordReNameDlg>(_dlgName);
			break;
		case "MonsterInfoDlg":
			dlg = UIFormManager.Instance.FindUIForm<MonsterInfoDlg>(_dlgName);
			break;
		case "RepairDlg":
			dlg = UIFormManager.Instance.FindUIForm<RepairDlg>(_dlgName);
			break;
		case "MailReport_MonterNoteDlg":
			dlg = UIFormManager.Instance.FindUIForm<MailReport_MonterNoteDlg>(_dlgName);
			break;
		case "MainDetailShipDlg":
			dlg = UIFormManager.Instance.FindUIForm<MainDetailShipDlg>(_dlgName);
			break;
		case "ShipColor_Dlg":
			dlg = UIFormManager.Instance.FindUIForm<ShipColorDlg>(_dlgName);
			break;
		case "WareHouseCityInfoDlg":
			dlg = UIFormManager.Instance.FindUIForm<WareHouseCityInfoDlg>(_dlgName);
			break;
		case "MainFieldSelectDlg":
			dlg = UIFormManager.Instance.FindUIForm<MainFieldSelectDlg>(_dlgName);
			break;
		case "LordSkillDetailDlg":
			dlg = UIFormManager.Instance.FindUIForm<LordSkillDetailDlg>(_dlgName);
			break;
		case "LordTreeDlg":
			dlg = UIFormManager.Instance.FindUIForm<LordTreeDlg>(_dlgName);
			break;
		case "IntelligenceAgencyMainDlg":
			dlg = UIFormManager.Instance.FindUIForm<IntelligenceAgencyMainDlg>(_dlgName);
			break;
		case "IntelligenceAgencyPageDlg":
			dlg = UIFormManager.Instance.FindUIForm<IntelligenceAgencyPageDlg>(_dlgName);
			break;
		case "MainRoyalDetailDlg_2":
			dlg = UIFormManager.Instance.FindUIForm<MainRoyalDetailDlg>(_dlgName);
			break;
		case "MainRoyalTreeDlg_2":
			dlg = UIFormManager.Instance.FindUIForm<MainRoyalTreeDlg>(_dlgName);
			break;
		case "RoyalSocietyDlg_2":
			dlg = UIFormManager.Instance.FindUIForm<RoyalSocietyDlg>(_dlgName);
			break;
		case "TradeCityLobbyDlg":
			dlg = UIFormManager.Instance.FindUIForm<TradeCityLobbyDlg>(_dlgName);
			break;
		case "TradeCityFreightDlg":
			dlg = UIFormManager.Instance.FindUIForm<TradeCityFreightDlg>(_dlgName);
			break;
		case "MailListDlg":
			dlg = UIFormManager.Instance.FindUIForm<MailListDlg>(_dlgName);
			break;
		case "WareHouseRecommendDlg":
			dlg = UIFormManager.Instance.FindUIForm<WareHouseRecommendDlg>(_dlgName);
			break;
		case "GetItemPackageDlg":
			dlg = UIFormManager.Instance.FindUIForm<GetItemPackageDlg>(_dlgName);
			break;
		case "MainItemDlg":
			dlg = UIFormManager.Instance.FindUIForm<MainItemDlg>(_dlgName);
			break;
		case "MonsterInfo_Dlg":
			dlg = UIFormManager.Instance.FindUIForm<MonsterInfo_Dlg>(_dlgName);
			break;
		}
		return dlg;
	}
}
