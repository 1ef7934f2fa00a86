/*
 * In TerritoryStage, moves the camera to the user's carrier, zooms to the territory camera's
 * maximum zoom and then acts on the carrier's head-up dialog. It sets the zoom with the camera
 * lock lifted and then restores the lock. After the 0.5-second wait it restores the zoom smoothing
 * time. When there is no controller for the user's carrier id, it shows an error alarm.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 캐리어 카메라 이동
/// </summary>
public class TerritoryCarrierIndicator : IQuestHelper
{
	private bool			_onlymove;

	public TerritoryCarrierIndicator(bool onlymove = false) : base(typeof(TerritoryStage))
	{
		_onlymove = onlymove;
	}

	public override void Help()
	{
		if (GameMain.Instance.mainStage.Equals("TerritoryStage") == false)
			return;

		var controll = TerritoryController.Instance.GetCarrierController(NrTSingleton<User>.Instance.CARRIERID);
		if (controll != null)
			GameMain.Instance.UpdateCoroutine(CoFocus(controll));
		else
		{
			PublicUIMethod.SetPopUpAlarmMsg(ValtaNix.NTextManager.Instance.GetText("ERROR_QUEST_NO_OBJECT_BASE"));
		}
	}

	private IEnumerator CoFocus(TerritoryCarrierController controll)
	{
		yield return YieldInstructionCache.WaitForSeconds(0.2f);

		bool onlymove = _onlymove;

		if (controll.headupDlg != null)
			onlymove = true; // 캐리어는 완료 or bm버튼 모두 충족

		controll.Focus(0.5f, onlymove);

		var comp = GameCameraController.Instance.GetCamComponent(GameCameraController.CamComponentType.Territory);
		float maxzoom = 0.0f;

		if (comp != null)
			maxzoom = comp.ControllStock._ZOOM_MAX;

		var oriLock = GameCameraController.Instance.LOCK;
		var originalTime = comp.ControllStock._zoomSmoothTime;

		GameCameraController.Instance.LOCK = false;
		GameCameraController.Instance.TARGET_ZOOM = maxzoom;

		comp.SetZoomSmoothTime(0.5f);

		GameCameraController.Instance.LOCK = oriLock;

		yield return YieldInstructionCache.WaitForSeconds(0.5f);

		comp.SetZoomSmoothTime(originalTime);

		// Whenever a head-up dialog exists it gets the free-complete click, and onlymove was
		// forced to true for that same condition above.
		if (controll.headupDlg != null)
		{
			controll.headupDlg.OnClick_FreeComplete(null);
		}
		else if (onlymove == false && controll.headupDlg)
		{
			controll.headupDlg.HeadupQuestHelper();
		}
	}
}
