/*
 * Drives one missile. OnEnable picks its target and starts the life timer. Update first runs
 * MissileShiftUpAction once, which raises the missile by startHeight over upDuration while turning
 * it partly toward the target. It then homes in by turning at rotSpeed degrees per second and
 * moving at speed. A trigger hit on an object named targetName, or running past lifeTime, ends the
 * flight, and the missile is destroyed 2 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialMissileInfo : MonoBehaviour
{
    public Transform target = null;
    public List<Transform> targetList = new List<Transform>();
    public Vector3 targetPos;
    public bool flyOn = false;
    public float lifeTime = 3;
    /// <summary>
    /// An empty value means "use the target's own name". Any collider whose name matches counts as
    /// a hit.
    /// </summary>
    public string targetName = string.Empty;
    public Vector3 targetPosRandomOffset = Vector3.zero;
    public float startInterval = 0f;
    public Vector2 missileRotAccuRateRange = new Vector2(0.5f, 1f);
    public float speed;
    public float rotSpeed = 2f;
    public float startHeight = 1f;
    public float upDuration = 5f;
    public GameObject hitEffect = null;
    public List<GameObject> preHideList = new List<GameObject>();
    Coroutine _animShiftUp = null;
    /// <summary>
    /// Time stamp used with lifeTime. It is reset on every enable.
    /// </summary>
    private float missileStartTime = 0;

    /// <summary>
    /// The rise uses the startHeight field and the raw fraction of time passed. flyOn turns on only
    /// after the full duration.
    /// </summary>
    public IEnumerator MissileShiftUpAction(float startDelay, float height, float duration, float rateOffset)
    {
        yield return new WaitForSeconds(startDelay);
        float startTime = Time.time;
        float beginYpos = this.gameObject.transform.position.y;
        float targetYpos = beginYpos + startHeight;
        Vector3 beginPos = new Vector3(this.gameObject.transform.position.x, beginYpos, this.gameObject.transform.position.z);
        Vector3 targetPos = new Vector3(this.gameObject.transform.position.x, targetYpos, this.gameObject.transform.position.z);
        // Example: a draw of 0.75 leaves the missile three quarters of the way to facing the
        // target when the rise ends; homing then turns it the rest of the way.
        float rotAccuRate = Random.Range(missileRotAccuRateRange[0], missileRotAccuRateRange[1]);
        if(rotAccuRate > 1){
            rotAccuRate = 1;
        }
        Quaternion beginRot = this.gameObject.transform.rotation;
        Quaternion targetRot = Quaternion.LookRotation(target.position - this.gameObject.transform.position);
        while (Time.time - startTime <= duration)
        {
            float rate = (Time.time - startTime) / duration;
            this.gameObject.transform.rotation = Quaternion.Lerp(beginRot, targetRot, rate*rotAccuRate);
            this.gameObject.transform.position = Vector3.Lerp(beginPos, targetPos, rate);
            yield return new WaitForFixedUpdate();
        }
        flyOn = true;
    }
    void OnEnable()
    {
        // Picks one entry at random; the int form of Random.Range excludes the upper bound, so
        // every index is reachable.
        if (targetList.Count > 0)
        {
            int listId = Random.Range(0, targetList.Count);
            target = targetList[listId].transform;
        }

        if (targetName == string.Empty)
        {
            targetName = target.gameObject.name;
        }

        float originPosX = target.position.x;
        float originPosY = target.position.y;
        float originPosZ = target.position.z;

        // Builds a box of plus or minus targetPosRandomOffset around the target. Example: a target
        // at x=10 with an offset of 2 gives an x anywhere from 8 to 12.
        float targetPosXOffsetM = originPosX - targetPosRandomOffset.x;
        float targetPosXOffsetP = originPosX + targetPosRandomOffset.x;
        float targetPosYOffsetM = originPosY - targetPosRandomOffset.y;
        float targetPosYOffsetP = originPosY + targetPosRandomOffset.y;
        float targetPosZOffsetM = originPosZ - targetPosRandomOffset.z;
        float targetPosZOffsetP = originPosZ + targetPosRandomOffset.z;

        float newTargetPosX = Random.Range(targetPosXOffsetM, targetPosXOffsetP);
        float newTargetPosY = Random.Range(targetPosYOffsetM, targetPosYOffsetP);
        float newTargetPosZ = Random.Range(targetPosZOffsetM, targetPosZOffsetP);

        targetPos = new Vector3(newTargetPosX, newTargetPosY, newTargetPosZ);
        missileStartTime = Time.time;
    }

    void SetActivationMissileObject()
    {
        Debug.Log("Check!");
        this.gameObject.SetActive(true);
    }

    void destroyMissile()
    {
        Destroy(this.gameObject);
    }

    void MissileEndAction()
    {
        flyOn = false;
        // Called by name, so destroyMissile must keep exactly that name.
        Invoke("destroyMissile", 2);
    }

    private void OnTriggerEnter(Collider other)
    {
        // Objects are matched by name only, so any object sharing the target's name takes the hit.
        if(other.gameObject.name == targetName){
            Animator animCon = other.gameObject.GetComponent<Animator>();
            if(animCon != null){
                animCon.Play("Damage", 0, 0);                
            }   
            for( int i = 0; i < preHideList.Count; i++ )
            {
                preHideList[i].SetActive(false);
            }
            
            if(hitEffect != null)
            {                
                GameObject playEffect = Instantiate(hitEffect, this.gameObject.transform.position, this.gameObject.transform.rotation);
                playEffect.SetActive(true);
            }         
            MissileEndAction();
        }        
    }

    void Awake()
    {        
        
    }

    // Update is called once per frame
    void Update()
    {
                
        if(target != null && this.gameObject.activeSelf){                      
            // The handle is never cleared, so the rise runs only once for each missile instance.
            if(_animShiftUp == null){
                _animShiftUp = StartCoroutine(MissileShiftUpAction(0f, startHeight, upDuration, 1f));
            }
            if (flyOn == true)
            {
                Quaternion lookOnLook = Quaternion.LookRotation(target.transform.position - this.transform.position);
                this.gameObject.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, lookOnLook, rotSpeed * Time.deltaTime);
                this.gameObject.transform.Translate(this.gameObject.transform.forward * speed * Time.deltaTime, Space.World);
            }
        }

        // Once past lifeTime, this check is true on every later frame, so the end action runs
        // again each frame until the object is destroyed.
        if(Time.time - missileStartTime > lifeTime)
        {
            Debug.Log("Missile's life has been out.");
            MissileEndAction();
        }        
    }
}
