/*
 * Controls the player's lord figure in the territory scene: it hides a store camera child on wake,
 * turns the figure toward its spawn point after a greeting, and picks random whole-second movement
 * durations. A click opens the building selection dialog anchored to the figure. One static
 * instance is tracked, and DestroyMyLord and UpdateMyLord tear it down and rebuild it from the
 * profile image and lord name.
 */
using UnityEngine;
using System;
using System.Collections;

public class TerritoryUnit_MyLord : TerritoryUnit
{
    TerritoryUnitMovement3D unitMovement;

    private static TerritoryUnit_MyLord instance = null;

    private void Awake()
    {
        // The store camera position marker is found by a recursive search through the children and
        // is turned off when the lord is created.
        Transform camPositionObj1 = gameObject.transform.FindChildRecursive("Camera_Store");
        if (camPositionObj1 != null)
        {
            camPositionObj1.gameObject.SetActive(false);
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    void Start()
    {
        base.Start();
    }

    #region INTERFACE METHODS
    public override void Hide()
    {

    }

    public override void Show()
    {
        
    }
    #endregion

    protected override void BindComponents()
    {
        
    }

    public void LookAtFront()
    {
        Transform spawnPoint = TerritoryController.Instance.SpawnPoints.GetSpawnPoint("SpawnPoint_MyLord");
        if (spawnPoint != null)
        {
            // Copies only the rotation, so the lord keeps its position and faces the way the spawn
            // point faces.
            transform.rotation = spawnPoint.rotation;
        }
    }

    public void DoActionHello(float sec = 3f)
    {
        // The IsHello check prevents a second greeting from starting while one is already running.
        if (unitMovement != null && !unitMovement.IsHello)
        {
            // The greeting coroutine is given LookAtFront as its completion callback, so the lord
            // turns back to the front afterwards.
            StartCoroutine(unitMovement.HelloAsync(sec, delegate() { LookAtFront(); }));
        }
    }
    
    void Update()
    {
        base.Update();

        if (unitMovement != null && unitMovement.Animator != null && unitMovement.Animator.isActiveAndEnabled == false)
        {
            return;
        }
    }

    public override void DestroyUnit()
    {
        base.DestroyUnit();

        // Turning the component off stops its Update calls after the base teardown.
        this.enabled = false;
    }

    void OnCompleteMovement()
    {
        if (unitMovement != null)
        {
            // The integer overload of Random.Range excludes the upper bound, so the duration is a
            // whole number of seconds from 1 to 4.
            float moveSec = UnityEngine.Random.Range(1, 5);
            // Unity refuses to start a coroutine on an inactive or disabled behaviour, so the next
            // move is only scheduled while the lord is active.
            if (isActiveAndEnabled)
            {
                StartCoroutine(unitMovement.MoveRandomPositonAsync(moveSec));
            }
        }
    }

    public void OnClick()
    {
        ShowName(true);

        if( unitMovement == null )
        {
            return ;
        }
        // Recorded as the current unit before the selection dialog opens at the DM_Headup anchor
        // on this object.
        CurrentTerritoryUnit = this;
        
        MainBuildSelectDlg form = UIFormManager.Instance.OpenUIForm3D<MainBuildSelectDlg>(
            "MainBuildSelectDlg", gameObject, "DM_Headup", "UI Root");
    }

    void OnDrawGizmos()
    {
        if(GameCameraController.Instance == null )
        {
            return ;
        }
        Camera camC1 = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C1);
        if (camC1 != null)
        {
            // Editor gizmo that draws a 100-unit line from the C1 camera along its forward
            // direction, to show where it is aiming.
            Vector3 direction = camC1.transform.forward;
            direction.Normalize();

            const float Ray_MaxDistance = 100f;

            Vector3 rayTargetPosition = camC1.transform.position + (direction * Ray_MaxDistance);
            Gizmos.DrawLine(camC1.transform.position, rayTargetPosition);
        }
    }

    public static TerritoryUnit_MyLord Begin(int masterImageID, string nickname)
    {
        return null;
    }

    public static TerritoryUnit_MyLord Begin(Recycler.KIND_OBJ kindObj, string nickname)
    {
        return null;
    }

    public static void DestroyMyLord()
    {
        if (instance != null)
        {
            TerritoryUnit_MyLord territoryUnit_myLord = instance;
            territoryUnit_myLord.DestroyUnit();

            // Only the component is destroyed, immediately, and the static reference is then
            // cleared so a later Begin can register a new lord.
            DestroyImmediate(territoryUnit_myLord);
            instance = null;
        }
    }

    public static void UpdateMyLord()
    {
        DestroyMyLord();
        Begin(UserProfile.ProfileImageManager.GetMyProfileImageID(), NrTSingleton<global::User>.Instance.LORD.GetName());
    }

    public static IEnumerator UpdateMyLord_co()
    {
        // Waiting one frame lets the teardown finish before the new lord is created.
        DestroyMyLord();
        yield return null;
        Begin(UserProfile.ProfileImageManager.GetMyProfileImageID(), 
            NrTSingleton<global::User>.Instance.LORD.GetName());
    }

    public static void SettingHeadUpIcon()
    {
    }
}
