using UnityEngine;

/// <summary>
/// What the lens dirt effect of the replay scenes needs from the scene that plays: the scene's
/// camera, the camera the lens currently looks through (a skill camera may take over), the sun it
/// glares from, and the effect object itself. Each replay scene sets them when it starts.
/// </summary>
public static class ReplayEnvironmentManager
{
    public static Camera sceneCamera;
    public static Camera lensCamera;
    public static Transform sunPoint;
    public static GameObject lensEfxObject;
}
