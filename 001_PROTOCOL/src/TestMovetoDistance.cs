/*
 * Places shipObject at StartPoint, then sets the turn and move speeds of the
 * MoveUnitToTargetObject so the approach is scaled to timeDuration. Update then records lapTime,
 * the time at which the ship first comes within 0.1 of the target.
 */
using UnityEngine;

public class TestMovetoDistance : MonoBehaviour
{
    public MoveUnitToTargetObject moveComp = null;
    public GameObject shipObject = null;
    public Transform StartPoint;
    public Transform target = null;
    public float timeFlow = 0;
    public float lapTime = 0;
    bool check = false;
    public float startLength = 10;
    public float rotSpeedRate = 0.5f;
    public float timeDuration = 10;
    public float angle;
    // Start is called before the first frame update
    void Start()
    {
        moveComp = this.gameObject.GetComponent<MoveUnitToTargetObject>();
        shipObject.transform.position = StartPoint.position;
        shipObject.transform.rotation = StartPoint.rotation;
        timeFlow = 0;
        angle = Vector3.Angle(target.position - shipObject.transform.position, shipObject.transform.forward);
        // Example: a 90 degree angle, timeDuration 10 and rotSpeedRate 0.5 give 4.5 degrees per
        // second.
        moveComp.rotSpeed = angle / timeDuration * rotSpeedRate;
        float distance = Vector3.Distance(shipObject.transform.position, target.position );
        // Example: 100 units away with rotSpeedRate 0.5 gives 100/10*0.25 = 2.5 units per second.
        moveComp.moveSpeed = distance / timeDuration * ((1f-rotSpeedRate)*0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        timeFlow += Time.deltaTime;
        float checkDist = Vector3.Distance(shipObject.transform.position, target.position);
        // check makes this a one-time record; later passes within range leave lapTime unchanged.
        if(checkDist < 0.1f && check == false)
        {
            lapTime = timeFlow;
            check = true;
        }
    }
}
