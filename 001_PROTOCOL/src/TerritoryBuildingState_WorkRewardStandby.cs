/*
 * Shows a building whose finished work is waiting for its reward to be collected. OnStart hides
 * the working visuals. Then, depending on building kind and command type, it either starts a
 * training unit at each spawn point or hides the head-up dialog. Last, it refreshes the territory
 * standby icon for this command. OnClear undoes the training-unit spawn for the same kind and
 * command pair.
 */
using DG.Tweening;
using DEFINE;
using ValtaNix;
using System.Collections;
using UnityEngine;

public class TerritoryBuildingState_WorkRewardStandby : TerritoryBuildingState
{
    public TerritoryBuildingState_WorkRewardStandby() : base()
    {
    }

    public override void OnStart()
    {
        NDebug.Log("[{0}] state on start. stateType:{1}", _buildingController.gameObject.name, GetType().Name);
        SetCoUpdater(OnUpdate());
        VisibleSleepBuildingEffect(false);
        _buildingController.ActiveUpgradeEffect(false);

        _buildingController.VisibleBuildForm(false);

        if (_buildingController.BuildingData.kind == 6 && _buildingStateInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.KIND_05_SOLDIERING)
        {
            var trans = TransformExtensionMethods.FindChildRecursive(_buildingController.transform, "DM_WorkUnitSpawn_List");
            if (null != trans)
            {
                // One unit is started per child of the spawn list with the child index, so a list
                // with three children starts units 0, 1 and 2; a missing list starts none.
                for (int i = 0; i < trans.childCount; ++i)
                {
                    var unitTrans = trans.GetChild(i);
                    TerritoryUnit_TrainingUnit.Begin(_buildingStateInfo.KIND, unitTrans, i);
                }
            }
        }
        else if (_buildingController.BuildingData.kind == 19 && _buildingStateInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.KIND_23_CURE)
        {
            _buildingController.ShowHeadupDlg(false);
        }
        else if (_buildingController.BuildingData.kind == 18 && _buildingStateInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.KIND_27_CONVERSION)
        {
            _buildingController.ShowHeadupDlg(false);
        }

        // Runs for every kind and command, after the kind-specific steps, keyed by the command
        // type and the reward-standby IDX.
        TerritoryController.Instance.UpdateWorkRewardStandbyIcon((GameDefine.eCOMMAND_TYPE)_buildingStateInfo.COMMANDTYPE, _buildingStateInfo._WORK_REWARD_STANDBY.IDX);
    }

    public override void OnClear()
    {
        base.OnClear();

        // Returns early when the controller or its data is gone, because the check below reads
        // BuildingData.kind; base.OnClear has already run by this point.
        if (null == _buildingController) return;
        if (null == _buildingController.BuildingData) return;

        if (_buildingController.BuildingData.kind == 6 && _buildingStateInfo.COMMANDTYPE == (int)GameDefine.eCOMMAND_TYPE.KIND_05_SOLDIERING)
        {
            TerritoryUnit_TrainingUnit.DestroyAll();
        }
    }

    public override IEnumerator OnUpdate()
    {
        while (true)
        {
            yield return null;
        }
    }

    public override void CompleteFunc()
    {
        base.CompleteFunc();
    }
}
