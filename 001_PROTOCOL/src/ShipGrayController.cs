/*
 * Toggles a grayscale look by writing 1 or 0 to the _IsGray float of each object's material,
 * skipping null objects and objects without a Renderer.
 */
using UnityEngine;
using PROTOCOL;

public class ShipGrayController : MonoBehaviour {

    public bool isGray = false;
    public GameObject[] objs;

    public void ShowGray(bool showGray)
    {
        for (int i = 0; i < objs.Length; i++)
        {
            if (objs[i] == null)
                continue;
            Renderer r = objs[i].GetComponent<Renderer>();
            if (r == null)
                continue;
            Material mat = r.material;
            if (showGray)
                mat.SetFloat("_IsGray", 1.0f);
            else
                mat.SetFloat("_IsGray", 0f);
        }
    }
}
