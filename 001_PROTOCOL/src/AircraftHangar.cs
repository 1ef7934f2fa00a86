/*
 * Registers the first AircraftHangar instance with HangarManager and keeps its scene root hidden
 * until StartView shows it. EndView hides it again, and any later duplicate destroys its own root
 * after 0.1 s.
 */
using UnityEngine;

public class AircraftHangar : MonoBehaviour, HangarManager.IHangar
{
    public HangarCameraController cameraController;
    public Transform objectRoot;

	// Use this for initialization
	void Awake ()
    {
        // The root is hidden first, so a duplicate never appears before it is destroyed.
        transform.root.gameObject.SetActive(false);
		if(HangarManager.Instance.AircraftHangar == null)
        {
            HangarManager.Instance.AircraftHangar = this;
        }
        else
        {
            Destroy(transform.root.gameObject, 0.1f);
        }
    }

    public void StartView()
    {
        transform.root.gameObject.SetActive(true);
    }

    public void EndView()
    {
        transform.root.gameObject.SetActive(false);
    }

    public HangarCameraController GetCameraController()
    {
        return cameraController;
    }

    public Transform GetObjectRoot()
    {
        return objectRoot;
    }
}
