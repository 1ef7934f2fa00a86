/*
 * Passes when no field work with command type 4 and move type 78 is heading anywhere but the city
 * saved for the buyback tutorial. When such work is found, the check fails and the current
 * tutorial guide's coordinate is moved to that work's end cell, so the guide points at it.
 */
using System.Collections.Generic;
using UnityEngine;

public class TSChecker_TradeCity : TutorialStepChecker
{
	public override bool Check()
	{
		bool isWork = false;
		Vector2 position = Vector2.zero;
		// The saved city kind is stored per user UID, and PlayerPrefs.GetInt returns 0 when the
		// key is absent.
		string buyBackCityKindKey = string.Format("{0}_{1}", "PLAYERPREFS_KEY_TUTORIAL_BUYBACK_CITYKIND", NrTSingleton<User>.Instance.UID);
		int buyBackCityKind = PlayerPrefs.GetInt(buyBackCityKindKey);
		QuotesTradeCity unallowedQuotesTradeCity = NrTSingleton<User>.Instance.GetQuotesTradingCityInfo(buyBackCityKind);
		using (Dictionary<long, FieldWorkInfo>.Enumerator workEn = NrTSingleton<Territory>.Instance.FieldWorkDic.GetEnumerator())
		{
			while (workEn.MoveNext())
			{
				if (workEn.Current.Value == null)
				{
					continue;
				}
				FieldWorkInfo info = workEn.Current.Value;
				if (info.commandType != 4 || info.moveType != 78)
				{
					continue;
				}
				// Work ending on the saved city's cell is skipped, so that city never blocks the
				// step.
				if (unallowedQuotesTradeCity != null && unallowedQuotesTradeCity.GetPosition_X() == info.end_cell_X && unallowedQuotesTradeCity.GetPosition_Y() == info.end_cell_Y)
				{
					continue;
				}
				isWork = true;
				position.x = info.end_cell_X;
				position.y = info.end_cell_Y;
				if (isWork)
				{
					break;
				}
			}
		}
		// Only the first matching work is used, because the loop breaks as soon as one is found.
		if (isWork && NrTSingleton<TutorialManager>.Instance.CurrentGuide != null)
		{
			NrTSingleton<TutorialManager>.Instance.CurrentGuide.Coord = position;
		}
		return !isWork;
	}
}
