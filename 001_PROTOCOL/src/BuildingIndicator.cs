/*
 * Guides the player to a territory building, chosen by kind, or the building
 * FindUpgradableBuilding returns when the kind is 0. After a short delay it focuses the camera on
 * it, zooms to the territory camera's maximum zoom and triggers one head-up action on it. When no
 * building is found it falls back to ForestIndicator to focus an empty forest. Help does nothing
 * unless the main stage is TerritoryStage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class BuildingIndicator : IQuestHelper
{
	private int				_buildingKind;
	private bool			_onlymove;


	public BuildingIndicator(int buildingKind, bool onlymove = false) : base(typeof(TerritoryStage))
	{
		_buildingKind = buildingKind;
		_onlymove = onlymove;
	}


	public override void Help()
	{
		if (GameMain.Instance.mainStage.Equals("TerritoryStage") == false)
			return;

		TerritoryBuildingController controll = null;

		if (_buildingKind == 0)
			controll = TerritoryController.Instance.FindUpgradableBuilding();
		else
			controll = TerritoryController.Instance.GetBuildingController_ByKind(_buildingKind);

		if (controll != null)
		{
			GameMain.Instance.UpdateCoroutine(CoFocus(controll));
		}
		else
		{
			var forestHelper = new ForestIndicator();
			forestHelper.Help();
		}
	}

	private IEnumerator CoFocus(TerritoryBuildingController controll)
	{
		yield return YieldInstructionCache.WaitForSeconds(0.2f);

		// Local copy, so forcing move-only below does not change the field for later Help calls.
		bool onlymove = _onlymove;

		if (controll.headupDlg != null)
		{
			if (controll.IsFreeWorkingState() == true || (controll.headupDlg.IsResourceFieldHeadUpDlg() && controll.headupDlg.IsShowHarvestIcon())) // 무료 완료 or 자동 수급 버튼 완료
				onlymove = true;
		}

		controll.Focus(0.5f, onlymove);

		var comp = GameCameraController.Instance.GetCamComponent(GameCameraController.CamComponentType.Territory);
		float maxzoom = 0.0f;

		if (comp != null)
			maxzoom = comp.ControllStock._ZOOM_MAX;

		// The target zoom is set with the lock off, and the previous lock state is put back right
		// after.
		var oriLock = GameCameraController.Instance.LOCK;
		var originalTime = comp.ControllStock._zoomSmoothTime;

		GameCameraController.Instance.LOCK = false;
		GameCameraController.Instance.TARGET_ZOOM = maxzoom;
		comp.SetZoomSmoothTime(0.5f);

		GameCameraController.Instance.LOCK = oriLock;

		// Waits out the 0.5-second focus and zoom before restoring the smoothing time and acting
		// on the head-up dialog.
		yield return YieldInstructionCache.WaitForSeconds(0.5f);

		comp.SetZoomSmoothTime(originalTime);

		// At most one action runs: free completion first, else a harvest when a resource field
		// shows its harvest icon, else the quest helper when not move-only.
		if (controll.IsFreeWorkingState() == true && controll.headupDlg != null)
		{
			controll.headupDlg.OnClick_FreeComplete(null);
		}
		else if (controll.headupDlg != null && controll.headupDlg.IsResourceFieldHeadUpDlg())
		{
			if (controll.headupDlg.IsShowHarvestIcon())
			{
				controll.headupDlg.HarvestResource(false, true);
			}
		}
		else if (onlymove == false && controll.headupDlg)
		{
			controll.headupDlg.HeadupQuestHelper();
		}
	}
}
