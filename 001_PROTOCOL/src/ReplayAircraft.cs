/*
 * Aircraft with three hit points, an animator for damage, evade and die, and a bitmask that lets
 * each hit point yield a damage attachment only once. Hit re-rolls the chosen point, while LastHit
 * and Damage reuse it.
 */
using UnityEngine;

public class ReplayAircraft : ReplayAircraftBase {
	[SerializeField] public Transforms transforms;
	public int attachedFlag;
    public int lastPos;

    /// <summary>The hit points lastPos picks between.</summary>
    public enum HitPos { right, center, left }

    public Animator animator;

	[System.Serializable]
	public class Transforms
	{
		public Transform right;
		public Transform left;
		public Transform center;
		public Transform headup;
		public Transform missile;
        public Transform effect;
	}

	/// <summary>
	/// Ids follow ReplayAircraftAction.AnimationTrigger; 0 or any other id triggers nothing.
	/// </summary>
	public override void SetAnimation(int id)
	{
        if (id == 1)
        {
            animator.SetTrigger("Damage");
        }
        else if (id == 2)
        {
            animator.SetTrigger("Evade");
        }
        else if (id == 3)
        {
            animator.SetTrigger("Die");
        }
	}

	/// <summary>
	/// Each read picks a new point: Random.Range with ints excludes 3, so lastPos is 0, 1 or 2.
	/// </summary>
	public override Transform Hit{
        get
        {
            lastPos = Random.Range(0, 3);
            return GetHitTransform();
        }
    }

    public override Transform LastHit
    {
        get
        {
            return GetHitTransform();
        }
    }

    private Transform GetHitTransform()
    {
        if (lastPos == (int)HitPos.right)
        {
            return transforms.right;
        }
        else if (lastPos == (int)HitPos.center)
        {
            return transforms.center;
        }
        else
        {
            return transforms.left;
        }
    }

    /// <summary>
    /// Returns the last hit point the first time that point is asked for, and null afterwards. With
    /// lastPos 2 the bit is 4, so attachedFlag goes 0 → 4 and a second read returns null. The
    /// addition only runs when the bit is clear, so it acts as setting the bit.
    /// </summary>
    public override Transform Damage
	{
		get
		{
            int i = lastPos;
            
            if ((attachedFlag & (1 << i)) > 0)
			{
				return null;
			}
            attachedFlag += (1 << i);
            
            return GetHitTransform();
		}
	}

	public override Transform Effect
	{
		get
		{
            return transforms.effect;
		}
	}

    public override Transform Headup
    {
        get
        {
            return transforms.headup;
        }
    }
    public override Transform Missile { get { return transforms.missile; } }
}
