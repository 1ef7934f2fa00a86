/*
 * Throws a decoy from startPoint along a quadratic curve bulging out along startPoint's forward to
 * endPoint, marks where it drops below the water line, and then redirects the torpedo there.
 * OnEnable aims torpedoTargetPoint at endPoint and starts the throw, but only when a decoy prefab
 * is set. Each fixed step moves the decoy, and while it is below floorY, the water effect, the
 * sonar ring and the target point follow it at floorY height. Half a second after the flight, the
 * sonar ring shows with its sound, and m_ChangeTorpedoTargetAction receives the target point.
 */
using System;
using System.Collections;
using UnityEngine;

public class P2ShipTorpedoInduction : MonoBehaviour
{
    public Transform startPoint;
    public Transform endPoint;
    public Transform torpedoTargetPoint;
    public GameObject originalDecoyObj;
    public GameObject fxWaterDrop;
    public GameObject fxSonarRing;

    /// <summary>
    /// Distance of the middle control point along startPoint's forward; a larger value widens the
    /// arc.
    /// </summary>
    public float fireStrength = 10f;
    public float flyDuration = 1f;
    public float floorY = 0.37f;
    Vector3 pos1 = new Vector3();
    Vector3 pos2 = new Vector3();
    Vector3 pos3 = new Vector3();

    IEnumerator ShipTorpedoInductionDecoyDrop(GameObject traject)
    {
        Debug.Log("<!>Torpedo Induction deploy!");

        GameObject efxWater = UnityEngine.Object.Instantiate(fxWaterDrop);
        GameObject efxSonarRing = UnityEngine.Object.Instantiate(fxSonarRing);
        GameObject decoyObj = UnityEngine.Object.Instantiate(originalDecoyObj, startPoint.position, startPoint.rotation) as GameObject;
        decoyObj.gameObject.SetActive(true);
        pos1 = startPoint.position;
        pos2 = startPoint.position + startPoint.forward * fireStrength;
        pos3 = endPoint.position;

        float startTime = Time.time;
        float rate = 0f;
        while (rate <= 1f)
        {
            rate = (Time.time - startTime) / flyDuration;

            Vector3 pos12 = Vector3.Lerp(pos1, pos2, rate);
            Vector3 pos23 = Vector3.Lerp(pos2, pos3, rate);
            decoyObj.transform.position = Vector3.Lerp(pos12, pos23, rate);
            // This runs on every step below floorY, so the marked spot ends at the decoy's last
            // position there.
            if (decoyObj.transform.position.y < floorY)
            {
                Vector3 FxPos = new Vector3(decoyObj.transform.position.x, floorY, decoyObj.transform.position.z);
                efxWater.transform.position = FxPos;
                efxSonarRing.transform.position = FxPos;
                torpedoTargetPoint.position = FxPos;
                efxWater.SetActive(true);
            }
            Debug.Log("<!>Torpedo Induction deploy Rate: " + rate);
            yield return YieldInstructionCache.WaitForFixedUpdate;
        }
        yield return YieldInstructionCache.WaitForSeconds(0.5f);
        efxSonarRing.SetActive(true);
        AudioManager.Instance.PlaySFX(efxSonarRing, "ship_torpedo_decoy_wave", AudioManager.ePlayType.OVERLAP);
        if (m_ChangeTorpedoTargetAction != null)
        {
            m_ChangeTorpedoTargetAction(torpedoTargetPoint);
        }
        yield return null;
    }

    /// <summary>
    /// Receives torpedoTargetPoint once the sonar ring is shown; skipped when unset.
    /// </summary>
    public Action<Transform> m_ChangeTorpedoTargetAction;

    void DropActionStart()
    {
        if (originalDecoyObj != null)
        {
            // The target starts at endPoint, so it is set even if the decoy never dips below
            // floorY.
            torpedoTargetPoint.position = endPoint.position;
            StartCoroutine(ShipTorpedoInductionDecoyDrop(originalDecoyObj));
        }
    }

    private void OnEnable()
    {
        DropActionStart();
    }
}
