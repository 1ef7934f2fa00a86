/*
 * Swings a ship's cannon barrels toward a shot target and then back to rest. The caller runs
 * StartShipShotTurn as a coroutine. It stores each barrel's world rotation, slerps toward a look
 * rotation at the target while a rotation sound loops, waits 0.1 s, and then sets the flag that
 * GetRotateEnd reports. EndShipShotTurn starts CannonRotateInit, which slerps local rotations back
 * to identity; a later StartShipShotTurn stops it. Start picks a camera-controller transform by
 * side, so SetAttacker must be called before Start to change that choice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReplayScenePhase2ShipCannon : MonoBehaviour
{
    public List<Transform> m_CannonBody = new List<Transform>();

    private Transform m_MyTransform;
    private Transform m_CannonTarget;
    private Vector3 m_ShotTargetPos         = Vector3.zero;

    private bool m_bShipShotTurn;
    private bool m_bRotateEnd;
    private float m_fElapsedTime;

    private bool m_bInitTarget = false;
    private bool m_bAttacker = false;

    List<Quaternion> m_RotateStartLists   = new List<Quaternion>();
    List<Quaternion> m_RotateEndLists     = new List<Quaternion>();
    /// <summary>
    /// Also used directly as the slerp parameter, so at 1 second the elapsed seconds run from 0 to
    /// 1. For example, at 0.5 s the barrels are halfway.
    /// </summary>
    private float m_fCannonRotateTime       = 1;
    private Coroutine m_RotateInitCoroutine = null;

    private void Awake()
    {
        m_MyTransform = transform;
        m_bInitTarget = false;
    }

    private void Start()
    {
        if (false == m_bInitTarget && P2CineCameraController.Instance != null)
        {
            if(m_bAttacker)
                m_CannonTarget = P2CineCameraController.Instance.m_LookTargetPos;
            else
                m_CannonTarget = P2CineCameraController.Instance.m_CamCenterPos;
            m_bInitTarget = true;
        }
    }

    public IEnumerator StartShipShotTurn(Vector3 targetPosition)
    {
        // Stops a return-to-rest in progress so two coroutines don't write the barrel rotations at
        // once.
        if (m_RotateInitCoroutine != null)
            StopCoroutine(m_RotateInitCoroutine);

        m_bShipShotTurn = true;
        m_ShotTargetPos = targetPosition;
        m_bRotateEnd = false;
        m_fElapsedTime = 0;

        m_RotateStartLists.Clear();
        m_RotateEndLists.Clear();

        for (int i = 0; i < m_CannonBody.Count; ++i)
        {
            m_RotateStartLists.Add(m_CannonBody[i].rotation);
            Vector3 rotateDirection = (targetPosition - m_CannonBody[i].position).normalized;
            m_RotateEndLists.Add(Quaternion.LookRotation(rotateDirection));
            // The looping sound is started once, on the first barrel only. It is stopped on that
            // same barrel after the turn.
            if (i == 0)
            {
                AudioManager.Instance.Play3DSound(m_CannonBody[0].gameObject, "ship_gun_rotation", true, 1, 250, 1, 0);
            }
        }

        bool bComplete = false;

        while (bComplete == false)
        {
            if (m_fElapsedTime >= m_fCannonRotateTime)
            {
                bComplete = true;
                break;
            }

            for (int i = 0; i < m_CannonBody.Count; ++i)
                m_CannonBody[i].rotation = Quaternion.Slerp(m_RotateStartLists[i], m_RotateEndLists[i], m_fElapsedTime);

            m_fElapsedTime += Time.deltaTime;
            yield return null;
        }

        if (m_CannonBody.Count > 0)
        {
            AudioManager.Instance.StopLoop3DSound(m_CannonBody[0].gameObject, "ship_gun_rotation");
        }

        // Short pause after the turn before GetRotateEnd reports true.
        yield return YieldInstructionCache.WaitForSeconds(0.1f);
        
        m_bRotateEnd = true;
        m_fElapsedTime = 0;
    }

    public void EndShipShotTurn()
    {
        m_bShipShotTurn = false;

        m_RotateStartLists.Clear();
        m_RotateEndLists.Clear();

        for (int i = 0; i < m_CannonBody.Count; ++i)
        {
            // The return uses local rotations, unlike the turn, which uses world rotations. Rest
            // is identity relative to each barrel's parent.
            m_RotateStartLists.Add(m_CannonBody[i].localRotation);
            m_RotateEndLists.Add(Quaternion.identity);
        }
        m_fElapsedTime = 0;

        m_RotateInitCoroutine = StartCoroutine(CannonRotateInit());
    }

    public void SetAttacker(bool bAttacker)
    {
        m_bAttacker = bAttacker;
    }

    public bool GetRotateEnd()
    {
        return m_bRotateEnd;
    }

    IEnumerator CannonRotateInit()
    {
        // With no barrels, the coroutine clears its handle and ends at once.
        if(m_CannonBody.Count <= 0)
        {
            m_RotateInitCoroutine = null;
            yield break;
        }

        bool bComplete = false;

        while (bComplete == false)
        {
            if (m_fElapsedTime >= m_fCannonRotateTime)
            {
                bComplete = true;
                break;
            }

            for (int i = 0; i < m_CannonBody.Count; ++i)
                m_CannonBody[i].localRotation = Quaternion.Slerp(m_RotateStartLists[i], m_RotateEndLists[i], m_fElapsedTime);

            m_fElapsedTime += Time.deltaTime;
            yield return null;
        }

        m_RotateInitCoroutine = null;
    }
}
