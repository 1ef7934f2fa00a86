/*
 * Plays a salvo skill in the phase 2 replay. One Init overload registers the first missile or
 * torpedo, and AddSubMissile/AddSubTorpedo append more. Each registration takes a lock-on marker
 * and a booster effect from ReplayObjectManager and subscribes SkillObjectInit to the projectile's
 * hit callback. Enabling the object starts two parallel coroutines: markers appear one by one
 * after m_fStartLockOnTime, and projectiles with their boosters launch one by one after
 * m_fStartMissileTime. Each hit callback bumps a counter, and when it equals the number of
 * registered projectiles the radar, boosters and markers are returned under this object and
 * hidden.
 */
using DEFINE;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReplayScenePhase2SkillMultipleLaunch : ReplayScenePhase2SkillInfo
{
    /// <summary>
    /// Radar effect attached to the source ship while the skill plays; CommonInit lends it to the
    /// source and SkillObjectInit returns it under myTransform.
    /// </summary>
    public GameObject m_SkillRadarObject = null;
    /// <summary>
    /// Count of hit callbacks received since the last Init, compared against
    /// m_MissileObjectList.Count.
    /// </summary>
    private int m_iEndMissileCount = 0;

    /// <summary>
    /// Seconds measured from OnEnable. With the defaults and three projectiles, markers show at
    /// 1.0, 1.5 and 2.0 s and projectiles launch at 2.0, 2.5 and 3.0 s.
    /// </summary>
    public float m_fStartLockOnTime = 1f;
    public float m_fStartMissileTime = 2f;
    public float m_fLockOnTimeGap = 0.5f;
    public float m_fMissileTimeGap = 0.5f;

    /// <summary>
    /// Objects activated at launch, in registration order; entry i pairs with
    /// m_BoosterObjectList[i].
    /// </summary>
    public List<GameObject> m_MissileObjectList = new List<GameObject>();
    /// <summary>
    /// Holds only markers that were obtained and parented, so it can be shorter than the projectile
    /// list.
    /// </summary>
    public List<GameObject> m_LockOnObjectList = new List<GameObject>();
    /// <summary>
    /// Gets exactly one entry per projectile, null when no booster was placed, so its indices line
    /// up with m_MissileObjectList.
    /// </summary>
    public List<GameObject> m_BoosterObjectList = new List<GameObject>();

    /// <summary>
    /// 초기화
    /// 다연장로켓
    /// </summary>
    /// <param name="isAttacker"></param>
    /// <param name="eMissiletype"></param>
    /// <param name="targetObject"></param>
    /// <param name="missileObject"></param>
    public void Init(bool isAttacker, eMissileType eMissiletype, ReplayScenePhase2Object sourceObject, ReplayScenePhase2Object targetObject, GameObject missileRotateObject, ReplayScenePhase2MissileInfo missileObject)
    {
        // Clearing the lists and counter starts a fresh salvo, so AddSubMissile/AddSubTorpedo must
        // come after Init or their entries are wiped.
        m_MissileObjectList.Clear();
        m_LockOnObjectList.Clear();
        m_BoosterObjectList.Clear();

        m_iEndMissileCount = 0;

        // When a rotating parent is given, it is what the base class receives and what
        // StartMissile activates, while the booster and hit callback still attach to the missile
        // itself.
        if (missileRotateObject == null)
        {
            base.Init(isAttacker, eMissiletype, sourceObject, targetObject, missileObject.gameObject);
            m_MissileObjectList.Add(missileObject.gameObject);
        }
        else
        {
            base.Init(isAttacker, eMissiletype, sourceObject, targetObject, missileRotateObject.gameObject);
            m_MissileObjectList.Add(missileRotateObject);
        }


        CommonInit(isAttacker, sourceObject, targetObject);

        // The marker goes on the target's picking position and the booster on the missile's effect
        // transform; isMissile is true here, unlike the torpedo overload.
        AddMissile(isAttacker, true, targetObject.m_DMPickingPos, missileObject.m_EffectObject.transform);

        // One callback per registered projectile keeps the callback count able to reach the list
        // count.
        missileObject.AddHitCallback(SkillObjectInit);
    }

    /// <summary>
    /// Torpedo variant: the torpedo object itself is tracked and activated, and its booster is
    /// parented to DMFXTransform.
    /// </summary>
    public void Init(bool isAttacker, eMissileType eMissiletype, ReplayScenePhase2Object sourceObject, ReplayScenePhase2Object targetObject, ReplayScenePhase2Torpedo torpedoObject)
    {
        m_MissileObjectList.Clear();
        m_LockOnObjectList.Clear();
        m_BoosterObjectList.Clear();

        m_iEndMissileCount = 0;

        base.Init(isAttacker, eMissiletype, sourceObject, targetObject, torpedoObject.gameObject);
        m_MissileObjectList.Add(torpedoObject.gameObject);

        CommonInit(isAttacker, sourceObject, targetObject);

        AddMissile(isAttacker, false, targetObject.m_DMPickingPos, torpedoObject.DMFXTransform);

        torpedoObject.AddHitCallback(SkillObjectInit);
    }

    private void CommonInit(bool isAttacker, ReplayScenePhase2Object sourceObject, ReplayScenePhase2Object targetObject)
    {
        m_eSkillType = GameDefine.eSHIP_SKILL_KIND.SKILL_SALVO;

        //  특수공격 - 레이더 표시
        if (m_SkillRadarObject != null && sourceObject != null)
        {
            m_SkillRadarObject.transform.SetParent(sourceObject.m_FXPos);
            m_SkillRadarObject.transform.localPosition = Vector3.zero;
            m_SkillRadarObject.transform.localScale = Vector3.one;
            // The radar faces along source-to-target; for example, a source at (0,0,0) and a
            // target at (10,0,0) give forward +X.
            m_SkillRadarObject.transform.forward = targetObject.m_FXPos.position - sourceObject.m_FXPos.position;
            m_SkillRadarObject.SetActive(true);
        }
    }


    /// <summary>
    /// 미사일 추가
    /// </summary>
    private void AddMissile(bool isAttacker, bool isMissile, Transform lockOnParent, Transform boosterParent)
    {
        //  타게팅
        GameObject goLockOn = ReplayObjectManager.Instance.GetPhase2SkillLock(isAttacker);
        // A marker is kept only when both the pooled object and a parent exist; otherwise nothing
        // is added.
        if (goLockOn != null && lockOnParent != null)
        {
            goLockOn.transform.SetParent(lockOnParent);
            goLockOn.transform.localPosition = Vector3.zero;
            goLockOn.transform.localScale = Vector3.one;
            m_LockOnObjectList.Add(goLockOn);
        }

        //  로켓불
        GameObject goBooster = ReplayObjectManager.Instance.GetPhase2SkillBooster(isMissile, isAttacker);
        if (goBooster != null && boosterParent != null)
        {
            goBooster.transform.SetParent(boosterParent);
            goBooster.transform.localPosition = Vector3.zero;
            goBooster.transform.localScale = Vector3.one;
            m_BoosterObjectList.Add(goBooster);
        }
        else
        {
            // The null placeholder keeps booster indices aligned with projectile indices for
            // StartMissile.
            m_BoosterObjectList.Add(null);
        }
    }

    /// <summary>
    /// 대포 초기화
    /// </summary>
    /// <param name="eHitType"></param>
    public void SkillObjectInit(bool bAttacker, GameDefine.eCOMBAT_HIT_TYPE eHitType)
    {
        // Runs from each projectile's hit callback; its parameters are not read here.
        m_iEndMissileCount = m_iEndMissileCount + 1;

        // Cleanup runs only on the call that makes the count equal. With three projectiles the
        // third callback triggers it, and a fourth finds 4 != 3 and does nothing.
        if (m_iEndMissileCount == m_MissileObjectList.Count)
        {
            //  부모 원래대로
            m_SkillRadarObject.transform.SetParent(myTransform);

            //  레이더 끄기
            m_SkillRadarObject.SetActive(false);

            //  부스터 끄기
            for (int i = 0; i < m_BoosterObjectList.Count; i++)
            {
                // Skips placeholders added when no booster was available.
                if (m_BoosterObjectList[i] == null)
                    continue;
                m_BoosterObjectList[i].transform.SetParent(myTransform);
                m_BoosterObjectList[i].SetActive(false);
            }

            //  타격 타겟 끄기
            for (int i = 0; i < m_LockOnObjectList.Count; i++)
            {
                // Entries here are never null, because AddMissile only adds markers it obtained.
                m_LockOnObjectList[i].transform.SetParent(myTransform);
                m_LockOnObjectList[i].SetActive(false);
            }
        }
    }



    /// <summary>
    /// Appends one more missile to the salvo that Init started. The rotating data's GameObject,
    /// when given, is the object launched.
    /// </summary>
    public void AddSubMissile(bool isAttacker, ReplayScenePhase2Object targetObject, ReplayScenePhase2MissileRotateData missileRotateObject, ReplayScenePhase2MissileInfo missileObject)
    {
        if (missileRotateObject == null)
        {
            m_MissileObjectList.Add(missileObject.gameObject);
        }
        else
        {
            m_MissileObjectList.Add(missileRotateObject.gameObject);
        }

        AddMissile(isAttacker, true, targetObject.m_DMPickingPos, missileObject.m_EffectObject.transform);
        missileObject.AddHitCallback(SkillObjectInit);
    }

    public void AddSubTorpedo(bool isAttacker, ReplayScenePhase2Object targetObject, ReplayScenePhase2Torpedo torpedoObject)
    {
        m_MissileObjectList.Add(torpedoObject.gameObject);

        AddMissile(isAttacker, false, targetObject.m_DMPickingPos, torpedoObject.DMFXTransform);
        torpedoObject.AddHitCallback(SkillObjectInit);
    }

    /// <summary>
    /// Every activation restarts the timing coroutines over whatever the lists hold.
    /// </summary>
    public void OnEnable()
    {
        StartCoroutine(StartSkill());
    }

    /// <summary>
    /// 스킬 시작
    /// </summary>
    /// <returns></returns>
    public IEnumerator StartSkill()
    {
        // Both coroutines run independently on this MonoBehaviour; StartSkill itself ends after
        // one frame.
        StartCoroutine(StartLockOn());
        StartCoroutine(StartMissile());
        yield return null;
    }

    public IEnumerator StartLockOn()
    {
        yield return YieldInstructionCache.WaitForSeconds(m_fStartLockOnTime);

        // Each marker is shown, then the loop waits m_fLockOnTimeGap before the next one.
        for (int i = 0; i < m_LockOnObjectList.Count; i++)
        {
            m_LockOnObjectList[i].SetActive(true);

            yield return YieldInstructionCache.WaitForSeconds(m_fLockOnTimeGap);
        }
    }

    public IEnumerator StartMissile()
    {
        yield return YieldInstructionCache.WaitForSeconds(m_fStartMissileTime);


        // Count is re-read on every pass, so projectiles appended while this loop is waiting are
        // launched as well.
        for (int i = 0; i < m_MissileObjectList.Count; i++)
        {
            m_MissileObjectList[i].SetActive(true);
            // Index i is valid because AddMissile adds exactly one booster entry per projectile.
            if (m_BoosterObjectList[i] != null)
                m_BoosterObjectList[i].SetActive(true);

            yield return YieldInstructionCache.WaitForSeconds(m_fMissileTimeGap);
        }
    }
}
