/*
 * Holds the shared state of a replay skill effect: the attacking side, the projectile type, the
 * source and target objects, and the projectile object. Init records these and moves this object
 * to its parent's origin with no rotation.
 */
using UnityEngine;

public class ReplayScenePhase2SkillInfo : MonoBehaviour
{
    public enum eMissileType
    {
        eTypeMissile = 0,
        eTypeTorpedo,
        /// <summary>
        /// Marks the end of the list rather than a usable projectile type.
        /// </summary>
        eTypeMax,
    }

    public bool                             m_isAttacker;
    public eMissileType                     m_eSkillMissileType;
    public DEFINE.GameDefine.eSHIP_SKILL_KIND     m_eSkillType;

    public Transform                        myTransform;
    public ReplayScenePhase2Object          m_SourceObject;
    public ReplayScenePhase2Object          m_TargetObject;

    public GameObject                       m_MissileObject;

    /// <summary>
    /// myTransform is filled only here, so Init and subclasses that reparent under it need Awake to
    /// have run first.
    /// </summary>
    protected void Awake()
    {
        myTransform = gameObject.transform;
    }

    public virtual void Init(bool isAttacker, eMissileType eMissiletype, ReplayScenePhase2Object sourceObject, ReplayScenePhase2Object targetObject, GameObject missileObject)
    {
        m_isAttacker            = isAttacker;

        m_eSkillMissileType     = eMissiletype;
        m_SourceObject          = sourceObject;
        m_TargetObject          = targetObject;

        // missileObject must be non-null; .gameObject on a GameObject returns the same object.
        m_MissileObject         = missileObject.gameObject;

        myTransform.localPosition   = Vector3.zero;
        myTransform.localRotation   = Quaternion.identity;
    }
}
