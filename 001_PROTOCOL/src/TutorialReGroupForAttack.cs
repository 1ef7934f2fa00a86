/*
 * Sends each surviving ship to a target point. OnEnable takes the launcher's ShipPlates that are
 * not marked deadOn and sorts them by distance from guide. It sorts the children of
 * targetGroupParent the same way, then pairs the n-th nearest ship with the n-th nearest target.
 * Each pair sets up that ship's MoveUnitToTargetObject for a timed 6-second move that ends in a
 * rotation match.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialReGroupForAttack : MonoBehaviour
{

    public Transform guide = null;
    public TutorilMissileLauncher plateListComp = null;
    public GameObject targetGroupParent = null;
    public List<GameObject> targetListSorted;

    public List<Transform> targetListByClosetDist;
    public List<GameObject> existShipPlates = new List<GameObject>();
    public List<GameObject> existShipPlatesSorted = new List<GameObject>();

    public List<GameObject> targetList;

    /// <summary>
    /// return index of the minimum value
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    private int GetListIdMinimum(List<float> list){
        List<float> copyList = new List<float>();
        for(int i = 0; i < list.Count; i++){
            copyList.Add(list[i]);
        }
        copyList.Sort();
        return list.IndexOf(copyList[0]);
    }

    /// <summary>
    /// return index of the maximum value
    /// </summary>
    private int GetListIdMaximum(List<float> list){
        var copyList = new List<float>(list);
        copyList.Sort();
        return list.IndexOf(copyList[copyList.Count-1]);
    }
    /// <param name="objectList">objectList</param>
    /// <param name="guidePos">기준 위치</param>
    public List<GameObject> SortGameObjectListByDistance(List<GameObject> objectList, Vector3 guidePos)
    {
        List<float> distList = new List<float>();        
        List<float> distListSorted = new List<float>();
        List<GameObject> targetListSorted =  new List<GameObject>();
        
        //Listing distance;
        for (int i = 0; i < objectList.Count; i++){
            float curDist = Vector3.Distance(guide.position, objectList[i].transform.position);
            distList.Add(curDist);
            distListSorted.Add(curDist);
        }
        
        distListSorted.Sort();
        
        for (int i = 0; i < distList.Count; i++){
            int idx = distList.IndexOf(distListSorted[i]);
            targetListSorted.Add (objectList[idx]);
            distList[idx] = -1f;
        }
        return targetListSorted;
    }

    private void OnEnable()
    {        
        existShipPlates.Clear();
        for(int i = 0; i < plateListComp.ShipPlates.Count; i++){
            MoveUnitToTargetObject unitComp = plateListComp.ShipPlates[i].GetComponent<MoveUnitToTargetObject>();
            // Ships that TutorialShipDie has flagged as dead are left out.
            if(!unitComp.deadOn){
                existShipPlates.Add(plateListComp.ShipPlates[i]);
            }
        }

        existShipPlatesSorted = SortGameObjectListByDistance(existShipPlates, guide.position);

        // targetList collect. get to target's list with child's gameObject
        List<GameObject> tempTargetList = new List<GameObject>();
        for (int i = 0; i < targetGroupParent.transform.childCount; i++){
            tempTargetList.Add(targetGroupParent.transform.GetChild(i).transform.gameObject);
        }

        targetListSorted = SortGameObjectListByDistance(tempTargetList, guide.position);

        if(existShipPlatesSorted.Count > 0){
            // There must be at least as many targets as living ships, because targetListSorted is
            // indexed by the ship's position in its own list.
            for(int i = 0; i < existShipPlatesSorted.Count; i++){
                Vector3 targetPos = targetListSorted[i].transform.position;
                MoveUnitToTargetObject comp = existShipPlatesSorted[i].GetComponent<MoveUnitToTargetObject>();
                float distance = Vector3.Distance(existShipPlatesSorted[i].transform.position, targetPos);
                float angle = Vector3.Angle(targetListSorted[i].transform.position-existShipPlatesSorted[i].transform.position, existShipPlatesSorted[i].transform.forward);
                float moveTime = 6;
                comp.minimumDistance = 0;
                comp.moveTime = moveTime;
                float brakeRate = 0.5f;
                // Example: a ship 30 units away gets 30/6*0.8 = 4 units/s, so it covers about 24
                // units before the 6 s timer stops it.
                float moveSpeed = distance / moveTime * 0.8f;
                comp.moveSpeed = moveSpeed;                
                // A brake range of 0.1 means braking hardly ever starts, so the move is ended by
                // the moveTime timer instead.
                comp.brakeDistanceRange = 0.1f;
                comp.originSpeed = moveSpeed;
                comp.minimumDistance = 0.01f;
                // Example: a 60 degree turn over 30 units gives 60/6*30*0.5 = 150 degrees per
                // second.
                comp.rotSpeed = angle / moveTime * distance * 0.5f;
                comp.endRotMatch = true;
                comp.targetObject = targetListSorted[i].transform;
                comp.moveOn = true;
                // Setting the duration flag starts the timer on the next FixedUpdate of that
                // ship's component.
                comp.moveDurationOn = true;
            }
        }     
    }
}
