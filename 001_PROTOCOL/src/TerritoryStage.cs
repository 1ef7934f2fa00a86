using Framework.CFSM;
using System.Collections;
using UnityEngine;

/// <summary>
/// Territory state: the home base. Restarts the territory sound and UI, shows the territory map
/// and camera, then marks the stage ready.
/// </summary>
public class TerritoryStage : CoState
{
    /// <summary>
    /// True once OnUpdate has finished its setup; OnClear resets it.
    /// </summary>
    public static bool _InitComplete = false;

    public override void OnStart()
    {
        SetCoUpdater(OnUpdate());

        GameCameraController.Instance.audioListener.enabled = GameFramework.Instance.audioState;
        if (GameCameraController.Instance.audioListener.enabled)
        {
            AudioManager.Instance.StopAllAMB();
            AudioManager.Instance.PlayAMB("amb_T_sea", 1f);
            if (GameMain.Instance.CheckRaining())
                AudioManager.Instance.PlayAMB("amb_T_rain", 1f);

            AudioManager.Instance.StopBGM();
            AudioManager.Instance.PlayTerritoryBGMFadeIn();
        }

        MainTopDlg mtopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
        if (mtopDlg)
            mtopDlg.SetStage(MainTopDlg.eMAINTOP_STAGE.eMAINTOP_STAGE_TERRITORY);

        MainBottomDlg mbottomDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root");
        if (mbottomDlg)
        {
            mbottomDlg.SetStage(MainBottomDlg.eMAINBOTTOM_STAGE.eMAINBOTTOM_STAGE_TERRITORY);
            mbottomDlg.ToTerritory();
        }

        GameMain.Instance.SetActiveMapRoot(GetType());
        GameCameraController.Instance.SetCurComponent(GameCameraController.CamComponentType.Territory);
    }

    public override void OnClear()
    {
        _InitComplete = false;
    }

    public override IEnumerator OnUpdate()
    {
        UIFormManager.Instance.CloseAllForms(false);
        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);

        // The player's buildings from the login's territory stand on their lots before the stage is ready.
        bool built = false;
        TerritoryController.Instance.CreateBuildingListData_ByServer(NrTSingleton<Territory>.Instance.BuildingDic, () => built = true);
        while (!built)
            yield return null;

        TerritoryUnit.VisibleAllModel(true);
        NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(true);

        yield return StageUtility.ClearMemory(1);
        yield return null;
        _InitComplete = true;

        while (true)
            yield return null;
    }
}
