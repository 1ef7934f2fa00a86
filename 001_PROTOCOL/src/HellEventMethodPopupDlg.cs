using System.Collections.Generic;

/// <summary>
/// How the points of one kind of the hell event are earned: the daily event's method popup for
/// a single point kind.
/// </summary>
public class HellEventMethodPopupDlg : DailyEventMethodPopupDlg
{
	public void SetPointKind(int pointKind)
	{
		SetPointKind(new List<int> { pointKind });
	}
}
