/*
 * Flies a rocket-launched torpedo along a chain of waypoints: from the launch point, to a raised
 * point above the ocean surface, then down to a point below it. Once it has crossed the surface,
 * it hands off to a separate torpedo object. OnEnable snaps this object to the launch pose, has
 * MakeMissileTrajectory fill the waypoint transforms, and then starts TorpedoUpLaunchAction to
 * move the missile through them. Update watches the missile's height, and the first time it
 * reaches oceanHeight it places the splash effect and shoot point, activates the torpedo given to
 * SetTorpedoObject, and starts its sail sound. SetTorpedoObject must therefore be called before
 * the missile reaches the water. OnDisable resets the flag, the trail and the missile pose so the
 * next enable starts clean.
 */
using System.Collections;
using UnityEngine;

public class P2ShipSkillRocketTorpedoLauncher : MonoBehaviour
{
    public Transform launchPoint;

    public Transform target;
    /// <summary>
    /// Fraction of the launch-to-target distance at which the underwater waypoint sits, e.g. 0.4 of
    /// 100 units is 40 units.
    /// </summary>
    public float launchDistRate = 0.4f;
    public float allDuration = 3f;
    public GameObject missileObject;
    public Transform shootPoint;
    public GameObject fxIntoWater;

    public Transform trailEffect;

    public float oceanHeight;

    /// <summary>
    /// MakeMissileTrajectory writes indices 0 to 2, so this list needs at least three entries.
    /// </summary>
    public System.Collections.Generic.List<Transform> moveTargetList = new System.Collections.Generic.List<Transform>();
    public float midMtHeightMax = 5f;
    /// <summary>
    /// Per-segment share of allDuration, indexed by the segment's end waypoint, so index 0 is never
    /// used as a duration. Index 1 also scales how far out the raised waypoint sits.
    /// </summary>
    public System.Collections.Generic.List<float> moveTargetRates = new System.Collections.Generic.List<float>();

    public float underOffset = 15f;
    public float oceanFloorOffset = 0.2f;
    Vector3 TrailDefaultPos = new Vector3();
    /// <summary>
    /// Non-null while a launch is running. OnEnable only builds a path when this is null, and
    /// OnDisable clears it.
    /// </summary>
    Coroutine _animlaunchUp;
    /// <summary>
    /// Set on the first surface crossing, so the hand-off in Update runs once per enable.
    /// </summary>
    bool inSubOceanOn;
    GameObject m_TorpedoObject;

    public IEnumerator TorpedoUpLaunchAction()
    {
        AudioManager.Instance.Play3DSound(missileObject, "ship_common_rocket_torpedo");

        Transform missileTransform = missileObject.transform;

        // One pass per segment from waypoint i-1 to i, e.g. allDuration 3 with a rate of 0.25
        // gives 0.75 seconds.
        for (int i = 1; i < moveTargetList.Count; ++i)
        {
            float startTime = Time.time;
            float duration = allDuration * moveTargetRates[i];

            Transform startPos = moveTargetList[i - 1];
            Transform moveTarget = moveTargetList[i];

            float dist = Vector3.Distance(moveTarget.position, startPos.position);

            // The missile's heading at the segment start, scaled to the segment length. Blending
            // from it towards the straight offset makes the path curve out of the current heading
            // instead of turning sharply.
            Vector3 curDir = missileTransform.forward * dist;
            Vector3 tarDir = moveTarget.position - startPos.position;
            while (Time.time - startTime <= duration)
            {
                Vector3 beforePos = missileTransform.position;

                float rate = (Time.time - startTime) / duration;
                // At rate 0 this is the segment start and at rate 1 the waypoint. At 0.5 it is the
                // start plus half the average of both directions.
                missileTransform.position = startPos.position + rate * Vector3.Lerp(curDir, tarDir, rate);

                // Facing follows the displacement since the last step.
                missileTransform.forward = missileTransform.position - beforePos;
                yield return YieldInstructionCache.WaitForFixedUpdate;
            }
        }
        yield return null;
    }

    void MakeMissileTrajectory(Transform start, Transform tar)
    {
        float dist = Vector3.Distance(tar.position, start.position); //타겟과의 거리
        // The direction keeps the start height, so only horizontal bearing counts, while dist
        // stays the full 3D distance.
        Vector3 Dir = new Vector3(tar.position.x, start.position.y, tar.position.z) - start.position;

        moveTargetList[0].position = start.position;
        moveTargetList[0].rotation = start.rotation;

        float angle = Vector3.Angle(start.forward, Dir);
        // The lift grows linearly with the angle between the launch forward and the horizontal
        // direction to the target. With 45 degrees and the default of 5 the lift is 2.5, and at
        // 180 degrees it doubles to 10.
        float midOffset = midMtHeightMax * (angle / 90f);

        // With dist 100, launchDistRate 0.4 and moveTargetRates[1] 0.3, this point lies 12 units
        // out.
        Vector3 midPos1 = start.position + Dir.normalized * (dist * launchDistRate * moveTargetRates[1]);
        midPos1.y = oceanHeight + midOffset;
        Vector3 midPos1Target = new Vector3(tar.position.x, oceanHeight + midOffset, tar.position.z);

        Debug.Log("타겟룩 위치: " + midPos1Target);
        moveTargetList[1].rotation = Quaternion.LookRotation(midPos1Target - midPos1);
        moveTargetList[1].position = midPos1;

        // The last waypoint lies dist * launchDistRate out and underOffset below the surface,
        // facing straight down.
        Vector3 MidPos2 = start.position + Dir.normalized * (dist * launchDistRate);
        MidPos2.y = oceanHeight - underOffset;
        moveTargetList[2].rotation = Quaternion.LookRotation(new Vector3(0f, -1f, 0f));
        moveTargetList[2].position = MidPos2;
    }

    private void OnEnable()
    {
        if (launchPoint != null)
        {
            gameObject.transform.position = launchPoint.position;
            gameObject.transform.rotation = launchPoint.rotation;
        }
        missileObject.SetActive(true);
        if (_animlaunchUp == null)
        {
            MakeMissileTrajectory(launchPoint, target);
            _animlaunchUp = StartCoroutine(TorpedoUpLaunchAction());
        }
    }

    void HideWaterEffectObject(GameObject efx)
    {
        efx.SetActive(false);
    }

    private void OnDisable()
    {
        if (fxIntoWater != null)
        {
            HideWaterEffectObject(fxIntoWater);
        }
        inSubOceanOn = false;
        trailEffect.localPosition = TrailDefaultPos;
        // The missile is returned to this object's pose so the next enable flies from the launch
        // point.
        missileObject.transform.position = gameObject.transform.position;
        missileObject.transform.rotation = gameObject.transform.rotation;
        _animlaunchUp = null;
    }

    private void Start()
    {
        // Captures the trail's resting offset once, before any flight, for OnDisable to restore.
        TrailDefaultPos = trailEffect.localPosition;
    }

    private void Update()
    {
        if (!inSubOceanOn)
        {
            if (missileObject.transform.position.y <= oceanHeight)
            {
                if (fxIntoWater != null)
                {
                    Vector3 fxPos = new Vector3(missileObject.transform.position.x,
                    oceanHeight + oceanFloorOffset, missileObject.transform.position.z);

                    fxIntoWater.transform.position = fxPos;
                    // The splash uses a fixed world orientation, whatever the missile heading.
                    fxIntoWater.transform.rotation = Quaternion.LookRotation(new Vector3(0f, 0f, 1f), new Vector3(0f, 1f, 0f));

                    shootPoint.position = fxPos;
                    shootPoint.rotation = missileObject.transform.rotation;

                    fxIntoWater.SetActive(true);

                    inSubOceanOn = true;
                    Invoke("HideWaterEffectObject(fxIntoWater)", 4);

                    // The torpedo starts at the missile's own position, below the splash, which
                    // sits oceanFloorOffset above the surface.
                    m_TorpedoObject.transform.position = missileObject.transform.position;
                    m_TorpedoObject.SetActive(true);
                    ReplayScenePhase2Torpedo replayTorpedo = m_TorpedoObject.GetComponent<ReplayScenePhase2Torpedo>();
                    if (replayTorpedo != null)
                    {
                        replayTorpedo.InitDistance();
                        // Only TORPEDO and TORPEDO_HIGH get a looping sail sound, and each gets
                        // its own; any other kind stays silent.
                        if (DEFINE.GameDefine.eSHIP_SKILL_KIND.TORPEDO == replayTorpedo.attackData.m_eSkillKind)
                        {
                            AudioManager.Instance.Play3DSound(m_TorpedoObject, "ship_common_torpedo_sail", true);
                        }
                        else if (DEFINE.GameDefine.eSHIP_SKILL_KIND.TORPEDO_HIGH == replayTorpedo.attackData.m_eSkillKind)
                        {
                            AudioManager.Instance.Play3DSound(m_TorpedoObject, "ship_torpedo_sail_highspeed", true);
                        }
                    }
                }
            }
        }
    }

    public void SetTorpedoObject(GameObject torpedoObject)
    {
        m_TorpedoObject = torpedoObject;
    }
}
