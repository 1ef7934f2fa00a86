/*
 * Plays the territory camera intro. Run hides the showing dialogs, synchronously loads and
 * instantiates the intro prefab, and sets EndCallback to show the hidden dialogs again.
 * StartAction moves a new Cinemachine view to the current camera's position. EndAction always
 * returns the camera to the Territory component type, runs the callback once and destroys the
 * object.
 */
using System;
using UnityEngine;

public class TerritoryIntroCinemaActor : MonoBehaviour
{
    #region Private Field

    private Camera _camera = null;
    private Vector3 backupPos = Vector3.zero;
    public Action EndCallback = null;

    #endregion

    #region Method

    public void StartAction()
    {
        // Assumes a current camera exists, and StartCinemachineView must return a camera, because
        // neither result is null-checked.
        Vector3 pos = GameCameraController.Instance.GetCurrentCamera().transform.position;
        _camera = GameCameraController.Instance.StartCinemachineView();
        _camera.transform.position = pos;
        backupPos = pos;
        gameObject.SetActive(true);
    }

    public void EndAction()
    {
        gameObject.SetActive(false);
        GameCameraController.Instance.EndCinemachineView(GameCameraController.CamComponentType.Territory);

        if (EndCallback != null)
        {
            EndCallback();
            EndCallback = null;
        }
        Destroy(gameObject);
    }

    public static void Run()
    {
        UIFormManager.Instance.HideShowingDlg(false);
        // Loaded synchronously, unlike CinemaDirection, so the intro starts within this call; the
        // prefab must carry a TerritoryIntroCinemaActor.
        GameObject introRoot = Instantiate(Assets.Bundles.Load<GameObject>("Assets/Bundles/Background/Territory/Territory_Ground/Prefabs/TerritoryCameraIntroRoot.prefab"));
        TerritoryIntroCinemaActor actor = introRoot.GetComponent<TerritoryIntroCinemaActor>();
        actor.EndCallback = () =>
        {
            UIFormManager.Instance.ShowHidingDlg(false);
        };
        actor.StartAction();
    }
    #endregion
}
