/*
 * Places and reveals the effects of a guided-attack skill: a sight effect on the attacker, target
 * and lock-on markers on the target, and a booster on the projectile. One Init overload (missile
 * or torpedo) runs the base Init and CommonInit, attaches the matching booster, hides the other
 * booster and registers SkillObjectInit as a hit callback. OnTargetObject, OnLockObject and
 * OnMissile, forwarded by the _Event component, then switch those objects on in turn. On hit,
 * SkillObjectInit moves all five effects back under this object and hides them.
 */
using UnityEngine;

public class ReplayScenePhase2SkillGuidedAttack : ReplayScenePhase2SkillInfo
{
    public GameObject   m_SkillSightObject;
    public GameObject   m_SkillTargetObject;
    public GameObject   m_SkillLockObject;

    public GameObject   m_SkillMissileBooster;
    public GameObject   m_SkillTorpedoBooster;

    private GameObject   m_BoosterObject;

    public void Init(bool isAttacker, eMissileType eMissiletype, ReplayScenePhase2Object sourceObject, ReplayScenePhase2Object targetObject, GameObject missileRotateObject, ReplayScenePhase2MissileInfo missileObject)
    {
        // The object passed to base becomes m_MissileObject, which OnMissile activates. That is
        // the rotate object when one is given, else the missile itself.
        if(missileRotateObject == null)
        {
            base.Init(isAttacker, eMissiletype, sourceObject, targetObject, missileObject.gameObject);
        }
        else
        {
            base.Init(isAttacker, eMissiletype, sourceObject, targetObject, missileRotateObject);
        }

        CommonInit(sourceObject, targetObject);

        // 미사일 부스터.
        if (m_SkillMissileBooster != null && missileObject != null)
        {
            // Parented to the missile's effect node with zero offset and unit scale so it travels
            // with the missile. It is also remembered for OnMissile.
            m_SkillMissileBooster.transform.SetParent(missileObject.m_EffectObject.transform);
            m_SkillMissileBooster.transform.localPosition = Vector3.zero;
            m_SkillMissileBooster.transform.localScale = Vector3.one;
            m_SkillMissileBooster.SetActive(true);
            m_BoosterObject = m_SkillMissileBooster;

            missileObject.AddHitCallback(SkillObjectInit);
        }

        // Only one booster stays visible; the torpedo one is hidden for a missile shot.
        if (m_SkillTorpedoBooster != null)
        {
            m_SkillTorpedoBooster.SetActive(false);
        }
    }

    public void Init(bool isAttacker, eMissileType eMissiletype, ReplayScenePhase2Object sourceObject, ReplayScenePhase2Object targetObject, ReplayScenePhase2Torpedo torpedoObject)
    {
        base.Init(isAttacker, eMissiletype, sourceObject, targetObject, torpedoObject.gameObject);

        CommonInit(sourceObject, targetObject);

        // 어뢰 부스터.
        if (m_SkillTorpedoBooster != null && torpedoObject != null)
        {
            // Torpedo counterpart: the booster is parented to the torpedo's FX transform.
            m_SkillTorpedoBooster.transform.SetParent(torpedoObject.DMFXTransform);
            m_SkillTorpedoBooster.transform.localPosition = Vector3.zero;
            m_SkillTorpedoBooster.transform.localScale = Vector3.one;
            m_SkillTorpedoBooster.SetActive(true);
            m_BoosterObject = m_SkillTorpedoBooster;

            torpedoObject.AddHitCallback(SkillObjectInit);
        }

        if (m_SkillMissileBooster != null)
        {
            m_SkillMissileBooster.SetActive(false);
        }
    }

    private void CommonInit(ReplayScenePhase2Object sourceObject, ReplayScenePhase2Object targetObject)
    {
        m_eSkillType = DEFINE.GameDefine.eSHIP_SKILL_KIND.SKILL_GUIDED_ATTACK;

        // 공격시점 이펙트.
        if (m_SkillSightObject != null && sourceObject != null)
        {
            m_SkillSightObject.transform.SetParent(sourceObject.m_FXPos);
            m_SkillSightObject.transform.localPosition = Vector3.zero;
            m_SkillSightObject.transform.localScale = Vector3.one;

            // The direction is computed once, from the source FX point to the target FX point, and
            // is not updated later.
            m_SkillSightObject.transform.forward = targetObject.m_FXPos.position - sourceObject.m_FXPos.position;

            m_SkillSightObject.SetActive(true);
        }

        // 공격목표 이펙트
        if (m_SkillTargetObject != null && targetObject != null)
        {
            // Parented but not activated; OnTargetObject shows it later.
            m_SkillTargetObject.transform.SetParent(targetObject.m_FXPos);
            m_SkillTargetObject.transform.localPosition = Vector3.zero;
            m_SkillTargetObject.transform.localScale = Vector3.one;
        }

        // 공격 lock-on Object
        if (m_SkillLockObject != null && targetObject != null)
        {
            m_SkillLockObject.transform.SetParent(targetObject.m_DMPickingPos);
            m_SkillLockObject.transform.localPosition = Vector3.zero;
            m_SkillLockObject.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// The hit parameters are ignored. Reparenting under myTransform stops the effects from
    /// following the source, target or projectile, and all five effect fields must be assigned.
    /// </summary>
    public void SkillObjectInit(bool bAttacker, DEFINE.GameDefine.eCOMBAT_HIT_TYPE eHitType)
    {
        m_SkillSightObject.transform.SetParent(myTransform);
        m_SkillSightObject.SetActive(false);

        m_SkillTargetObject.transform.SetParent(myTransform);
        m_SkillTargetObject.SetActive(false);

        m_SkillLockObject.transform.SetParent(myTransform);
        m_SkillLockObject.SetActive(false);

        m_SkillMissileBooster.transform.SetParent(myTransform);
        m_SkillMissileBooster.SetActive(false);

        m_SkillTorpedoBooster.transform.SetParent(myTransform);
        m_SkillTorpedoBooster.SetActive(false);
    }

    public void OnTargetObject()
    {
        m_SkillTargetObject.SetActive(true);
    }

    public void OnLockObject()
    {
        m_SkillLockObject.SetActive(true);
    }
    
    public void OnMissile()
    {
        // m_BoosterObject is set only when an Init's booster branch ran, so this needs a booster
        // to have been attached.
        m_MissileObject.SetActive(true);

        // 부스터 활성화.
        m_BoosterObject.SetActive(true);
    }
}
