/*
 * Flies a missile along a quadratic Bezier curve from its launch point, through a mid point, to
 * its target, and then resolves a hit or a miss. OnEnable resets the clock and starts flight
 * either at once for vertical missiles or after horMissileWaitDelay. Every Update in flight
 * rebuilds the three control points from the live launchPoint and target, so moving either one
 * bends the path, and it maps elapsed time through the velocity curve. When time runs out, a HIT
 * runs MissileArrive with the explosion sound, while a miss waits for MissileMiss to be started
 * from outside. MissileArrive hides the visuals, spawns the hit effect, detaches the missile,
 * schedules its destruction and fires m_ArriveAction at most once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class P2ShipSkillVerticalMissile : MonoBehaviour
{
    public Transform myTransform;
    public Transform target;
    public Transform launchPoint;
    public AnimationCurve velocity;
    public float startTime;
    public float duration = 3f;
    public float rate;
    public float midRate = 0.5f;
    public float heightRandom;
    /// <summary>
    /// Random.Range over floats; the drawn heightRandom lowers the mid control point on each
    /// flight.
    /// </summary>
    public Vector2 heightRandomRange = new Vector2(0f, 0f);
    // 3D Path를 위한 코드
    public List<Transform> movePointList = new List<Transform>();
    public Vector2 midDistRange = new Vector2(80f, 100f);
    public bool flyOn;
    public bool verticalMissile;
    /// <summary>
    /// Forward reach of the mid control point when the target is 90 degrees off the launch forward.
    /// </summary>
    public float midDisrMax = 80f;
    public float horMissileWaitDelay = 1.3f;
    public GameObject hitEffect;
    public List<GameObject> preHideList = new List<GameObject>();
    public Camera TrackCamera;
    public Action m_ArriveAction;
    public GameObject m_MissileObject;
    /// <summary>
    /// Only HIT makes Update run MissileHit; anything else leaves the missile waiting for
    /// MissileMiss.
    /// </summary>
    public DEFINE.GameDefine.eCOMBAT_HIT_TYPE m_HitType = DEFINE.GameDefine.eCOMBAT_HIT_TYPE.MISS;
    private void Awake()
    {
        myTransform = this.transform;
    }

    void destroyMissile()
    {
        Destroy(this.gameObject);
    }

    void MissileEndAction()
    {
        flyOn = false;
        // Detaching keeps the missile at its world position for the 3 seconds before it is
        // destroyed.
        myTransform.parent = null;
        Invoke("destroyMissile", 3f);
    }

    private void OnDestroy()
    {
    }

    void HorizonMissileFire()
    {
        startTime = Time.time;
        flyOn = true;
    }

    void SetTerajectoryMovePoints()
    {
        movePointList[0].position = launchPoint.position;
        movePointList[0].rotation = launchPoint.rotation;

        movePointList[2].position = target.position;
        movePointList[2].rotation = target.rotation;

        // With the default of 80 and a target 45 degrees off the launch forward, the mid point
        // lies 40 units ahead. Dead ahead it stays at the launch point, and at 180 degrees it
        // reaches 160 units.
        float angle = Vector3.Angle(movePointList[0].forward, target.position - launchPoint.position);

        float midOffset = midDisrMax * (angle / 90f);

        Vector3 midPos = movePointList[0].position + movePointList[0].forward.normalized * midOffset;

        movePointList[1].position = midPos;

    }

    private void OnEnable()
    {
        startTime = Time.time;

        if (m_MissileObject != null)
        {
            if (!m_MissileObject.activeSelf)
                m_MissileObject.SetActive(true);
        }

        heightRandom = UnityEngine.Random.Range(heightRandomRange.x, heightRandomRange.y);

        if (verticalMissile)
        {
            flyOn = true;
        }
        else
        {
            Invoke("HorizonMissileFire", horMissileWaitDelay);
        }
    }

    private void OnEndSequnce()
    {
    }

    private void Update()
    {
        if (flyOn)
        {
            SetTerajectoryMovePoints();

            // With duration 3 and 1.5 seconds elapsed, vr is 0.5, and rate is whatever the
            // velocity curve returns at 0.5.
            float vr = (Time.time - startTime) / duration;
            rate = velocity.Evaluate(vr);
            Vector3 upvector = new Vector3(0f, heightRandom, 0f);
            Vector3 midsubpos = (movePointList[1].position - upvector);

            if (vr <= 1.0f)
            {
                Vector3 P1 = Vector3.Lerp(movePointList[0].position, midsubpos, rate);
                Vector3 P2 = Vector3.Lerp(midsubpos, movePointList[2].position, rate);
                // Lerping between the two leg lerps with the same rate gives the point on the
                // quadratic Bezier curve.
                gameObject.transform.position = Vector3.Lerp(P1, P2, rate);

                // Facing blends from the first leg's direction to the second leg's, matching the
                // curve's turn.
                gameObject.transform.forward = Vector3.Lerp(midsubpos - launchPoint.position, target.position - midsubpos, rate);
            }
            else
            {
                // Clearing flyOn makes this end branch run once.
                flyOn = false;
                if (m_HitType == DEFINE.GameDefine.eCOMBAT_HIT_TYPE.HIT)
                {
                    MissileHit();
                }
            }
        }
    }

    public void MissileArrive()
    {
        if (m_MissileObject != null)
        {
            m_MissileObject.SetActive(false);
        }

        for (int i = 0; i < preHideList.Count; ++i)
        {
            preHideList[i].SetActive(false);
        }

        if (hitEffect != null)
        {
            GameObject hitObject = UnityEngine.GameObject.Instantiate(hitEffect, myTransform.position, myTransform.rotation) as GameObject;
            hitObject.SetActive(true);
        }

        MissileEndAction();

        if (m_ArriveAction != null)
        {
            m_ArriveAction();
        }
        // MissileMiss fires this callback first, so clearing it here stops MissileArrive from
        // firing it a second time.
        m_ArriveAction = null;

        AudioManager.Instance.StopLoop3DSound(gameObject, "ship_common_missile_flying");
    }

    void MissileHit()
    {
        MissileArrive();
        AudioManager.Instance.Play3DSound(gameObject, "replay_p1_missile_explosion");
    }

    /// <summary>
    /// Fires the arrive callback at once, waits fInterval seconds, ends the flight and puts the
    /// shared miss explosion at the missile model's position.
    /// </summary>
    public IEnumerator MissileMiss(float fInterval)
    {
        if (m_ArriveAction != null)
        {
            m_ArriveAction();
        }
        m_ArriveAction = null;
        yield return YieldInstructionCache.WaitForSeconds(fInterval);

        MissileArrive();

        GameObject explosionEffect = ReplayObjectManager.Instance.GetShipSkillMissileMissedExplosionEffect();
        if (explosionEffect != null)
        {
            explosionEffect.SetActive(true);
            explosionEffect.transform.position = m_MissileObject.transform.position;
            explosionEffect.transform.localRotation = Quaternion.identity;
        }

        AudioManager.Instance.Play3DSound(gameObject, "replay_p1_missile_explosion");
    }
}
