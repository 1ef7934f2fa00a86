using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A territory figure (a supply crate, a troop) walking a route of way points: it starts after a
/// delay, walks Offset to the side of the route, tells each way point it passes, loops as
/// loopType and loopCount say (-1 for ever, 0 or 1 once), and at the end calls onComplete and,
/// if destroyWhenComplete, goes back to its recycle pool. It fades in and out by its renderers'
/// alpha.
/// </summary>
public class TerritoryUnitMovementEx : TerritoryUnitMovement
{
	public Action onComplete;
	public Action<int> onWaypointChange;

	public int itemKind;
	public int itemCount;
	public int unitClass;
	public int unitCount;

	public float animatorSpeed = 1f;
	public float Offset;
	public bool enableCurveRotation;
	public DG.Tweening.LoopType loopType = DG.Tweening.LoopType.Restart;
	public int loopCount;
	public bool destroyWhenComplete;

	private Vector3[] wayPoints = new Vector3[0];
	private int loopsDone;
	private int lastWaypoint;
	private Coroutine fade;

	protected override float SideOffset => Offset;

	public void Play(Transform[] waypoints, bool fromBegin, float delay)
	{
		List<Vector3> positions = new List<Vector3>();
		for (int i = 0; waypoints != null && i < waypoints.Length; i++)
		{
			if (waypoints[i] != null)
				positions.Add(waypoints[i].position);
		}
		wayPoints = positions.ToArray();
		SetPathType(enableCurveRotation ? DG.Tweening.PathType.CatmullRom : DG.Tweening.PathType.Linear);
		SetPoints(wayPoints);
		loopsDone = 0;
		lastWaypoint = 0;

		foreach (Animator animator in GetComponentsInChildren<Animator>())
			animator.speed = animatorSpeed;

		if (fromBegin)
			Place();
		StartCoroutine(StartAfter(delay));
	}

	private IEnumerator StartAfter(float delay)
	{
		if (delay > 0f)
			yield return new WaitForSeconds(delay);
		isPlay = points.Length > 1;
		if (!isPlay)
			Complete();
	}

	protected override void Update()
	{
		base.Update();
		if (!isPlay)
			return;

		while (lastWaypoint + 1 < wayPointDistances.Length && distance >= wayPointDistances[lastWaypoint + 1])
		{
			lastWaypoint++;
			if (onWaypointChange != null)
				onWaypointChange(lastWaypoint);
		}
	}

	protected override void OnPathEnd()
	{
		if (lastWaypoint < wayPointDistances.Length - 1)
		{
			lastWaypoint = wayPointDistances.Length - 1;
			if (onWaypointChange != null)
				onWaypointChange(lastWaypoint);
		}

		loopsDone++;
		if (loopCount < 0 || loopsDone < loopCount)
		{
			if (loopType == DG.Tweening.LoopType.Yoyo)
			{
				Array.Reverse(wayPoints);
				SetPoints(wayPoints);
			}
			distance = 0f;
			lastWaypoint = 0;
			isPlay = true;
			return;
		}
		Complete();
	}

	private void Complete()
	{
		isPlay = false;
		if (onComplete != null)
			onComplete();
		if (destroyWhenComplete)
			RecycleManager.Instance.ReleaseInstance(recycleKind, gameObject);
	}

	/// <summary>
	/// Shows the figure, fading its alpha up to 1 over duration after delay; fromTransparent
	/// starts the fade at alpha 0 rather than at the alpha it has.
	/// </summary>
	public void Show(float duration, float delay, bool fromTransparent)
	{
		gameObject.SetActive(true);
		if (fromTransparent)
			SetAlpha(0f);
		StartFade(1f, duration, delay, false);
	}

	/// <summary>
	/// Fades the figure out over duration after delay, then hides it.
	/// </summary>
	public void Hide(float duration, float delay)
	{
		StartFade(0f, duration, delay, true);
	}

	private void StartFade(float alpha, float duration, float delay, bool deactivate)
	{
		if (fade != null)
			StopCoroutine(fade);
		if (!gameObject.activeInHierarchy)
		{
			SetAlpha(alpha);
			return;
		}
		fade = StartCoroutine(Fade(alpha, duration, delay, deactivate));
	}

	private IEnumerator Fade(float alpha, float duration, float delay, bool deactivate)
	{
		if (delay > 0f)
			yield return new WaitForSeconds(delay);

		float from = GetAlpha();
		for (float t = 0f; t < duration; t += Time.deltaTime)
		{
			SetAlpha(Mathf.Lerp(from, alpha, t / duration));
			yield return null;
		}
		SetAlpha(alpha);
		fade = null;
		if (deactivate)
			gameObject.SetActive(false);
	}

	private float GetAlpha()
	{
		foreach (Renderer r in GetComponentsInChildren<Renderer>())
		{
			if (r.sharedMaterial != null)
				return r.material.color.a;
		}
		return 1f;
	}

	private void SetAlpha(float alpha)
	{
		foreach (Renderer r in GetComponentsInChildren<Renderer>())
		{
			if (r.sharedMaterial == null)
				continue;
			Color c = r.material.color;
			c.a = alpha;
			r.material.color = c;
		}
	}
}
