/*
 * Destroys its GameObject once lifeTime seconds have passed since Start, checking each frame; the
 * flag stops Destroy from being called again.
 */
using UnityEngine;

public class ReplayEffectAutoDestoryObject : MonoBehaviour {
    public float lifeTime = 5.0f;

    private float startTime;
    private bool isSetDestory;

	private void Start () {
        startTime = Time.time;
    }

    private void Update () {
        if (!isSetDestory &&lifeTime + startTime < Time.time) {
            isSetDestory = true;
            Destroy(gameObject);
        }
    }
}
