using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Walks a 3D territory figure (a guild member, the lord, a support unit): it wanders to random
/// ground points near its home, one at a time; a figure on the water first swims to ground (an
/// action from water to ground). The player can pick it up and drop it on the ground, where it
/// stays, or on a building, which it walks into. It also greets and says goodbye. Ground is what
/// a downward ray finds on the "NavMesh" layer; no ground under a figure means it is on water.
/// </summary>
public class TerritoryUnitMovement3D : MonoBehaviour
{
	private const int RANDOM_TRIES = 8;

	public Action onComplete;
	public float moveSpeed = 1.5f;
	public float wanderRadius = 4f;
	public float turnSpeed = 360f;
	public string helloState = string.Empty;
	public string goodByeState = string.Empty;

	public TerritoryBuildingController enterBuildingController;
	public bool IsEnterBuilding { get; set; }
	public bool IsActionWaterToGround { get; private set; }
	public bool IsGoodBye { get; private set; }
	public bool IsHello { get; private set; }
	public bool IsPicking { get; private set; }
	public bool IsWater => !FindGround(transform.position, out Vector3 ground);

	private Animator animator;
	private Vector3 home;
	private Vector3 target;
	private bool moving;
	private GameObject accelerationEffect;

	public Animator Animator
	{
		get
		{
			if (animator == null)
				animator = GetComponentInChildren<Animator>();
			return animator;
		}
	}

	/// <summary>
	/// The figure stops, forgets what it was doing, and takes where it stands as its home.
	/// </summary>
	public void Reset()
	{
		Stop();
		StopAllCoroutines();
		IsEnterBuilding = false;
		IsActionWaterToGround = false;
		IsGoodBye = false;
		IsHello = false;
		IsPicking = false;
		enterBuildingController = null;
		home = transform.position;
	}

	public void Stop()
	{
		moving = false;
		IsActionWaterToGround = false;
	}

	public bool CanMove()
	{
		return !moving && !IsPicking && !IsEnterBuilding && !IsGoodBye && !IsHello;
	}

	/// <summary>
	/// Heads for a random ground point near home (near itself when on the water); nothing happens
	/// when no ground is found there.
	/// </summary>
	public void MoveRandomPositon()
	{
		bool onWater = IsWater;
		Vector3 centre = onWater ? transform.position : home;
		float radius = onWater ? wanderRadius * 2f : wanderRadius;
		for (int i = 0; i < RANDOM_TRIES; i++)
		{
			Vector2 r = UnityEngine.Random.insideUnitCircle * radius;
			if (FindGround(centre + new Vector3(r.x, 0f, r.y), out Vector3 ground))
			{
				IsActionWaterToGround = onWater;
				MoveTo(ground);
				return;
			}
		}
	}

	public IEnumerator MoveRandomPositonAsync(float delaySec)
	{
		yield return new WaitForSeconds(delaySec);
		if (CanMove())
			MoveRandomPositon();
	}

	public bool PickUp()
	{
		if (IsGoodBye || IsEnterBuilding || IsWater)
			return false;
		Stop();
		IsPicking = true;
		return true;
	}

	/// <summary>
	/// Drops the figure at the point: onto a building it walks into it, onto ground it stays there
	/// as its new home. A point with neither is refused.
	/// </summary>
	public bool PickOff(Vector3 point)
	{
		if (!IsPicking)
			return false;

		TerritoryBuildingController building = FindBuilding(point);
		if (building != null)
		{
			IsPicking = false;
			enterBuildingController = building;
			IsEnterBuilding = true;
			transform.position = home;
			MoveTo(building.transform.position);
			return true;
		}

		if (!FindGround(point, out Vector3 ground))
			return false;

		IsPicking = false;
		transform.position = ground;
		home = ground;
		return true;
	}

	/// <summary>
	/// The speed-up effect on the building the figure walked into (on the figure when none).
	/// </summary>
	public void PlayEffect_Acceleration(bool play)
	{
		if (accelerationEffect != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_Territory_Building_Acceleration, accelerationEffect);
			accelerationEffect = null;
		}
		if (!play)
			return;

		GameObject at = enterBuildingController != null ? enterBuildingController.gameObject : gameObject;
		accelerationEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_Territory_Building_Acceleration, at, true, 2f, -1);
	}

	public IEnumerator HelloAsync(float sec, Action onEnd)
	{
		IsHello = true;
		Stop();
		PlayState(helloState);
		yield return new WaitForSeconds(sec);
		IsHello = false;
		if (onEnd != null)
			onEnd();
	}

	public IEnumerator PlayGoodByeAsync(Action onEnd, float sec)
	{
		IsGoodBye = true;
		Stop();
		PlayState(goodByeState);
		yield return new WaitForSeconds(sec);
		if (onEnd != null)
			onEnd();
	}

	void Update()
	{
		if (!moving)
			return;

		Vector3 toTarget = target - transform.position;
		toTarget.y = 0f;
		float step = moveSpeed * Time.deltaTime;
		if (toTarget.magnitude <= step)
		{
			transform.position = new Vector3(target.x, transform.position.y, target.z);
			moving = false;
			if (onComplete != null)
				onComplete();
			return;
		}

		transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(toTarget), turnSpeed * Time.deltaTime);
		transform.position += toTarget.normalized * step;
	}

	private void MoveTo(Vector3 point)
	{
		target = point;
		moving = true;
	}

	private void PlayState(string state)
	{
		if (!string.IsNullOrEmpty(state) && Animator != null)
			Animator.Play(state, 0);
	}

	private static bool FindGround(Vector3 point, out Vector3 ground)
	{
		ground = point;
		int layer = LayerMask.NameToLayer("NavMesh");
		if (layer < 0)
			return false;

		RaycastHit hit;
		if (!Physics.Raycast(new Ray(point + Vector3.up * 50f, Vector3.down), out hit, 100f, 1 << layer))
			return false;
		ground = hit.point;
		return true;
	}

	private static TerritoryBuildingController FindBuilding(Vector3 point)
	{
		foreach (RaycastHit hit in Physics.RaycastAll(new Ray(point + Vector3.up * 50f, Vector3.down), 100f))
		{
			if (hit.collider == null)
				continue;
			TerritoryBuildingController building = hit.collider.GetComponentInParent<TerritoryBuildingController>();
			if (building != null)
				return building;
		}
		return null;
	}
}
