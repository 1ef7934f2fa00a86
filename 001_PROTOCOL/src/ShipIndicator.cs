/*
 * Focuses a territory ship (any ship when the uid is 0, otherwise the one with that uid) and
 * clicks it 0.8 seconds later. Both the focus and the click require the user's ship info to exist,
 * to have a non-negative position index and not to be launching. With no ship found, it shows an
 * error alarm.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ShipIndicator : IQuestHelper
{
	private long					_shipuid;

	public ShipIndicator(long shipuid) : base(typeof(TerritoryStage))
	{
		_shipuid = shipuid;
	}

	public override void Help()
	{
		TerritoryObjectController controll = null;

		if (_shipuid == 0) // 임의의 함선 아무거나
			controll = TerritoryController.Instance.GetShipAny();
		else
			controll = TerritoryController.Instance.GetShipController(_shipuid);

		if (controll != null)
			Util.StaticCoroutine.DoCoroutine(CoGuide(controll));
		else
		{
			PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("ERROR_CITY_NO_HAVE_FLEET"));
		}
	}

	private IEnumerator CoGuide(TerritoryObjectController ship)
	{
		Ship info = NrTSingleton<User>.Instance.GetShipInfo(ship.ObjectData.shipID);
		if (info != null && info.m_posIndex >= 0 && info.m_launching == false)
			ship.Focus();

		yield return YieldInstructionCache.WaitForSeconds(0.8f);

		if (info != null && info.m_posIndex >= 0 && info.m_launching == false)
			ship.OnClick();
	}
}
