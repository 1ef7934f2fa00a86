/*
 * Component that caches its transform in Awake, so SetParent and GetTransform should be used only
 * after Awake; it also exposes activation and an IntroObjectAni reference.
 */
using UnityEngine;



public class IntroObject : MonoBehaviour
{
    public IntroObjectAni m_AniInfo;

    private Transform m_myTransform;
    private Camera m_CurCamera;

    public void Awake()
    {
        m_myTransform = transform;
    }

    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    public void SetParent(Transform parent, bool worldPositionStay)
    {
        m_myTransform.SetParent(parent, worldPositionStay);
    }

    public Transform GetTransform()
    {
        return m_myTransform;
    }
}
