using UnityEngine;

/// <summary>
/// Hangar view: HangarCameraController turns and places the camera; this component only turns the C0 layer on.
/// Drags, zoom and bounds are left to that owner.
/// </summary>
public class CamComponent_View360 : DCamComponent
{
    public override void OnEnter()
    {
        base.OnEnter();
        GameCameraController.Instance.SetCameraState(GameCameraController.CameraLayerType.C0, true);
        SetColoudFx(false);
    }

    public override void OnExit()
    {
        GameCameraController.Instance.ClearTargeting();
        base.OnExit();
    }
}
