/*
 * Jitters the transform by a random offset each frame while the intensity, reduced by the decay
 * every second, stays above zero, and removes the last offset when it stops.
 */
using UnityEngine;

public class CameraShaking : MonoBehaviour
{
    public bool isShaking { get; protected set; }
    protected float shakeDecay;
    protected float shakeIntensity;
    protected Vector3 currentShakeVector;

	void Update()
	{
		if ( isShaking )
        {
			if ( shakeIntensity > 0 )
            {
				// Undoes the previous frame's offset before adding a new one, so the shake never
				// accumulates drift.
				transform.position -= currentShakeVector;
				currentShakeVector = Random.insideUnitSphere * shakeIntensity * Time.deltaTime;
				transform.position += currentShakeVector;
				shakeIntensity -= shakeDecay * Time.deltaTime;
			}
            else
            {
                StopShake();
			}
		}
	}

    public void ShakeCamera( float iShakeIntensity, float iShakeDecay )
    {
        if ( !isShaking )
            currentShakeVector = Vector3.zero;

        shakeIntensity = iShakeIntensity;
        shakeDecay = iShakeDecay;
        isShaking = true;
    }

    public void StopShake()
    {
        isShaking = false;
        transform.position -= currentShakeVector;
        currentShakeVector = Vector3.zero;
        shakeIntensity = 0f;
        shakeDecay = 1f;
    }
}
