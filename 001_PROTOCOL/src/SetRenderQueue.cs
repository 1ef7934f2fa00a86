using UnityEngine;

/// <summary>
/// Sets the render queue of every material below the object. Automatic, the queue sits just above
/// the UI panel the object is in (its starting queue plus one), so an effect on a screen draws
/// over that screen; otherwise it is renderQueue as set.
/// </summary>
public class SetRenderQueue : MonoBehaviour
{
    public const int DEFAULT_QUEUE = 3000;

    public bool isAutomatic = false;
    public int renderQueue = DEFAULT_QUEUE;

    private int _applied = -1;

    public int GetQueue()
    {
        if (!isAutomatic)
            return renderQueue;

        UIPanel panel = GetComponentInParent<UIPanel>();
        return (panel != null ? panel.startingRenderQueue : DEFAULT_QUEUE) + 1;
    }

    void Start()
    {
        Apply();
    }

    void LateUpdate()
    {
        if (GetQueue() != _applied)
            Apply();
    }

    private void Apply()
    {
        _applied = GetQueue();
        foreach (Renderer renderer in GetComponentsInChildren<Renderer>(true))
        {
            foreach (Material material in renderer.materials)
            {
                if (material != null)
                    material.renderQueue = _applied;
            }
        }
    }
}
