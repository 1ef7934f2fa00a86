using Framework.CFSM;
using System.Collections;

/// <summary>
/// World map state: the world map camera, with the main UI in its field form.
/// </summary>
public class WorldMapStage : CoState
{
    public override void OnStart()
    {
        SetCoUpdater(OnUpdate());

        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
        GameMain.Instance.SetActiveMapRoot(GetType());
        GameCameraController.Instance.SetCurComponent(GameCameraController.CamComponentType.WorldMap);
    }

    public override void OnClear()
    {
        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
    }

    public override IEnumerator OnUpdate()
    {
        while (true)
            yield return null;
    }
}
