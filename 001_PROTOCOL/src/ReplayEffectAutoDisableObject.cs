/*
 * Deactivates its GameObject lifeTime seconds after it was last enabled. OnEnable restarts the
 * timer and clears the flag, so the object is timed again each time it is re-enabled.
 */
using UnityEngine;

public class ReplayEffectAutoDisableObject : MonoBehaviour {
    public float lifeTime = 5.0f;

    private float startTime;
    private bool isSetDisable;

	private void Start () {
        startTime = Time.time;
        isSetDisable = false;
    }

    private void OnEnable () {
        startTime = Time.time;
        isSetDisable = false;
    }

    private void Update () {
        if (!isSetDisable && lifeTime + startTime < Time.time) {
            isSetDisable = true;
            gameObject.SetActive(false);
        }
    }
}
