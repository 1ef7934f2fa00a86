/*
 * Holds two small types. CarrierDeploymentCloud switches off every cloud object in its list or
 * restarts a named Animator state. CarrierDyeData stores a type, pattern index and mask index that
 * SetData can overwrite for reuse.
 */
using DG.Tweening;
using UnityEngine;

using System.Collections.Generic;

public class CarrierDeploymentCloud : MonoBehaviour
{
    public Animator m_CloudAnimator;
    public List<GameObject> m_CloudeObjects = new List<GameObject>();

    public void SetDisable()
    {
        for (int i = 0; i < m_CloudeObjects.Count; ++i)
        {
            m_CloudeObjects[i].SetActive(false);
        }
    }

    public void Play(string aniName)
    {
        // Normalized time 0 restarts the state from its beginning even when it is already playing.
        m_CloudAnimator.Play(aniName, -1, 0.0f);
    }
}
public class CarrierDyeData
{
    private uint mType;
    private uint mPattern;
    private ushort mMask;

    public CarrierDyeData(uint type, uint pattern, ushort mask)
    {
        SetData(type, pattern, mask);
    }

    public uint Type { get { return mType; } }
    public uint PatternIndex { get { return mPattern; } }
    public ushort MaskIndex { get { return mMask; } }

    public void SetData(uint type, uint pattern, ushort mask)
    {
        mType = type;
        mPattern = pattern;
        mMask = mask;
    }
}
