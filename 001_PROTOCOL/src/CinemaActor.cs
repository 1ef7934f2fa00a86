/*
 * Runs a cinematic prefab on a temporary Cinemachine camera and then hands control back to the
 * game camera. StartAction records the current camera pose and component type, then places the new
 * view at defaultCameraTransform or, if that is absent, at the recorded position. EndAction hides
 * the object, restores the recorded component type, runs EndCallback once and destroys the object,
 * so StartAction must run before EndAction.
 */
using System;
using UnityEngine;

public class CinemaActor : MonoBehaviour
{
    #region Public Field

    public Transform defaultCameraTransform = null;

    #endregion

    #region Private Field

    private Vector3 backupPos = Vector3.zero;
    private Quaternion backupRotation;
    public Action EndCallback = null;

    private GameCameraController.CamComponentType backupCamComponentType;
    #endregion

    #region Virtual
    public virtual void StartAction()
    {
        // Territory is the fallback restored at the end when there is no current camera; backupPos
        // then stays Vector3.zero and becomes the start position unless defaultCameraTransform is
        // set.
        backupCamComponentType = GameCameraController.CamComponentType.Territory;
        Camera currentCam = GameCameraController.Instance.GetCurrentCamera();
        if (currentCam != null)
        {
            backupPos = currentCam.transform.position;
            backupRotation = currentCam.transform.rotation;
            backupCamComponentType = GameCameraController.Instance.CurComponentType;
        }

        Vector3 pos = backupPos;
        Quaternion rot = backupRotation;
        if (defaultCameraTransform != null)
        {
            pos = defaultCameraTransform.position;
            rot = defaultCameraTransform.rotation;
        }
        var newCam = GameCameraController.Instance.StartCinemachineView();
        if (newCam != null)
        {
            newCam.transform.position = pos;
        }
        gameObject.SetActive(true);
    }
    #endregion

    #region Method

    public void EndAction()
    {
        gameObject.SetActive(false);
        GameCameraController.Instance.EndCinemachineView(backupCamComponentType);

        if (EndCallback != null)
        {
            EndCallback();
            EndCallback = null;
        }
        Destroy(gameObject);
    }
    #endregion
}
