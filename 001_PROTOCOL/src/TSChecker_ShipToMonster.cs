/*
 * Passes when CheckShipToMonster reports true. In that same call it opens a popup alarm showing
 * the multiple manual battle error text.
 */
using ValtaNix;

public class TSChecker_ShipToMonster : TutorialStepChecker
{
	public override bool Check()
	{
		bool shiptomonster = NrTSingleton<User>.Instance.CheckShipToMonster();
		if (shiptomonster)
		{
			PopUpAlarmDlg alarmdlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			alarmdlg.Set(NTextManager.Instance.GetText("ERROR_MULTIPLE_MANUALBATTLE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}
		return shiptomonster;
	}
}
