/// <summary>
/// Reports zero buttons; on Open it runs only the base setup, followed by the quest effect.
/// </summary>
public class MainBuildSelector_Cave : MainBuildSelectDlg.MainBuildSelector
{
	public MainBuildSelector_Cave(MainBuildSelectDlg i_dlg)
		: base(i_dlg)
	{
	}

	public override int GetButtonCount()
	{
		return 0;
	}

	public override void Open()
	{
		base.Open();
		AttachQuestEffect();
	}
}
