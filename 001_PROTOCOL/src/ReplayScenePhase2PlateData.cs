/*
 * Exposes a scene's plate and camera anchor transforms through an interface, and can fill or clear
 * the plates with copies of a unit object. An unassigned array gives length 0 and null lookups,
 * but an index out of range still throws.
 */
using UnityEngine;

public interface IReplayScenePhase2PlateData
{
   Transform Root { get; }
   int CameraTransformLength { get; }
   Transform CameraTransform(int index);
   Transform PlateTransform(int index);
}

public class ReplayScenePhase2PlateData : MonoBehaviour, IReplayScenePhase2PlateData
{
    public GameObject Unit_Object;
    public Transform[] m_PlateTransform;
    public Transform[] m_CameraTransformValue;

    public int PlateTransformLength
    {
        get { return m_PlateTransform == null ? 0 : m_PlateTransform.Length; }
    }

    public int CameraTransformLength
    {
        get { return m_CameraTransformValue == null ? 0 : m_CameraTransformValue.Length; }
    }

    public Transform Root
    {
        get { return transform; }
    }

    public Transform CameraTransform(int index)
    {
        if (m_CameraTransformValue == null)
        {
            return null;
        }
        return m_CameraTransformValue[index];
    }

    public Transform PlateTransform(int index)
    {
        if (m_PlateTransform == null)
        {
            return null;
        }
       return m_PlateTransform[index];
    }

    /// <summary>
    /// Needs m_PlateTransform to be assigned. Each copy is created at the plate's pose, made its
    /// child, then snapped to local position zero and scale one, and activated.
    /// </summary>
    public void CopySet_UnitObject()
    {
        if (Unit_Object != null)
        {
            for (int i = 0; i < m_PlateTransform.Length; i++)
            {
                GameObject instantiateObject = GameObject.Instantiate(Unit_Object, m_PlateTransform[i].position, m_PlateTransform[i].rotation);
                instantiateObject.transform.SetParent(m_PlateTransform[i]);
                instantiateObject.transform.localPosition = new Vector3(0, 0, 0);
                instantiateObject.transform.localScale = new Vector3(1, 1, 1);
                instantiateObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Runs only while Unit_Object is assigned, and removes every child of each plate, not only the
    /// copies made by CopySet_UnitObject.
    /// </summary>
    public void DeleteAllDummyShip()
    {
        if (Unit_Object != null)
        {
            for (int i = 0; i < m_PlateTransform.Length; i++)
            {
                int childCount = m_PlateTransform[i].childCount;
                if (childCount > 0)
                {
                    NGUITools.DestroyChildren(m_PlateTransform[i]);
                }
            }
        }
    }
}
