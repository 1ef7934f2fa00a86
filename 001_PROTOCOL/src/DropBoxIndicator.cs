/*
 * In TerritoryStage, focuses the camera on a roaming drop box that can be clicked and, after a
 * 0.2-second delay, attaches the territory guide ring to its mesh root. With no clickable box it
 * shows an error alarm; outside the stage it does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 드랍 박스 있으면 여기로 이동
/// </summary>
public class DropBoxIndicator : IQuestHelper
{
	public DropBoxIndicator() : base(typeof(TerritoryStage))
	{
	}

	public override void Help()
	{
		if (GameMain.Instance.mainStage.Equals("TerritoryStage") == false)
			return;

		var controll = TerritoryUnit_DropBox.GetAnyDropBox(); // 돌아다니는 박스가 있다

		if (controll != null && controll.IsCanClick())
			GameMain.Instance.UpdateCoroutine(CoFocus(controll));
		else
		{
			PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("ERROR_QUEST_DROPBOX"));
		}
	}

	private IEnumerator CoFocus(TerritoryUnit_DropBox dropbox)
	{
		yield return YieldInstructionCache.WaitForSeconds(0.2f);

		dropbox.Focus(0.5f);

		NrTSingleton<QuestGuideManager>.Instance.AttachTerritoryGuideRing(dropbox.meshRendererRoot);
	}
}
