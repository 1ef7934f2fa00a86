/*
 * Spins the object every frame about each enabled local axis, turning deltaTimeSpeed degrees per
 * second because the speed is scaled by Time.deltaTime; with speed 90 and only YAxis set, it makes
 * a quarter turn each second.
 */
using UnityEngine;

public class DeltaTimeRotationAnimation : MonoBehaviour
{
    public float deltaTimeSpeed = 0;

    public bool XAxis = false;
    public bool YAxis = true;
    public bool ZAxis = false;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (this.XAxis)
        {
            base.transform.Rotate(new Vector3(deltaTimeSpeed * Time.deltaTime, 0, 0));
        }
        if (this.YAxis)
        {
            base.transform.Rotate(new Vector3(0, deltaTimeSpeed * Time.deltaTime, 0));
        }
        if (this.ZAxis)
        {
            base.transform.Rotate(new Vector3(0, 0, deltaTimeSpeed * Time.deltaTime));
        }
    }
}
