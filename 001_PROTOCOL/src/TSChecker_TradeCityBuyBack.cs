/*
 * Looks for field work with command type 4 and move type 78 ending at the position
 * GetAnyTradecityPosition returns. The check fails while such work exists and the trade city lobby
 * dialog cannot be found. It passes when no such work exists, or once the lobby dialog is found.
 */
using System.Collections.Generic;
using UnityEngine;

public class TSChecker_TradeCityBuyBack : TutorialStepChecker
{
	public override bool Check()
	{
		bool isWork = false;
		using (Dictionary<long, FieldWorkInfo>.Enumerator workEn = NrTSingleton<Territory>.Instance.FieldWorkDic.GetEnumerator())
		{
			Vector2 anyTradecityPosition = NrTSingleton<Territory>.Instance.GetAnyTradecityPosition(true);
			// A zero vector is taken as no trade city, and the check fails before any scan.
			if (anyTradecityPosition == Vector2.zero)
			{
				return false;
			}
			Vector2 position = Vector2.zero;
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
				position.x = info.end_cell_X;
				position.y = info.end_cell_Y;
				if (position == anyTradecityPosition)
				{
					isWork = true;
					if (isWork)
					{
						break;
					}
				}
			}
		}
		TradeCityLobbyDlg lobbyDlg = UIFormManager.Instance.FindUIForm<TradeCityLobbyDlg>("TradeCityLobbyDlg");
		if (isWork && null == lobbyDlg)
		{
			return false;
		}
		return true;
	}
}
