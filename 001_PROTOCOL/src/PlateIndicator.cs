/*
 * Points the player at resource plates. In move-only mode it focuses any resource building and, if
 * that building's harvest icon shows, runs the head-up quest helper. Otherwise it focuses the
 * first empty resource plate and opens its dialog for the stored building kind, or shows an alarm
 * when no plate is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlateIndicator : IQuestHelper
{
	private int				_buildingKind;
	private bool			_onlymove;

	public PlateIndicator(int buildingKind, bool onlymove = false) : base(typeof(TerritoryStage))
	{
		_buildingKind = buildingKind;
		_onlymove = onlymove;
	}

	public int BuildingKind
	{
		get	{ return _buildingKind; }
	}

	public override void Help()
	{
		if (_onlymove == true)
		{
			GameMain.Instance.UpdateCoroutine(OnlyMove());
		}
		else
		{
			var dummydummy = TerritoryController.Instance.FindEmptyResourcePlate();
			if (dummydummy != null)
			{
				dummydummy.FocusAndOpenDlg(_buildingKind);
			}
			else
			{
				PopUpAlarmDlg alram = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
				alram.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_NO_EMPTY_PLATE"),
										"Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
			}
		}
	}

	private IEnumerator OnlyMove()
	{
		var resourcebuilding = TerritoryController.Instance.GetAnyResourceController();

		if (resourcebuilding == null)
			yield break;

		var resourceHeadupDlg = resourcebuilding.headupDlg as ResourceFieldHeadupDlg;

		bool onlymove = true;

		// Move-only focus is used only when a resource head-up dialog shows its harvest icon; a
		// missing dialog or a hidden icon makes the focus a full one.
		if (resourceHeadupDlg == null || (resourceHeadupDlg != null && resourceHeadupDlg.IsShowHarvestIcon() == false))
			onlymove = false;

		resourcebuilding.Focus(0.6f, onlymove);

		// Waits as long as the 0.6-second focus before checking the harvest icon again.
		yield return YieldInstructionCache.WaitForSeconds(0.6f);

		if (resourceHeadupDlg != null && resourceHeadupDlg.IsShowHarvestIcon() == true)
			resourceHeadupDlg.HeadupQuestHelper();
	}
}
