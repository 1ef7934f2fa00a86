/*
 * Moves this GameObject toward a goal position after a delay, and holds a pooled effect object
 * handed in by the caller. The effect goes back to FXManager when the move finishes, when the time
 * limit passes, or on ReleaseEffectInstance. SetEffectMove records the goal and start time and
 * starts a coroutine that waits ShowCloseValue seconds before Update begins moving. On arrival,
 * Update starts a second wait of the same length before the release.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;


public class UICom_EffectMove : MonoBehaviour
{
    private GameObject realGo ;  

    public float MoveSpeed = 1.5f;
    public float ShowCloseValue = 0.5f;

    /// <summary>
    /// Seconds after SetEffectMove at which Update releases the effect, even if the move is still
    /// running.
    /// </summary>
    float fLimitTime = 3.0f;




    private bool fMoveStart = false;
    private float fStartTime = 0.0f;

    Vector3 vGoalPosition = Vector2.zero;

    void Start()
    {

    }

    void Update()
    {
        // limit Time
        if (realGo &&((Mathf.Abs(Time.time - fStartTime) > fLimitTime)))
        {
            fMoveStart = false;
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.OBJ_EFFECT_MOVE, realGo);
            realGo = null;
        }

        if (!fMoveStart)
        {
            return;
        }

      

        // 움직인다
        this.gameObject.transform.position = Vector3.MoveTowards(this.gameObject.transform.position, vGoalPosition, Time.deltaTime * MoveSpeed);
        

        // 거리체크 
        if (Vector2.Distance(this.gameObject.transform.position, vGoalPosition) < 0.01f)
        {
            fMoveStart = false;
            StartCoroutine(MoveEffectEnd());
        }
    }




    //-------------------------------------------//
    // 원하는 경로로 이펙트 이동하기.           //
    //-------------------------------------------//
    //--------------------------------------------------//
    //  SetEffectMove()                                 //
    //--------------------------------------------------//
    public void SetEffectMove(GameObject go, Vector3 movePosition)
    {
        fMoveStart = false;

        // 받아온 이동위치가 0인지 체크
        if (movePosition == Vector3.zero)
        {
            return;
        }

        fStartTime = Time.time;
        vGoalPosition = movePosition;


        realGo = go;

        StartCoroutine(MoveEffectStart());

        
    }

    public void ReleaseEffectInstance()
    {
        if (realGo)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.OBJ_EFFECT_MOVE, realGo);
            realGo = null;
        }

    }

    private IEnumerator MoveEffectStart()
    {
        yield return YieldInstructionCache.WaitForSeconds(ShowCloseValue);

        
        fMoveStart = true;
    }

    private IEnumerator MoveEffectEnd()
    {
        yield return YieldInstructionCache.WaitForSeconds(ShowCloseValue);

        if (realGo)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.OBJ_EFFECT_MOVE, realGo);
            realGo = null;
        }
    }

}
