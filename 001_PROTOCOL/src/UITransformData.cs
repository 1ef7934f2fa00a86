/*
 * Holds a serialized local position and scale, filled from a prefab by Set_UITransform. On Awake
 * it applies them to its own transform and then removes itself, so it acts only once.
 */
using UnityEngine;

public class UITransformData : MonoBehaviour
{
    [SerializeField]
    private Vector3 mpos;

    [SerializeField]
    private Vector3 mscale;


    public Vector3 Position
    {
        get { return mpos; }
        set { mpos = value; }
    }

    public Vector3 Scale
    {
        get { return mscale; }
        set { mscale = value; }
    }


    void Awake()
    {
        Set_TransformData();
    }


    public void Set_UITransform(GameObject prefab)
    {
        Position = prefab.transform.localPosition;
        Scale = prefab.transform.localScale;
    }


    public void Set_TransformData()
    {
        transform.localPosition = Position;
        transform.localScale = Scale;

        // DestroyImmediate removes the component during Awake, so it never stays on the instance.
        if (transform.GetComponent("UITransformData") != null)
        {
            Object.DestroyImmediate(transform.GetComponent("UITransformData"));
        }
    }
}
