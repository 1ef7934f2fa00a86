/*
 * Drives one torpedo in the phase 2 replay from its start position toward a target over hitTime
 * seconds, with speed shaped by an AnimationCurve, then resolves a hit or a miss. Set is the entry
 * point: it copies the damage data, picks the miss flag and attack data, calls Init to compute the
 * speed scale, and then clears the hit callbacks, so AddHitCallback must come after Set. Update
 * moves the torpedo only while the state is Accel, and once lifeTime reaches hitTime,
 * ArriveTorpedo stops the sailing sound and runs Miss or Hit. Both notify every registered
 * callback. ChangeTarget, InitDistance and SetFollowDecoy let a torpedo steer toward a decoy.
 */
using System;
using UnityEngine;
using DEFINE;
using System.Collections.Generic;

public class ReplayScenePhase2Torpedo : MonoBehaviour
{
    /// <summary>
    /// Visual body, hidden when the torpedo hits or misses.
    /// </summary>
    public GameObject body;
    /// <summary>
    /// Speed profile over normalised time 0..1; its sampled average sets velocityRate so the path
    /// length comes out at distance.
    /// </summary>
    public AnimationCurve curve;

    /// <summary>
    /// 어뢰의 상태
    /// </summary>
    public enum TorpedoState
    {
        Accel,
        Hit,
        Miss
    }

    /// <summary>
    /// Only Accel lets Update advance; Hit and Miss freeze the torpedo.
    /// </summary>
    private TorpedoState state;

    // 목표 대상
    private Transform target;

    // 방향벡터
    private Vector3 direction;

    // 빗맞을지 유무
    private bool isMiss;

    //  속도
    private float velocity;

    //  살아 있는 시간
    private float lifeTime;

    //  속력값
    private float velocityRate;

    // 거리
    private float distance;

    // 이동 거리
    private float moveDistance;

    // 시작 위치
    private Vector3 startPositon;

    /// <summary>
    /// Effect anchor that the skill classes use as the booster parent.
    /// </summary>
    public Transform DMFXTransform;

    private Transform m_MyTransform;
    private bool followDecoy = false;

    private bool changedTarget = false;

    /// <summary>
    /// Index into the damage data's attack list that chooses this torpedo's hit type.
    /// </summary>
    private int m_iTorpedoIndex = -1;

    private ReplayScenePhase2Ship ship = null;
    private ReplayScenePhase2Ship targetShip = null;

    private Damage damage = null;
    public Damage.AttackData attackData;

    private bool isKillEffect = false;

    /// <summary>
    /// Travel time in seconds; InitInfo replaces values of 0 or less with 1.
    /// </summary>
    public float hitTime = 1f;

    // 미사일 타격 시 호출할 Callback 리스트
    private List<Action<bool, GameDefine.eCOMBAT_HIT_TYPE>> hitMissileCallback = new List<Action<bool, GameDefine.eCOMBAT_HIT_TYPE>>();

    private void Awake()
    {
        m_MyTransform = transform;
    }

    /// <summary>
    /// 초기화
    /// </summary>
    /// <param name="target"></param>
    public void Init(Transform target, float fHitTime, bool isMiss)
    {
        // Assigned here too, so Init works even if it runs before Awake.
        m_MyTransform = transform;
        this.target = target;
        this.isMiss = isMiss;
        hitTime = fHitTime;
        InitInfo();
    }

    private void InitInfo()
    {
        float fTotalCurveValue = 0f;

        // Samples the curve at 0.05, 0.15 … 0.95 (ten points); multiplying by 0.1 below turns the
        // sum into an average over the unit interval.
        for (float fTime = 0.05f; fTime < 1.0f; fTime += 0.1f)
        {
            fTotalCurveValue += curve.Evaluate(fTime);
        }

        lifeTime = 0.0f;
        moveDistance = 0.0f;
        fTotalCurveValue *= 0.1f;
        startPositon = m_MyTransform.position;
        direction = target.position - startPositon;
        distance = direction.magnitude;
        // With a flat curve of 1, a distance of 50 and a hitTime of 2, the average is 1 and
        // velocityRate becomes 50, then 25 after dividing by hitTime; 25 units/s for 2 s covers
        // 50.
        velocityRate = distance / fTotalCurveValue;

        // Guards the division below and the lerpValue computation in Update against a zero or
        // negative time.
        if (hitTime <= 0f)
        {
            hitTime = 1f;
        }

        velocityRate /= hitTime;

        //  타겟을 바라보도록 하자
        m_MyTransform.LookAt(target);
        state = TorpedoState.Accel;

        // Resets decoy following and retargeting, so SetFollowDecoy and ChangeTarget only take
        // effect if called after this.
        followDecoy = false;

        changedTarget = false;
    }

    public void Update()
    {
        if (state == TorpedoState.Accel)
        {
            lifeTime += Time.deltaTime;
            // Fraction of the travel time elapsed; it drives both curve sampling and turn rate.
            float lerpValue = lifeTime / hitTime;

            if (lifeTime < hitTime)
            {
                // Only torpedoes that will hit, or that follow a decoy, steer; a miss keeps its
                // launch heading and runs straight.
                if (!isMiss || followDecoy)
                {
                    if (moveDistance < distance)
                    {
                        //  타겟이 바뀐게 없다면
                        if (changedTarget == false)
                        {
                            //  타겟을 바라보도록 하자
                            m_MyTransform.LookAt(target);
                        }
                        //  타겟이 바뀐게 있다면
                        else
                        {
                            // After a retarget the torpedo turns gradually. The lerp factor is
                            // 0.06 × lerpValue, so at half time it closes 3% of the remaining
                            // angle per frame, and after 95% of the time it snaps to face the
                            // target.
                            Vector3 vDir = target.position - m_MyTransform.position;

                            //  타격 직전까지는
                            if (lerpValue <= 0.95f)
                            {
                                //  현재값
                                Quaternion fromRotate = m_MyTransform.rotation;
                                //  목표값
                                Quaternion toRotate = Quaternion.LookRotation(vDir.normalized);

                                //  현재값 -> 목표값을 lerpValue * 회전값 하자
                                m_MyTransform.rotation = Quaternion.Lerp(fromRotate, toRotate, 0.06f * lerpValue);
                            }
                            else
                            {
                                //  타겟을 바라보도록 고정
                                m_MyTransform.LookAt(target);
                            }
                        }
                    }
                }
                // Speed equals the curve value at normalised time scaled by velocityRate.
                velocity = curve.Evaluate(lerpValue) * velocityRate;
            }

            if (lifeTime < hitTime)
            {
                // Movement stops once the accumulated path reaches distance, even though the timer
                // keeps running.
                if (moveDistance < distance)
                {
                    Vector3 moveVector = m_MyTransform.forward * velocity * Time.deltaTime;
                    // 이동 거리
                    moveDistance += moveVector.magnitude;
                    m_MyTransform.position += moveVector;
                }
            }

            // Arrival is decided by elapsed time, not by position.
            if (lifeTime >= hitTime)
            {
                ArriveTorpedo();
            }
        }
    }

    /// <summary>
    /// Miss: hides the body, places the miss effect, notifies listeners and plays the miss sound.
    /// </summary>
    private void Miss()
    {
        state = TorpedoState.Miss;
        body.SetActive(false);

        GameObject explosionObject = ReplayObjectManager.Instance.GetPhase2TorpedoMiss();
        if (explosionObject != null)
        {
            if (followDecoy)
            {
                explosionObject.transform.position = m_MyTransform.position;
            }
            else
            {
                // Without a decoy, the miss effect sits 7 units ahead along the torpedo's heading;
                // when following a decoy, it sits at the torpedo itself.
                explosionObject.transform.position = m_MyTransform.position + m_MyTransform.forward * 7f;
            }
        }

        if (hitMissileCallback.Count > 0)
        {
            // ship comes from Set, so Set must have run before arrival.
            hitMissileCallback.ForEach((p) => p(ship.m_isAttacker, attackData.m_eTargetHitType));
        }

        AudioManager.Instance.Play3DSound(gameObject, "ship_common_torpedo_miss", false);
    }

    private void Hit()
    {
        if (target == null)
        {
            return;
        }

        state = TorpedoState.Hit;
        body.SetActive(false);

        // Damage is applied to targetShip from Set, while the explosion is placed at the current
        // target transform, which ChangeTarget may have swapped.
        targetShip.Hit(attackData.m_iAttackDamage, false);

        GameObject hitObject = null;

        // Any skill kind other than NONE and SKILL_SPECIAL_ATTACK uses the skill explosion effect.
        if (attackData != null && attackData.m_eSkillKind != GameDefine.eSHIP_SKILL_KIND.NONE && attackData.m_eSkillKind != GameDefine.eSHIP_SKILL_KIND.SKILL_SPECIAL_ATTACK)
        {
            //  스킬 특수공격은 폭발 효과가 다르다
            hitObject = ReplayObjectManager.Instance.GetPhase2TorpedoExplosionSkill();
        }
        else
        {
            //  일반 미사일 타격
            hitObject = ReplayObjectManager.Instance.GetPhase2TorpedoExplosion();
        }

        if (hitObject != null)
        {
            hitObject.transform.position = target.position;
        }

        if (hitMissileCallback.Count > 0)
        {
            hitMissileCallback.ForEach((p) => p(ship.m_isAttacker, attackData.m_eTargetHitType));
        }

        // When the target ship is flagged for a kill effect, the explosion's AudioSource is moved
        // to the EVENT mixer group.
        if (targetShip.IsKillEffect)
        {
            if (hitObject != null)
            {
                AudioManager.Instance.SetMixerGroup(AudioManager.eType.EVENT, hitObject.GetComponent<AudioSource>());
            }
        }
    }

    public void Set(int iTorpedoIndex, ReplayScenePhase2Ship ship, ReplayScenePhase2Ship targetShip, Damage damage, float fHitTime)
    {
        m_iTorpedoIndex = iTorpedoIndex;
        this.ship = ship;
        this.targetShip = targetShip;

        // The Damage instance is reused across Set calls and overwritten through Copy.
        if (this.damage == null)
        {
            this.damage = new Damage();
        }

        this.damage.Copy(damage);

        // Any hit type other than HIT makes the torpedo miss; it is read at m_iTorpedoIndex from
        // the damage argument.
        bool isMiss = (damage.m_AttackData[m_iTorpedoIndex].m_eTargetHitType != GameDefine.eCOMBAT_HIT_TYPE.HIT) ? true : false;
        // Picks the attack entry whose target UID matches targetShip, which ArriveTorpedo, Hit and
        // Miss later read.
        attackData = damage.m_AttackData.Find(data => data.m_TargetUID == targetShip.GetUID());

        Init(targetShip.transform, fHitTime, isMiss);

        // Cleared after Init, so callbacks from a previous use are dropped and new ones must be
        // added afterwards.
        hitMissileCallback.Clear();
    }

    public void SetKillEffect()
    {
        isKillEffect = true;
        // Routes the body's sound to the EVENT mixer group.
        AudioManager.Instance.SetMixerGroup(AudioManager.eType.EVENT, body.GetComponent<AudioSource>());
    }

    internal void AddHitCallback(Action<bool, GameDefine.eCOMBAT_HIT_TYPE> hitMissileCallback)
    {
        if (hitMissileCallback != null)
        {
            this.hitMissileCallback.Add(hitMissileCallback);
        }
    }

    public Transform GetTarget()
    {
        return target;
    }

    public void ArriveTorpedo()
    {
        // The high-speed skill has its own sailing loop to stop; other kinds stop the common one.
        if (attackData.m_eSkillKind == GameDefine.eSHIP_SKILL_KIND.TORPEDO)
        {
            AudioManager.Instance.StopLoop3DSound(gameObject, "ship_common_torpedo_sail");
        }
        else if (attackData.m_eSkillKind == GameDefine.eSHIP_SKILL_KIND.SKILL_SUPERHIGHSPEED)
        {
            AudioManager.Instance.StopLoop3DSound(gameObject, "ship_torpedo_sail_highspeed");
        }
        else
        {
            AudioManager.Instance.StopLoop3DSound(gameObject, "ship_common_torpedo_sail");
        }

        if (isMiss)
            Miss();
        else
            Hit();
    }

    public void ChangeTarget(Transform newTarget)
    {
        // Marks the target as changed so Update switches from snapping to gradual turning.
        target = newTarget;
        changedTarget = true;
        Vector3 newTargetDirection = target.position - startPositon;
        // Distance is measured from the original start position, while moveDistance keeps the path
        // already travelled.
        distance = newTargetDirection.magnitude;
    }

    //  디코이를 쓸 경우 거리를 다시 측정하자
    public void InitDistance()
    {
        // Restarts travel from the current position: InitInfo resets lifeTime and moveDistance,
        // recomputes velocityRate and clears followDecoy and changedTarget.
        startPositon = m_MyTransform.position;

        InitInfo();
    }

    public void SetFollowDecoy()
    {
        // Lets a missing torpedo steer and explode at its own position.
        followDecoy = true;
    }
}
