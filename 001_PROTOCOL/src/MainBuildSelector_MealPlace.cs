/*
 * Sizes the menu for building kind 25: one button from level 24 on and two below it. Below 24,
 * Open adds the build-upgrade hook to Button_02, but only while _canWork holds.
 */
using DEFINE;
using ValtaNix;

public class MainBuildSelector_MealPlace : MainBuildSelectDlg.MainBuildSelector
{
	public MainBuildSelector_MealPlace(MainBuildSelectDlg i_dlg)
		: base(i_dlg)
	{
	}

	public override int GetButtonCount()
	{
		if (Territory.Instance.GetBuildLevelFromKind(25) >= 24)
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

		if (_canWork() && Territory.Instance.GetBuildLevelFromKind(25) < 24)
		{
			AttachBuildUpgrade((int)GameDefine.eBUILDING_KIND.MEAL_PLACE, MainBuildSelectDlg.Components.Button_02);
		}

		AttachQuestEffect();
	}
}
