/*
 * Clears the assigned TrailRenderer each time this component is enabled, if one is assigned.
 */
using UnityEngine;

public class TrailRendererUtil : MonoBehaviour {

    public TrailRenderer trailRenderer;

    public bool clearOnEnable = true;

    private void OnEnable()
    {
        if (trailRenderer != null)
            trailRenderer.Clear();
    }
}
