/*
 * Plays the wired torpedo skill in the phase 2 replay. It follows the same registration,
 * hit-counting and cleanup flow as the salvo skill, but uses a sonar effect at the source and one
 * shared detection marker in place of per-projectile lock-on markers. The Init overloads reset the
 * state and register the first missile or torpedo, and AddSubMissile/AddSubTorpedo append more.
 * Each registration adds a booster entry and subscribes SkillObjectInit. On enable, the marker
 * appears once after m_fStartDetectTime and projectiles launch one by one after
 * m_fStartMissileTime. When every registered projectile has reported, the sonar, marker and
 * boosters are returned under this object and hidden.
 */
using DEFINE;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReplayScenePhase2SkillWiredTorpedo : ReplayScenePhase2SkillInfo
{
    /// <summary>
    /// Sonar effect attached to the source's FX position during the skill and returned under
    /// myTransform at the end.
    /// </summary>
    public GameObject m_SonarObject = null;
    /// <summary>
    /// One marker shared by all projectiles; each AddMissile call moves it, so it ends at the last
    /// registered target's picking position.
    /// </summary>
    public GameObject m_DetectObject = null;
    /// <summary>
    /// Count of hit callbacks received since the last Init.
    /// </summary>
    private int m_iEndMissileCount = 0;

    /// <summary>
    /// Seconds measured from OnEnable. With the defaults the marker appears at 1 s and three
    /// projectiles launch at 2.0, 2.5 and 3.0 s.
    /// </summary>
    public float m_fStartDetectTime = 1f;
    public float m_fStartMissileTime = 2f;
    public float m_fMissileTimeGap = 0.5f;

    public List<GameObject> m_MissileObjectList = new List<GameObject>();
    /// <summary>
    /// One entry per projectile, null when no booster was placed, so indices match
    /// m_MissileObjectList.
    /// </summary>
    public List<GameObject> m_BoosterObjectList = new List<GameObject>();

    /// <summary>
    /// 초기화
    /// </summary>
    public void Init(bool isAttacker, eMissileType eMissiletype, ReplayScenePhase2Object sourceObject, ReplayScenePhase2Object targetObject, GameObject missileRotateObject, ReplayScenePhase2MissileInfo missileObject)
    {
        // Resets the projectile state for a new skill; any sub-projectiles must be added after
        // this.
        m_MissileObjectList.Clear();
        m_BoosterObjectList.Clear();

        m_iEndMissileCount = 0;

        if (missileRotateObject == null)
        {
            base.Init(isAttacker, eMissiletype, sourceObject, targetObject, missileObject.gameObject);
            m_MissileObjectList.Add(missileObject.gameObject);
        }
        else
        {
            // Here the rotating object is a GameObject, passed to the base class and launched in
            // place of the missile.
            base.Init(isAttacker, eMissiletype, sourceObject, targetObject, missileRotateObject);
            m_MissileObjectList.Add(missileRotateObject);
        }

        CommonInit(isAttacker, sourceObject, targetObject);

        // The booster and hit callback still attach to the missile, even when a rotating parent is
        // launched.
        AddMissile(isAttacker, true, targetObject.m_DMPickingPos, missileObject.m_EffectObject.transform);


        missileObject.AddHitCallback(SkillObjectInit);
    }

    public void Init(bool isAttacker, eMissileType eMissiletype, ReplayScenePhase2Object sourceObject, ReplayScenePhase2Object targetObject, ReplayScenePhase2Torpedo torpedoObject)
    {
        m_MissileObjectList.Clear();
        m_BoosterObjectList.Clear();

        m_iEndMissileCount = 0;

        base.Init(isAttacker, eMissiletype, sourceObject, targetObject, torpedoObject.gameObject);
        m_MissileObjectList.Add(torpedoObject.gameObject);

        CommonInit(isAttacker, sourceObject, targetObject);

        // isMissile is false for torpedoes, so the booster request differs from the missile
        // overload.
        AddMissile(isAttacker, false, targetObject.m_DMPickingPos, torpedoObject.DMFXTransform);

        torpedoObject.AddHitCallback(SkillObjectInit);
    }

    private void CommonInit(bool isAttacker, ReplayScenePhase2Object sourceObject, ReplayScenePhase2Object targetObject)
    {
        // Marks the skill as the wired kind before the sonar is placed.
        m_eSkillType = GameDefine.eSHIP_SKILL_KIND.SKILL_WIRED;

        //  특수공격 - 레이더 표시
        if (m_SonarObject != null && sourceObject != null)
        {
            m_SonarObject.transform.SetParent(sourceObject.m_FXPos);
            m_SonarObject.transform.localPosition = Vector3.zero;
            m_SonarObject.transform.localScale = Vector3.one;
            // Points the sonar from the source FX position toward the target FX position.
            m_SonarObject.transform.forward = targetObject.m_FXPos.position - sourceObject.m_FXPos.position;
            m_SonarObject.SetActive(true);

            // If this object is inactive in the hierarchy it is switched on, which (with active
            // parents) runs OnEnable at once. The coroutines wait their start delays first, so
            // AddMissile below still fills the booster list before it is read.
            if (!gameObject.activeInHierarchy)
            {
                gameObject.SetActive(true);
            }
        }
    }


    /// <summary>
    /// 미사일 추가
    /// </summary>
    private void AddMissile(bool isAttacker, bool isMissile, Transform lockOnParent, Transform boosterParent)
    {
        //  타게팅
        if (m_DetectObject != null && lockOnParent != null)
        {
            // Moves the shared marker rather than adding a new one, so repeated calls only
            // reposition it.
            m_DetectObject.transform.SetParent(lockOnParent);
            m_DetectObject.transform.localPosition = Vector3.zero;
            m_DetectObject.transform.localScale = Vector3.one;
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
            m_BoosterObjectList.Add(null);
        }
    }

    /// <summary>
    /// 대포 초기화
    /// </summary>
    /// <param name="eHitType"></param>
    public void SkillObjectInit(bool bAttacker, GameDefine.eCOMBAT_HIT_TYPE eHitType)
    {
        // Runs once per projectile hit callback; its parameters are not read here.
        m_iEndMissileCount = m_iEndMissileCount + 1;

        // Cleanup fires only on the call that makes the count equal the projectile count.
        if (m_iEndMissileCount == m_MissileObjectList.Count)
        {
            //  부모 원래대로
            m_SonarObject.transform.SetParent(myTransform);

            //  레이더 끄기
            m_SonarObject.SetActive(false);

            // The shared marker is returned and hidden together with the sonar.
            m_DetectObject.transform.SetParent(myTransform);

            m_DetectObject.SetActive(false);

            //  부스터 끄기
            for (int i = 0; i < m_BoosterObjectList.Count; i++)
            {
                if (m_BoosterObjectList[i] == null)
                    continue;
                m_BoosterObjectList[i].transform.SetParent(myTransform);
                m_BoosterObjectList[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// 다연장로켓 미사일 추가
    /// </summary>
    /// <param name="targetObject"></param>
    /// <param name="missileObject"></param>
    public void AddSubMissile(bool isAttacker, ReplayScenePhase2Object targetObject, ReplayScenePhase2MissileRotateData missileRotateObject, ReplayScenePhase2MissileInfo missileObject)
    {
        // Appends a further missile after Init; when rotating data is given, its GameObject is the
        // one activated at launch.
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

    /// <summary>
    /// 연장어뢰 추가
    /// </summary>
    /// <param name="targetObject"></param>
    /// <param name="torpedoObject"></param>
    public void AddSubTorpedo(bool isAttacker, ReplayScenePhase2Object targetObject, ReplayScenePhase2Torpedo torpedoObject)
    {
        // Appends a further torpedo, which is both the launched object and the booster host via
        // DMFXTransform.
        m_MissileObjectList.Add(torpedoObject.gameObject);

        AddMissile(isAttacker, false, targetObject.m_DMPickingPos, torpedoObject.DMFXTransform);
        torpedoObject.AddHitCallback(SkillObjectInit);
    }

    /// <summary>
    /// Each activation restarts the detection and launch timing.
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
        StartCoroutine(StartLockOn());
        StartCoroutine(StartMissile());
        yield return null;
    }

    public IEnumerator StartLockOn()
    {
        yield return YieldInstructionCache.WaitForSeconds(m_fStartDetectTime);

        // The marker is shown once, with no per-projectile gap.
        if (m_DetectObject != null)
        {
            m_DetectObject.SetActive(true);
        }
    }

    public IEnumerator StartMissile()
    {
        yield return YieldInstructionCache.WaitForSeconds(m_fStartMissileTime);

        // Count is read on each pass, and booster index i matches projectile i because AddMissile
        // adds exactly one entry per call.
        for (int i = 0; i < m_MissileObjectList.Count; i++)
        {
            m_MissileObjectList[i].SetActive(true);
            if (m_BoosterObjectList[i] != null)
                m_BoosterObjectList[i].SetActive(true);

            yield return YieldInstructionCache.WaitForSeconds(m_fMissileTimeGap);
        }
    }
}
