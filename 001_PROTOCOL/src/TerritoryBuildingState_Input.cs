/*
 * Parks a building in an idle input state: OnStart installs an endless per-frame coroutine, hides
 * the sleep, upgrade and build-form visuals, and hides the head-up dialog when the building data
 * kind is 63.
 */
using System.Collections;
using DG.Tweening;
using DEFINE;
using Datas;
using ValtaNix;
using UnityEngine;

public class TerritoryBuildingState_Input : TerritoryBuildingState
{
    public TerritoryBuildingState_Input() : base()
    {
    }

    public TerritoryBuildingState_Input(TerritoryBuildingController controller) : this()
    {
        _buildingController = controller;
    }

    public override void OnStart()
    {
        SetCoUpdater(OnUpdate());
        VisibleSleepBuildingEffect(false);
        _buildingController.ActiveUpgradeEffect(false);
        _buildingController.VisibleBuildForm(false);

        if (_buildingController.BuildingData.kind == 63)
        {
            _buildingController.ShowHeadupDlg(false);
        }
    }

    public override void OnClear()
    {
        base.OnClear();
    }

    public override IEnumerator OnUpdate()
    {
        base.OnUpdate();

        // Never exits, so the state ends only when another state replaces it.
        while (true)
        {
            yield return null;
        }
    }
}
