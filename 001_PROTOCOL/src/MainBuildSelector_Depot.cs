/// <summary>
/// Reports one button when kind 9 is at build level 24 or above, and two below it. On Open,
/// Button_02 gets the upgrade effect only below 24 with _canWork() true, before the quest effect.
/// </summary>
public class MainBuildSelector_Depot : MainBuildSelectDlg.MainBuildSelector
{
	public MainBuildSelector_Depot(MainBuildSelectDlg i_dlg)
		: base(i_dlg)
	{
	}

	public override int GetButtonCount()
	{
		int buildLevelFromKind = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(9);
		if (buildLevelFromKind >= 24)
		{
			return 1;
		}
		return 2;
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void Open()
	{
		base.Open();
		if (_canWork() && NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(9) < 24)
		{
			AttachBuildUpgrade(9, MainBuildSelectDlg.Components.Button_02);
		}
		AttachQuestEffect();
	}
}
