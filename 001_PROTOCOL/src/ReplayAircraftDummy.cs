/*
 * Simplified aircraft that answers most anchor requests with its own transform. Headup comes from
 * the serialized set, and Damage is always null. Only the die id (3) does anything: it hides the
 * mesh renderer, if one is assigned.
 */
using UnityEngine;

public class ReplayAircraftDummy : ReplayAircraftBase {
    [SerializeField] public Transforms transforms;
    [SerializeField] public MeshRenderer renderer;

    [System.Serializable]
    public class Transforms
    {
        public Transform headup;
        public Transform missile;
        public Transform effect;
    }

    public override void SetAnimation(int id)
    {
        if (id == 3)
        {
            if (renderer != null)
            {
                renderer.enabled = false;
            }
        }
    }

    public override Transform Hit
    {
        get
        {
            return transform;
        }
    }

    public override Transform LastHit
    {
        get
        {
            return transform;
        }
    }

    /// <summary>
    /// Always null, whereas ReplayAircraft returns each hit point once.
    /// </summary>
    public override Transform Damage
    {
        get
        {
            return null;
        }
    }

    public override Transform Effect
    {
        get
        {
            return transform;
        }
    }

    public override Transform Headup
    {
        get
        {
            return transforms.headup;
        }
    }
    public override Transform Missile { get { return transform; } }
}
