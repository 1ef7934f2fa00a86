/*
 * Moves a missile in two phases: it falls straight down, then flies along its forward axis. In the
 * second phase its speed comes from an animation curve, scaled so the flight covers the launch
 * distance between dropTime and hitTime. A missile that is not a miss keeps turning toward its
 * target and is destroyed at hitTime. A miss keeps flying on its last heading and speed.
 */
using UnityEngine;

public class ReplayAircraftMissileAction : MonoBehaviour {
    public float hitTime;
    public float dropTime;
    public AnimationCurve curve;

    public MissileState state = MissileState.Drop;

    Transform target = null;
    Vector3 direction;
    bool isMiss;

    public float velocity = 0f;
    public float lifeTime = 0f;
    float velocityRate = 0f;
    

    public float distance = 0f;
    public float moveDistance = 0f;

    public enum MissileState
    {
        Drop,
        Accel,
        Hit,
    }

    /// <summary>
    /// Estimates the curve's average over [0, 1] from ten samples at 0.05, 0.15 … 0.95. It then
    /// sets velocityRate so that a speed of curve(t) × velocityRate for hitTime - dropTime seconds
    /// covers the distance. Example: a flat curve of 1, distance 50, dropTime 1 and hitTime 3 give
    /// 50 / 1 / 2 = 25 units per second for 2 s. Needs a target and hitTime ≠ dropTime.
    /// </summary>
    public void Init(Transform target, bool isMiss)
    {
        this.target = target;
        this.isMiss = isMiss;

        float d = 0f;
        for (float i = 0.05f; i < 1f; i += 0.1f)
        {
            d += curve.Evaluate(i);
        }
        d *= 0.1f;

        direction = target.position - transform.position;
        distance = direction.magnitude;

        velocityRate = distance / d;
        velocityRate /= (hitTime - dropTime);

        transform.LookAt(target);

        state = MissileState.Drop;
    }

    public void Update()
    {
        if (state != MissileState.Hit)
        {
            lifeTime += Time.deltaTime;

            if (lifeTime < dropTime)
            {
                state = MissileState.Drop;
                // Speed grows by 1 per second of drop, along world down, with no turning.
                velocity += Time.deltaTime;

                transform.position += (Vector3.down * velocity * Time.deltaTime);
            }
            else
            {
                if (state == MissileState.Drop)
                {// 변경된 프레임에만 세팅함.
                    velocity = 0f;
                    state = MissileState.Accel;
                }

                if (lifeTime < hitTime)
                {
                    if (!isMiss)
                    {
                        // Steering stops once the travel since the drop reaches the launch
                        // distance; movement during the drop is not counted in moveDistance.
                        if (moveDistance < distance)
                        {
                            transform.LookAt(target);
                        }
                    }
                    float t = (lifeTime - dropTime) / (hitTime - dropTime);
                    velocity = curve.Evaluate(t) * velocityRate;
                }
                else
                {
                    if (!isMiss)
                    {
                        Hit();
                    }
                }

                // Runs on every frame after the drop, including the frame Hit is called, and keeps
                // a miss moving with no end.
                Vector3 m = transform.forward * velocity * Time.deltaTime;
                moveDistance += m.magnitude;

                transform.position += m;
            }
        }
    }

    private void Hit()
    {
        state = MissileState.Hit;
        gameObject.SetActive(false);
        Destroy(gameObject);
    }
}
