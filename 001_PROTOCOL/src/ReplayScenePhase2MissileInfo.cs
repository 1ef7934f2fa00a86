/*
 * Drives one replay projectile (a plain missile, a skill missile or a cannon shell) from launch to
 * impact. A Set…Data call activates and parents the object and runs InitInfo. InitInfo reads the
 * shot's attack record, picks the explosion, and for non-normal hits chooses an offset aim point
 * and a shorter flight time. Flight begins when MissileMoveStart sets the free-move flag; plain
 * missiles get there through the rig's rotate animation. From then on Update moves the object
 * along an animation curve toward the target. MissileArrive applies the outcome, plays effects,
 * runs the hit callbacks and starts a 1.5 second timer that hides the projectile and its parent
 * rig.
 */
using DEFINE;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class ReplayScenePhase2MissileInfo : MonoBehaviour
{
    /// <summary>
    /// Index into m_SourceDamage.m_AttackData of the record this projectile plays; the flight,
    /// arrival and outcome checks all read that record.
    /// </summary>
    public int m_iAttackDataIndex;

    /// <summary>
    /// Holds a default Damage until InitInfo assigns the caller's. Update skips frames until it has
    /// a record at m_iAttackDataIndex.
    /// </summary>
    private Damage m_SourceDamage = new Damage();
    private CEachCombatObject.eCOMBAT_OBJECT_TYPE m_eSourceType;
    private Vector3 m_StartPos = Vector3.zero;
    /// <summary>
    /// Aim point for non-normal hits: 11 units short of the target along the launch line, jittered
    /// by up to 1 unit per axis. Only the facing uses it, since movement always closes on
    /// m_EndTransform.
    /// </summary>
    private Vector3 m_EndPos = Vector3.zero;
    private Transform m_EndTransform;
    private Transform m_ExplosionEffectParent;
    private float m_fMoveTime;
    private GameObject m_ExplosionObject;
    public ParticleSystem booster;
    private Transform myTransform;
    private Tween m_TweenData;
    public GameObject m_MissileObject;
    public GameObject m_EffectObject;
    private ReplayScenePhase2Object m_TargetObject;
    private ReplayScenePhase2Ship m_SourceShip;
    /// <summary>
    /// Rig that CheckLifeTime hides along with this object; null for skill missiles.
    /// </summary>
    private GameObject m_ParentObject;

    /// <summary>
    /// Set by MissileMoveStart; until then Update only turns the model to face its aim point.
    /// </summary>
    public bool m_bStartFreeMove = false;
    /// <summary>
    /// Stops the proximity block from firing more than once per flight; InitInfo clears it.
    /// </summary>
    public bool m_bBlockPlayed = false;
    /// <summary>
    /// Once set, Update pins the object to m_ArrivePos every frame. This holds its world position
    /// while its parent moves, until CheckLifeTime hides it.
    /// </summary>
    public bool m_bArrive = false;

    /// <summary>
    /// Run by MissileArrive with the source ship's attacker flag and the record's hit type.
    /// InitInfo resets the list to the one callback it is given; AddHitCallback appends more.
    /// </summary>
    public List<Action<bool, GameDefine.eCOMBAT_HIT_TYPE>> m_HitCallback = new List<Action<bool, GameDefine.eCOMBAT_HIT_TYPE>>();
    private Vector3 m_ArrivePos = Vector3.zero;

    private AudioSource audioSource;
    private AudioSource explosionAudioSource;

    public ReplayScenePhase2Object Target { get { return m_TargetObject; } }

    /// <summary>
    /// Maps elapsed flight time to the fraction of the path covered, from 0 at launch to 1 at the
    /// flight time; InitMissileCurve builds it.
    /// </summary>
    public AnimationCurve curve;
    private GameDefine.eCOMBAT_HIT_TYPE m_eHitType;

    /// <summary>
    /// Elapsed flight time, plus the curve values for this frame and the previous one;
    /// MissileMoveStart zeroes all three.
    /// </summary>
    public float m_fMovingTime;
    public float m_fCurVelocity;
    public float m_fBeforeVelocity;

    private Coroutine m_LifeTimeCoroutine;

    /// <summary>
    /// Passed to EvadeMissile for skill shots in place of the missile model.
    /// </summary>
    private Transform m_SkillMissileTransform;

    private void Awake()
    {
        myTransform = gameObject.transform;
        audioSource = GetComponent<AudioSource>();

        // Builds a default curve, so the projectile has one before InitInfo chooses a flight time.
        InitMissileCurve(ReplayManager_2Phase.m_fGapTimeShipMissile);
    }

    private void OnEnable()
    {
        // Shows the model again, since MissileArrive hides it when the projectile lands.
        m_MissileObject.SetActive(true);
    }

    private void OnDisable()
    {
        // Clears the tween and any pending lifetime timer, so a stale coroutine cannot hide the
        // object after it is reused.
        if (m_TweenData != null)
        {
            m_TweenData.Kill();
            m_TweenData = null;
        }

        if (m_LifeTimeCoroutine != null)
            StopCoroutine(m_LifeTimeCoroutine);

        m_LifeTimeCoroutine = null;

        gameObject.SetActive(false);
    }

    private void Update()
    {
        // Skips frames until the damage data holds a record at m_iAttackDataIndex, which every
        // later step indexes.
        if (m_SourceDamage.m_AttackData.Count <= m_iAttackDataIndex)
            return;

        if (m_bArrive)
        {
            myTransform.position = m_ArrivePos;
            return;
        }

        if (m_MissileObject.gameObject.activeInHierarchy)
        {
            // Facing depends on the hit type: normal hits look at the live target transform, other
            // hits face m_EndPos.
            if (m_eHitType == GameDefine.eCOMBAT_HIT_TYPE.eHIT_NORMAL)
            {
                myTransform.LookAt(m_EndTransform);
            }
            else
            {
                myTransform.forward = m_EndPos - myTransform.position;
            }
        }

        if (m_bStartFreeMove == false)
            return;

        if (m_bArrive == false)
        {
            float addTime = Time.deltaTime;

            if (m_eHitType == GameDefine.eCOMBAT_HIT_TYPE.eHIT_NORMAL)
            {
                myTransform.forward = m_EndTransform.position - myTransform.position;
            }
            else
            {
                myTransform.forward = m_EndPos - myTransform.position;
            }

            float ease = m_fMovingTime / m_fMoveTime;

            // Sampled before the elapsed time advances, so the first frame reads curve(0) = 0 and
            // does not move.
            m_fCurVelocity = curve.Evaluate(m_fMovingTime);
            // The curve gives total progress. Dividing the new gain by what was still left turns
            // it into a fraction of the remaining distance, so the path keeps to the curve while
            // the target moves. Example: 0.2 last frame and 0.6 now gives (0.6 - 0.2) / (1 - 0.2)
            // = 0.5, half of what is left. For a still target that lands at 0.6 of the original
            // distance.
            float moveratio = (m_fCurVelocity - m_fBeforeVelocity) / (1 - m_fBeforeVelocity);

            // Movement closes on the target transform for every hit type.
            Vector3 dist = m_EndTransform.position - myTransform.position;
            Vector3 dist2 = dist * moveratio;

            myTransform.position += dist2;

            m_fMovingTime += addTime;

            m_fBeforeVelocity = m_fCurVelocity;
        }

        // Normal hits, and any shot not aimed at a ship object, arrive when the flight time runs
        // out. Other hit types on a ship arrive through the proximity check below.
        if (m_fMovingTime >= m_fMoveTime)
        {
            if (m_eHitType == GameDefine.eCOMBAT_HIT_TYPE.eHIT_NORMAL ||
                m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_eTargetType != CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP ||
                m_TargetObject == null)
            {
                MissileArrive();
            }
        }

        // This branch and the time-out branch above exclude each other, so one frame calls
        // MissileArrive at most once. After that, m_bArrive makes later frames return early.
        if (m_eHitType != GameDefine.eCOMBAT_HIT_TYPE.eHIT_NORMAL && !m_bBlockPlayed)
        {
            if (m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_eTargetType == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP &&
            m_TargetObject != null)
            {
                // Within 20 units of the target (400 is 20 squared), a non-normal shot on a ship
                // stops: the target plays its block at the missile's position and the missile
                // arrives there.
                if ((myTransform.position - m_EndTransform.position).sqrMagnitude < 400f)
                {
                    m_bBlockPlayed = true;
                    m_TargetObject.BlockMissile(myTransform.position);
                    MissileArrive();
                }
            }
        }
    }

    /// <summary>
    /// Resets the per-flight state. The record at iAttackDataIndex must exist. startPos only
    /// supplies a position; endPos becomes both the target and the explosion parent.
    /// </summary>
    public void InitInfo(
        ReplayScenePhase2Ship ship,
        int iAttackDataIndex,
        CEachCombatObject.eCOMBAT_OBJECT_TYPE eSourceType,        
        Damage sourceDamageInfo,
        Transform startPos,
        Transform endPos,
        float fMoveTime,
        GameObject explosionObject,
        ReplayScenePhase2Object targetObject,
        GameObject parentObject,
        Action<bool, GameDefine.eCOMBAT_HIT_TYPE> hitCallback
        )
    {
        m_iAttackDataIndex = iAttackDataIndex;
        m_SourceShip = ship;
        m_bBlockPlayed = false;
        m_bStartFreeMove = false;
        m_eSourceType = eSourceType;

        m_SourceDamage = sourceDamageInfo;

        m_StartPos = startPos.position;
        m_EndTransform = endPos;
        m_ExplosionEffectParent = endPos;
        m_bArrive = false;
        m_ArrivePos = Vector3.zero;

        // Rally replays fly in half the given time.
        if (ReplayBattle.isRallyReplay)
        {
            InitMissileCurve(fMoveTime * 0.5f);
        }
        else
        {
            InitMissileCurve(fMoveTime);
        }

        // Indexed before the null check, so the record may be null but the index must be valid.
        Damage.AttackData attackData = m_SourceDamage.m_AttackData[iAttackDataIndex];


        // Skill shots other than the alpha kind take a skill explosion from ReplayObjectManager on
        // a normal hit; on other hits they leave the field as it was. Plain and alpha shots use
        // the explosion passed in.
        if (attackData != null && attackData.m_eSkillKind != GameDefine.eSHIP_SKILL_KIND.eSHIP_SKILL_KIND_NONE && attackData.m_eSkillKind != GameDefine.eSHIP_SKILL_KIND.eSHIP_SKILL_KIND_ALPHA)
        {
            if (attackData.m_eTargetHitType == GameDefine.eCOMBAT_HIT_TYPE.eHIT_NORMAL)
            {
                m_ExplosionObject = ReplayObjectManager.Instance.GetPhase2ShipExplosionSkill();

            }

        }
        else
        {
            m_ExplosionObject = explosionObject;
        }

        m_eHitType = GameDefine.eCOMBAT_HIT_TYPE.eHIT_DODGE;

        if (attackData != null)
        {
            m_eHitType = attackData.m_eTargetHitType;
        }

        m_TargetObject = targetObject;
        m_ParentObject = parentObject;



        // The explosion stays hidden until MissileArrive shows it; its audio source is cached for
        // the mixer routing there.
        if (m_ExplosionObject != null)
        {
            m_ExplosionObject.SetActive(false);
            explosionAudioSource = m_ExplosionObject.GetComponent<AudioSource>();
        }

        // Non-normal hits aim short of the target and shorten the flight by 400 over the squared
        // launch distance. Example: a target 100 units away gives 400 / 10000 = 0.04, so a 1
        // second flight becomes 0.96 seconds.
        if (m_eHitType != GameDefine.eCOMBAT_HIT_TYPE.eHIT_NORMAL)
        {
            Vector3 vDir = m_EndTransform.position - m_StartPos;
            Vector3 vTemp = vDir;
            vDir.Normalize();

            m_EndPos = m_EndTransform.position - vDir * 11f;

            float distanceRatio = 400f / vTemp.sqrMagnitude;

            float randomX = UnityEngine.Random.Range(m_EndPos.x - 1 , m_EndPos.x + 1);
            float randomY = UnityEngine.Random.Range(m_EndPos.y - 1 , m_EndPos.y + 1);
            float randomZ = UnityEngine.Random.Range(m_EndPos.z - 1 , m_EndPos.z + 1);

            Vector3 vvTemp = new Vector3(randomX, randomY, randomZ);

            m_EndPos = vvTemp;

            // The curve keeps its keys for the unshortened time, so at the new end time it reads
            // below 1. The next InitMissileCurve call sees a different time and rebuilds the
            // curve.
            m_fMoveTime = m_fMoveTime * (1f - distanceRatio);
        }

        m_HitCallback.Clear();

        if (hitCallback != null)
            m_HitCallback.Add(hitCallback);
    }


    /// <summary>
    /// Passes for aircraft sources and for any source whose record names a target with UID above
    /// zero. MissileArrive applies a similar test, but there a positive UID counts only for ship
    /// sources.
    /// </summary>
    public bool IsAttackAble()
    {
        if (m_SourceDamage == null)
            return false;

        if (m_eSourceType == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_AIRCRAFT ||
            m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_TargetUID > 0)
        {
            return true;
        }

        return false;
    }

    public void MissileMoveStart(bool isAttacked)
    {

        // The flag is set even without a target transform, in which case the resets below are
        // skipped.
        m_bStartFreeMove = true;

        if (m_EndTransform == null)
            return;

        Ease easeType = Ease.InSine;
        if (isAttacked == true)
            easeType = Ease.Linear;

        m_StartPos = myTransform.position;

        // Progress restarts from zero, so the curve plays from its start.
        m_fMovingTime = 0f;
        m_fCurVelocity = 0f;
        m_fBeforeVelocity = 0f;
    }

    /// <summary>
    /// Waits 1.5 seconds after arrival, then hides this object and the rig it belongs to.
    /// </summary>
    IEnumerator CheckLifeTime()
    {
        yield return YieldInstructionCache.WaitForSeconds(1.5f);
        gameObject.SetActive(false);

        if (m_ParentObject != null)
        {
            m_ParentObject.SetActive(false);
            Debug.LogWarningFormat("CheckLifeTime m_ParentObject : {0}", m_iAttackDataIndex);
        }
    }

    /// <summary>
    /// Linear progress with the parameter list of a DOTween custom ease function; the last two
    /// parameters are ignored. Example: time 0.3 of duration 1.2 gives 0.25.
    /// </summary>
    public float MyLinearEase(float time, float duration, float overshootOrAmplitude, float period)
    {
        return time / duration;
    }
    /// <summary>
    /// Plain missile launch. It parents the projectile at the rig's scale transform and points the
    /// rig at the target. It also rebinds the rig's animator so the launch animation restarts, and
    /// registers this missile so the animation's end calls MissileMoveStart.
    /// </summary>
    public void SetMissileData(ReplayScenePhase2Ship ship, int iAttackDataIndex, ReplayScenePhase2MissileRotateData missileRotateData, Damage damage, ReplayScenePhase2Object targetObject, Transform missileTarget, GameObject explosionEffect, Action<bool, GameDefine.eCOMBAT_HIT_TYPE> hitCallback)
    {
        gameObject.SetActive(true);

        transform.SetParent(missileRotateData.m_MissileScaleTransform, false);
        transform.localPosition = Vector3.zero;

        InitInfo(ship, iAttackDataIndex,
                    CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP,
                    damage,
                    missileRotateData.m_MissileScaleTransform,
                    missileTarget,
                    ReplayManager_2Phase.m_fGapTimeShipMissile,
                    explosionEffect,
                    targetObject,
                    missileRotateData.gameObject,
                    hitCallback);

        missileRotateData.m_MissileTarget = missileTarget;
        missileRotateData.m_MissileAnimator.Rebind();
        
        missileRotateData.m_MissileRotateAni.SetMissileMoveInfo(this);

        if (m_LifeTimeCoroutine != null)
            StopCoroutine(m_LifeTimeCoroutine);

        m_LifeTimeCoroutine = null;


        // Non-skill shots are tagged as missiles in the record; MissileArrive reads the tag to
        // pick the impact sound and the evade or hit reaction.
        if (damage.m_AttackData[iAttackDataIndex].m_eSkillKind == GameDefine.eSHIP_SKILL_KIND.eSHIP_SKILL_KIND_NONE)
        {
            damage.m_AttackData[iAttackDataIndex].m_eBulletType = GameDefine.eREPLAY_SHIP_BULLET_TYPE.eMISSILE;
        }
    }

    /// <summary>
    /// Keeps the current parent and launches from its own position. With no rig, CheckLifeTime
    /// hides only this object. The flight begins only when MissileMoveStart is called, and the
    /// bullet type in the record is left as it is.
    /// </summary>
    public void SetSkillMissileData(ReplayScenePhase2Ship ship, int iAttackDataIndex, Damage damage, ReplayScenePhase2Object targetObject, Transform missileTarget, GameObject explosionEffect, Action<bool, GameDefine.eCOMBAT_HIT_TYPE> hitCallback)
    {
        gameObject.SetActive(true);

        InitInfo(ship, iAttackDataIndex,
                    CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP,
                    damage,
                    myTransform,
                    missileTarget,
                    ReplayManager_2Phase.m_fGapTimeShipMissile,
                    explosionEffect,
                    targetObject,
                    null,
                    hitCallback);
        if (m_LifeTimeCoroutine != null)
            StopCoroutine(m_LifeTimeCoroutine);

        m_LifeTimeCoroutine = null;
    }

    /// <summary>
    /// Parents the shell under the given object, which CheckLifeTime also hides; the flight still
    /// has to be started by MissileMoveStart.
    /// </summary>
    public void SetCannonData(ReplayScenePhase2Ship ship, int iAttackDataIndex, GameObject missileRotateData, Damage damage, ReplayScenePhase2Object targetObject, Transform missileTarget, GameObject explosionEffect, Action<bool, GameDefine.eCOMBAT_HIT_TYPE> hitCallback)
    {
        gameObject.SetActive(true);

        transform.SetParent(missileRotateData.transform, false);
        transform.localPosition = Vector3.zero;

        InitInfo(ship, iAttackDataIndex,
                    CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP,
                    damage,
                    missileRotateData.transform,
                    missileTarget,
                    ReplayManager_2Phase.m_fGapTimeShipMissile,
                    explosionEffect,
                    targetObject,
                    missileRotateData,
                    hitCallback);

        if (m_LifeTimeCoroutine != null)
            StopCoroutine(m_LifeTimeCoroutine);

        m_LifeTimeCoroutine = null;

        // Non-skill shots are tagged as guns, which selects the gun hit sound and MissCannon on a
        // miss.
        if (damage.m_AttackData[iAttackDataIndex].m_eSkillKind == GameDefine.eSHIP_SKILL_KIND.eSHIP_SKILL_KIND_NONE)
        {
            damage.m_AttackData[iAttackDataIndex].m_eBulletType = GameDefine.eREPLAY_SHIP_BULLET_TYPE.eGUN;
        }
    }

    public void AddHitCallback(Action<bool, GameDefine.eCOMBAT_HIT_TYPE> hitCallback)
    {
        if (hitCallback != null)
            m_HitCallback.Add(hitCallback);

    }

    /// <summary>
    /// Routes this projectile's own audio to the event mixer group for kill effects and to SFX
    /// otherwise.
    /// </summary>
    internal void SetKillEffect(bool isEvent)
    {
        if (isEvent)
            AudioManager.Instance.SetMixerGroup(AudioManager.eType.EVENT, audioSource, true);
        else
            AudioManager.Instance.SetMixerGroup(AudioManager.eType.SFX, audioSource, true);

    }


    public void MissileArrive()
    {
        // The outcome is applied only when a ship fires at a target with UID above zero or an
        // aircraft fires; otherwise the projectile just stops and hides.
        if ( (m_eSourceType == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_SHIP && m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_TargetUID > 0) ||
             (m_eSourceType == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_AIRCRAFT) )
        {


            // Explosions play only on normal hits. They are placed at the target object, or at the
            // end transform when there is none, and use the event mixer when the target ship shows
            // a kill effect.
            if (m_ExplosionObject != null && m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_eTargetHitType == GameDefine.eCOMBAT_HIT_TYPE.eHIT_NORMAL)
            {
                m_ExplosionObject.transform.SetParent(m_ExplosionEffectParent, false);

                if (m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_eTargetType == CEachCombatObject.eCOMBAT_OBJECT_TYPE.eTYPE_AIRCRAFT)
                {
                    // An explosion on an aircraft faces back along the flight path.
                    m_ExplosionObject.transform.forward = -myTransform.forward;
                }
                
                m_ExplosionObject.transform.position = m_TargetObject != null ? m_TargetObject.transform.position : m_EndTransform.position;

                ReplayScenePhase2Ship targetShip = m_TargetObject as ReplayScenePhase2Ship;
                if (targetShip != null && targetShip.IsKillEffect)
                    AudioManager.Instance.SetMixerGroup(AudioManager.eType.EVENT, explosionAudioSource, true);
                else
                    AudioManager.Instance.SetMixerGroup(AudioManager.eType.SFX, explosionAudioSource, true);

                m_ExplosionObject.SetActive(true);

                // Gun rounds play the gun hit sound; every other bullet type plays the skill
                // burst.
                if (m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_eBulletType == GameDefine.eREPLAY_SHIP_BULLET_TYPE.eGUN)
                {
                    AudioManager.Instance.Play3DSound(m_ExplosionObject, "ship_gun_hit", false, 1, 250, 1.0f, 0f);
                }
                else 
                {
                    AudioManager.Instance.Play3DSound(m_ExplosionObject, "ship_skill_hit_burst", false, 1, 250, 1.0f, 0f);
                }
            }

            if (m_TargetObject != null)
            {
                // A missile dodge or no-damage evade makes the target evade the model, or the
                // transform from SetSkillMissileTransform for skill shots. Any other hit type
                // damages the target. Bullet types other than missile and gun leave the target
                // untouched.
                if (m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_eBulletType == GameDefine.eREPLAY_SHIP_BULLET_TYPE.eMISSILE)
                {
                    if (m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_eTargetHitType == GameDefine.eCOMBAT_HIT_TYPE.eHIT_DODGE)
                    {
                        if (m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_eSkillKind == GameDefine.eSHIP_SKILL_KIND.eSHIP_SKILL_KIND_NONE)
                        {
                            m_TargetObject.EvadeMissile(m_MissileObject.transform);
                        }
                        else
                        {
                            m_TargetObject.EvadeMissile(m_SkillMissileTransform);
                        }
                    }
                    else if (m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_eTargetHitType == GameDefine.eCOMBAT_HIT_TYPE.eHIT_NO_DMAGE_EVADE)
                    {
                        if (m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_eSkillKind == GameDefine.eSHIP_SKILL_KIND.eSHIP_SKILL_KIND_NONE)
                        {
                            m_TargetObject.EvadeMissile(m_MissileObject.transform);
                        }
                        else
                        {
                            m_TargetObject.EvadeMissile(m_SkillMissileTransform);
                        }
                    }
                    else
                    {
                        m_TargetObject.Hit(m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_iAttackDamage, false);
                    }
                }
                else if (m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_eBulletType == GameDefine.eREPLAY_SHIP_BULLET_TYPE.eGUN)
                {
                    if (m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_eTargetHitType == GameDefine.eCOMBAT_HIT_TYPE.eHIT_DODGE)
                    {                        
                        m_TargetObject.MissCannon();
                    }
                    else if (m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_eTargetHitType == GameDefine.eCOMBAT_HIT_TYPE.eHIT_NO_DMAGE_EVADE)
                    {
                        m_TargetObject.MissCannon();
                    }
                    else
                    {
                        m_TargetObject.Hit(m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_iAttackDamage, false);
                    }
                }
            }
            
            if (m_HitCallback.Count > 0)
            {
                m_HitCallback.ForEach(delegate (Action<bool, GameDefine.eCOMBAT_HIT_TYPE> p)
                {                    
                    // m_SourceShip must be set, because each callback reads the attacker flag from
                    // it.
                    p.Invoke(m_SourceShip.m_isAttacker, m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_eTargetHitType);
                });
            }  

        }

        // Arrival is recorded even when no outcome was applied, so Update stops moving the object
        // from the next frame.
        m_TweenData = null;
        m_bArrive = true;
        m_ArrivePos = myTransform.position;

        m_MissileObject.SetActive(false);

        if (booster != null)
            booster.Stop();
        // Unity cannot start a coroutine on an inactive object, so the timer starts only when this
        // one is active in the hierarchy.
        if (gameObject.activeInHierarchy == true)
            m_LifeTimeCoroutine = StartCoroutine(CheckLifeTime());

    }

    /// <summary>
    /// Rebuilds only when the time changes. The keys are 0 at launch, 0.2 at 60% of the time and 1
    /// at the end, so most of the distance is covered late. Example: a 1 second flight gets keys at
    /// 0, 0.6 and 1.0.
    /// </summary>
    private void InitMissileCurve(float fMoveTime)
    {
        if (m_fMoveTime == fMoveTime)
            return;

        m_fMoveTime = fMoveTime;

        curve = new AnimationCurve(new Keyframe[]
          {
            new Keyframe(0, 0f),
            new Keyframe(m_fMoveTime * 0.6f, 0.2f,0.8f,0.8f),
            new Keyframe(m_fMoveTime, 1f , 2f , 2f)
          });
    }

    public Damage GetSourceDamage()
    {
        return m_SourceDamage;
    }

    public GameDefine.eCOMBAT_HIT_TYPE GetHitType()
    {
        // Reads the record directly rather than the cached m_eHitType.
        return m_SourceDamage.m_AttackData[m_iAttackDataIndex].m_eTargetHitType;
    }

    /// <summary>
    /// MissileArrive uses this as the evade target for skill missiles that miss.
    /// </summary>
    public void SetSkillMissileTransform(Transform transform)
    {
        m_SkillMissileTransform = transform;
    }
}
