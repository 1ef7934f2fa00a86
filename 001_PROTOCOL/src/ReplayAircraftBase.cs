/*
 * Contract for replay aircraft: anchor transforms for hits, effects and missiles, plus animation
 * chosen by a numeric id.
 */
using UnityEngine;

public abstract class ReplayAircraftBase : MonoBehaviour {
    public abstract Transform Hit { get; }
    public abstract Transform LastHit { get; }
    public abstract Transform Damage { get; }
    public abstract Transform Effect { get; }
    public abstract Transform Headup { get; }
    public abstract Transform Missile { get; }

    public abstract void SetAnimation(int id);
}
