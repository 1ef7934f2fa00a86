/*
 * Reveals a group of child objects one after another, nearest to startPoint first, with a random
 * pause between each. Awake builds the distance-ordered list once, and Unity runs it before
 * OnEnable. Each enable then starts one chain coroutine, guarded by _aniAction. In normal mode the
 * chain activates the children themselves, and OnDisable hides them again. In remote mode the
 * children stay as they are: the chain spawns a copy of instanceEffect at each child and plays an
 * animator state on it through its AnimatorEnterGate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MultipleEffectActionManager : MonoBehaviour
{
    public GameObject masterParent = null;
    public GameObject startPoint = null;
    public bool randomScale = false;
    public List<GameObject> actionObjects = new List<GameObject>();
    /// <summary>
    /// Filled once by Awake. Both chains walk this list, so its order sets the reveal order.
    /// </summary>
    public List<GameObject> actionObjectsDistSorted = new List<GameObject>();
    public Vector2 intervalOffset = new Vector2(0.5f, 1);
    public Vector2 scaleRandomRange = new Vector2(0.7f, 1f);
    Coroutine _aniAction = null;
    List<float> distances = new List<float>();
    List<float> distancesSort = new List<float>();
    
    public int playAnimstateIndex = 0;
    public List<GameObject> playSpecifiedIdObjects = new List<GameObject>();
    public int[] playSpecifiedIdAnimateIndex;
    public bool playSpecifiedIdStop = false;
    public bool remoteMode = false;
    public GameObject instanceEffect = null;


    /// <summary>
    /// Random.Range with floats can return either end, so each pause lies between randomRange.x and
    /// randomRange.y seconds.
    /// </summary>
    public IEnumerator AnimChainAction(Vector2 randomRange)
    {
        for (int i = 0; i < actionObjectsDistSorted.Count; i++)
        {
            actionObjectsDistSorted[i].SetActive(true);
            float intervalOffset = UnityEngine.Random.Range(randomRange[0], randomRange[1]);
            yield return new WaitForSeconds(intervalOffset);
        }
        _aniAction = null;
    }
    /// <summary>
    /// Every child must carry an AnimatorEnterGate. If a child is listed in playSpecifiedIdObjects,
    /// it also needs a MoveUnitToTargetObject.
    /// </summary>
    public IEnumerator AnimChainActionRemote(Vector2 randomRange)
    {
        for (int i = 0; i < actionObjectsDistSorted.Count; i++)
        {
            GameObject copyEfx = Instantiate(instanceEffect, actionObjectsDistSorted[i].transform.position, actionObjectsDistSorted[i].transform.rotation);
            if(randomScale == true){
                float useScale = UnityEngine.Random.Range(scaleRandomRange[0], scaleRandomRange[1]);
                copyEfx.transform.localScale *= useScale;
            }

            copyEfx.SetActive(true);

            // A child with no Animator in animCon still gets its effect copy, but no state is
            // played on it.
            Animator curAnim = actionObjectsDistSorted[i].GetComponent<AnimatorEnterGate>().animCon;            
            if (curAnim != null)
            {                
                // Per-object overrides apply only when the object list and the index array have
                // the same length. Otherwise every child falls back to playAnimstateIndex.
                if(playSpecifiedIdObjects.Count > 0)
                {
                    if(playSpecifiedIdObjects.Count == playSpecifiedIdAnimateIndex.Length)
                    {
                        for(int j = 0; j < playSpecifiedIdObjects.Count; j++)
                        {
                            // In the override branch, only children named in
                            // playSpecifiedIdObjects play a state; all the others get no
                            // animation.
                            if(actionObjectsDistSorted[i] == playSpecifiedIdObjects[j])
                            {
                                // Sets that child's movement switch to playSpecifiedIdStop, so
                                // true starts its move and false halts it.
                                actionObjectsDistSorted[i].GetComponent<MoveUnitToTargetObject>().moveOn     = playSpecifiedIdStop;
                                string tempAnimState = actionObjectsDistSorted[i].GetComponent<AnimatorEnterGate>().animateName[playSpecifiedIdAnimateIndex[j]];
                                if(tempAnimState != null)
                                {
                                    curAnim.Play(tempAnimState, 0, 0);
                                }                                
                            }
                        }                       
                    }
                    else{
                        string tempAnimState = actionObjectsDistSorted[i].GetComponent<AnimatorEnterGate>().animateName[playAnimstateIndex];
                        if(tempAnimState != null)
                        {
                            curAnim.Play(tempAnimState, 0, 0);
                        }                         
                    }
                }
                else{
                    string tempAnimState = actionObjectsDistSorted[i].GetComponent<AnimatorEnterGate>().animateName[playAnimstateIndex];
                    if(tempAnimState != null)
                    {
                        curAnim.Play(tempAnimState, 0, 0);
                    } 
                }                
            }
            // This local hides the field of the same name, so the pause comes from the randomRange
            // argument.
            float intervalOffset = UnityEngine.Random.Range(randomRange[0], randomRange[1]);
            yield return new WaitForSeconds(intervalOffset);
        }
        _aniAction = null;
    }

    /// <summary>
    /// Builds the distance-ordered list. Children at exactly the same distance each appear once,
    /// in child order.
    /// </summary>
    private void GetActionObjectByDistance()
    {
        if (masterParent == null)
        {
            masterParent = this.gameObject;
        }
        
        // Without a startPoint the lists stay empty, so the chain coroutines finish at once and
        // nothing is shown.
        if(masterParent != null && startPoint != null)
        {
            for (int i = 0; i < masterParent.transform.childCount; i++)
            {
                actionObjects.Add(masterParent.transform.GetChild(i).gameObject);
                distances.Add(Vector3.Distance(startPoint.transform.position, masterParent.transform.GetChild(i).transform.position));
                distancesSort.Add(Vector3.Distance(startPoint.transform.position, masterParent.transform.GetChild(i).transform.position));
                // In normal mode, children start hidden so the chain can reveal them.
                if(remoteMode == false){
                    masterParent.transform.GetChild(i).gameObject.SetActive(false);
                }                
            }
            distancesSort.Sort();
            // Each matched distance is overwritten with -1, which no real distance can equal.
            // Example: distances [3,1,3] sort to [1,3,3], which match indexes 1, 0 and 2 in turn.
            List<float> remaining = new List<float>(distances);
            for (int i = 0; i < distancesSort.Count; i++)
            {
                int idx = remaining.IndexOf(distancesSort[i]);
                actionObjectsDistSorted.Add(actionObjects[idx]);
                remaining[idx] = -1f;
            }
        }        
    }
    private void Awake()
    {
        GetActionObjectByDistance();
    }

    /// <summary>
    /// remoteMode needs instanceEffect; without it, nothing starts.
    /// </summary>
    private void OnEnable()
    {
        if(remoteMode){
            if(_aniAction == null && instanceEffect != null){
                _aniAction = StartCoroutine(AnimChainActionRemote(intervalOffset));
            }
        }
        else{
            if(_aniAction == null){
                _aniAction = StartCoroutine(AnimChainAction(intervalOffset));
            }
        }        
    }

    /// <summary>
    /// Stopping the coroutine mid-chain and hiding every child means the next enable replays the
    /// chain from the first child.
    /// </summary>
    private void OnDisable()
    {
        if(_aniAction != null){
            StopCoroutine(_aniAction);
            _aniAction = null;
        }
        if(remoteMode == false){
            for (int i = 0; i < actionObjectsDistSorted.Count; i++)
            {
                actionObjectsDistSorted[i].SetActive(false);
            }
        }        
    }
}
