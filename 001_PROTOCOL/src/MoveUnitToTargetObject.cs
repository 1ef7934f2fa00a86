/*
 * Moves a unit toward a target Transform and slows it to a stop near that target. Update steers
 * either along a curve or by turning toward the target, then brakes inside brakeDistanceRange by
 * scaling moveSpeed down from originSpeed. FixedUpdate can end the move once moveTime seconds have
 * passed. Either stop path can start RoatationToTargetMatch, which turns the unit part of the way
 * to the target's rotation and then clears moveOn. While that coroutine's handle is set, Update
 * skips braking, so the coroutine alone finishes the move.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveUnitToTargetObject : MonoBehaviour
{
    public bool moveOn = false;
    public bool curveMoveMode = false;
    /// <summary>
    /// Full speed that braking scales down from. Awake copies moveSpeed into it only when
    /// moveUnitObject was unassigned; otherwise it keeps whatever value it was given.
    /// </summary>
    public float originSpeed = 0;

    public bool endRotMatch = false;
    public bool matchTargetRotation = false;
    float startDistance = 0;
    public Transform moveUnitObject = null;
    public Transform targetObject = null;

    public bool checkDistance = false;
    public float debugDistance;
    public float debugRate;

    /// <summary>
    /// When true, Update does nothing at all. TutorialShipDie.ClearShip sets it on the ship's
    /// grandparent.
    /// </summary>
    public bool deadOn = false;

    /// <summary>
    /// Zero means the curve has not captured its starting distance yet. Update resets it to zero
    /// whenever curve mode is off, so each new curve run captures it again.
    /// </summary>
    public float curveStartDist;
    public Quaternion curveStartRot;

    public bool moveDurationOn = false;
    /// <summary>
    /// Zero means the duration timer has not started. FixedUpdate stamps it on its first pass and
    /// resets it when the time runs out.
    /// </summary>
    private float moveDurStartTime = 0;
    public float moveTime;

    Coroutine _animRotEndMatch = null;
    public float moveSpeed = 1f;
    public bool lookAtRotOn = true;
    public float rotSpeed = 5;
    public float endRotDuration = 3f;
    public Vector2 matchRandomRange = new Vector2(0.5f, 1f);
    public float minimumDistance = 0.1f;
    public float brakeDistanceRange = 15;
    public float stopAtRate = 0.1f;

    public Quaternion curveStartRot2 = new Quaternion(0, 0, 0, 0);

    Quaternion tempZeroRot = new Quaternion(0, 0, 0, 0);

    /// <summary>
    /// Turns the unit from startRot toward endRot but stops at the fraction EndRate of the way. For
    /// example, EndRate 0.75 over 5 s ends three quarters of the way there. Each fixed step also
    /// nudges the unit forward by a small amount that fades to zero.
    /// </summary>
    public IEnumerator RoatationToTargetMatch(Quaternion startRot, Quaternion endRot, float EndRate, float duration)
    {
        var startTime = Time.time;
        // Capped at 1 so the Lerp never aims past endRot.
        if(EndRate > 1.0f){
            EndRate = 1.0f;
        }
        float angle = Vector3.Angle(moveUnitObject.transform.forward, targetObject.transform.forward);
        // The forward nudge grows with the starting angle. A 90 degree difference gives 0.009
        // units per fixed step at first, falling to 0 by the end.
        float tempSpeed = angle * 0.0001f;
        Debug.Log("회전 보정 시작!"+ angle);
        while (Time.time - startTime <= duration)
        {
            var rate = (Time.time - startTime) / duration * EndRate;
            moveUnitObject.transform.rotation = Quaternion.Lerp(startRot, endRot, rate);
            float tempMoveSp = Mathf.Lerp(tempSpeed, 0, rate);
            moveUnitObject.transform.position += moveUnitObject.transform.forward * tempMoveSp;
            yield return new WaitForFixedUpdate();            
        }
        // The move ends here, and clearing the handle lets a later stop start a new match.
        moveSpeed = 0;
        moveOn = false;
        _animRotEndMatch = null;
    }

    private void Awake()
    {
        
        // With no unit assigned, the component moves its own transform and takes the current
        // moveSpeed as originSpeed.
        if(moveUnitObject == null)
        {
            moveUnitObject = this.gameObject.transform;
            originSpeed = moveSpeed;
        }

        if(moveUnitObject != null)
        {
            startDistance = Vector3.Distance(moveUnitObject.transform.position, targetObject.transform.position);
        }
    }

    void FixedUpdate(){
        if(moveOn == true){
            if(moveDurationOn == true){
                // Uses a zero start time as the "not started" marker, so the timer begins on the
                // first fixed step after moveDurationOn is set.
                if(moveDurStartTime == 0){
                    moveDurStartTime = Time.time;
                }
                // Time is up: the move stops whether or not braking has finished. With
                // endRotMatch, the 5 s rotation match takes over; otherwise moveOn is cleared at
                // once.
                if(Time.time - moveDurStartTime > moveTime){
                    moveSpeed = 0;
                    if(endRotMatch == true && _animRotEndMatch == null){
                        float useMatchRate = Random.Range(matchRandomRange[0], matchRandomRange[1]);
                        _animRotEndMatch = StartCoroutine(RoatationToTargetMatch(moveUnitObject.transform.rotation, targetObject.rotation, useMatchRate, 5.0f));
                    }
                    else{
                        moveOn = false;
                    }
                    moveDurationOn = false;                    
                    moveDurStartTime = 0;
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
        if (deadOn == false && moveOn == true)
        {
            if (moveUnitObject != null)
            {
                
                float curDistance = Vector3.Distance(moveUnitObject.transform.position, targetObject.transform.position);
                // In curve mode, rate falls from 1 at the start to 0 at the target. The direction
                // blends from the unit's own forward toward the raw offset to the target, and the
                // rotation blends from the starting rotation to the target's rotation.
                if(curveMoveMode == true)
                {
                    if(curveStartDist == 0)
                    {
                        curveStartDist = curDistance;
                        curveStartRot = moveUnitObject.transform.rotation;
                    }
                    // Example: starting 20 units away and now 5 away gives a rate of 0.25, so the
                    // motion is mostly aimed at the target. The offset is not normalized, so its
                    // length adds to the speed.
                    float rate = curDistance / curveStartDist;                    
                    Vector3 newDir = Vector3.Lerp(targetObject.position - moveUnitObject.transform.position, moveUnitObject.transform.forward, rate);
                    moveUnitObject.transform.Translate(newDir * moveSpeed * Time.deltaTime, Space.World);                    
                    moveUnitObject.transform.rotation = Quaternion.Lerp(targetObject.rotation, curveStartRot, rate);
                }
                else
                {
                    curveStartDist = 0;
                    
                    // Normal mode turns toward the target at rotSpeed degrees per second and then
                    // moves along the new forward. With lookAtRotOn false, this branch neither
                    // turns nor moves the unit.
                    if (lookAtRotOn)
                    {
                        Quaternion lookOnLook = Quaternion.LookRotation(targetObject.position - moveUnitObject.transform.position);
                        moveUnitObject.transform.rotation = Quaternion.RotateTowards(moveUnitObject.transform.rotation, lookOnLook, rotSpeed * Time.deltaTime);
                        moveUnitObject.transform.Translate(moveUnitObject.transform.forward * moveSpeed * Time.deltaTime, Space.World);
                    }
                }

                
                if (checkDistance == true)
                {
                    debugDistance = curDistance;
                }

                // Braking only starts inside brakeDistanceRange. It is skipped while a rotation
                // match is running, so that match is not started twice.
                if (curDistance < brakeDistanceRange && _animRotEndMatch == null)
                {
                    if (minimumDistance < curDistance)
                    {
                        // Example: brakeDistanceRange 15, minimumDistance 0.1 and 7.4 units left
                        // give (7.4+0.1)/15 = 0.5, so the unit runs at half of originSpeed.
                        float brakeRate = (curDistance + minimumDistance) / brakeDistanceRange;
                        debugRate = brakeRate;
                        moveSpeed = Mathf.Lerp(0, originSpeed, brakeRate);

                        if (matchTargetRotation == true && curveMoveMode == false)
                        {
                            // Turns the look-at steering off, so from here on only this block
                            // steers the unit. Nothing in this class sets the flag back.
                            lookAtRotOn = false;
                            Quaternion lookOnLook = Quaternion.LookRotation(targetObject.position - moveUnitObject.transform.position);
                            // Aims toward the target's own rotation as brakeRate shrinks. Near the
                            // end, the unit faces the way the target faces rather than toward the
                            // target.
                            Quaternion myPostMatchingRot = Quaternion.Lerp(targetObject.rotation, lookOnLook, brakeRate);
                            moveUnitObject.transform.rotation = Quaternion.RotateTowards(moveUnitObject.transform.rotation, myPostMatchingRot, rotSpeed * Time.deltaTime);
                            Vector3 targetPos = targetObject.transform.position - moveUnitObject.transform.position;
                            Vector3 targetDir = targetPos.normalized;
                            Vector3 newDir = Vector3.Lerp(targetDir, moveUnitObject.transform.forward, brakeRate);
                            moveUnitObject.transform.Translate(newDir * moveSpeed * Time.deltaTime, Space.World);
                        }
                        
                        // With the defaults (stopAtRate 0.1, range 15, minimum 0.1), this stops
                        // the unit once it is under 1.4 units away.
                        if (brakeRate < stopAtRate)
                        {
                            moveSpeed = 0;
                            if (endRotMatch == true && _animRotEndMatch == null)
                            {
                                float useMatchRate = Random.Range(matchRandomRange[0], matchRandomRange[1]);
                                _animRotEndMatch = StartCoroutine(RoatationToTargetMatch(moveUnitObject.transform.rotation, targetObject.rotation, useMatchRate, 5.0f));
                            }
                            else
                            {
                                moveOn = false;
                            }
                        }
                    }
                    else
                    {
                        // The unit is already within minimumDistance, so it stops. This path uses
                        // endRotDuration rather than the fixed 5 s.
                        moveSpeed = 0;
                        if (endRotMatch == true && _animRotEndMatch == null)
                        {
                            float useMatchRate = Random.Range(matchRandomRange[0], matchRandomRange[1]);
                            _animRotEndMatch = StartCoroutine(RoatationToTargetMatch(moveUnitObject.transform.rotation, targetObject.rotation, useMatchRate , endRotDuration));
                        }
                        else
                        {
                            moveOn = false;
                        }
                        
                    }                    
                }
            }
            // Draws the line to the target in the Scene view each frame while the unit moves.
            Debug.DrawRay(moveUnitObject.transform.position,  targetObject.position - moveUnitObject.transform.position , Color.blue );
        }        
    }
}
