using System;
using System.Collections;
using System.Collections.Generic;
using DEFINE;
using UnityEngine;

/// <summary>
/// Launches a ship skill's missiles when its object turns on: fireCount missiles, a short random
/// gap apart, from the launch points in turn, at the targets in turn. The first missile at each
/// target carries that target's arrive action, hit type and replay missile info; the others only
/// fly. A blocked launch (OnBlockMissileAction) makes every missile that would not hit miss.
/// </summary>
public class ShipSkillLauncher : MonoBehaviour
{
	public GameObject missileObject;
	public Transform[] launchPoints = new Transform[1];
	public List<Transform> targetLists = new List<Transform>();
	public List<Action> m_ArriveActionList = new List<Action>();
	public List<GameDefine.eCOMBAT_HIT_TYPE> m_MissileHitType = new List<GameDefine.eCOMBAT_HIT_TYPE>();
	public List<ReplayScenePhase2MissileInfo> m_MissileDataInfo = new List<ReplayScenePhase2MissileInfo>();
	public GameDefine.eSHIP_SKILL_KIND m_eSkillKind;
	public int fireCount = 1;
	public Vector2 intervalRange = new Vector2(0.05f, 0.15f);

	private readonly List<P2ShipSkillVerticalMissile> launched = new List<P2ShipSkillVerticalMissile>();
	private Coroutine fireRoutine;

	private void OnEnable()
	{
		launched.Clear();
		fireRoutine = StartCoroutine(FireMissiles());
	}

	private void OnDisable()
	{
		fireRoutine = null;
	}

	private IEnumerator FireMissiles()
	{
		if (missileObject == null || targetLists.Count == 0 || launchPoints == null || launchPoints.Length == 0)
			yield break;

		int count = Mathf.Max(fireCount, targetLists.Count);
		for (int i = 0; i < count; i++)
		{
			Transform launchPoint = launchPoints[i % launchPoints.Length];
			int targetIndex = i % targetLists.Count;
			Transform target = targetLists[targetIndex];
			if (launchPoint == null || target == null)
				continue;

			GameObject copy = Instantiate(missileObject, launchPoint.position, launchPoint.rotation);
			P2ShipSkillVerticalMissile missile = copy.GetComponent<P2ShipSkillVerticalMissile>();
			if (missile != null)
			{
				missile.target = target;
				missile.launchPoint = launchPoint;
				if (i == targetIndex)
				{
					missile.m_ArriveAction = targetIndex < m_ArriveActionList.Count ? m_ArriveActionList[targetIndex] : null;
					if (targetIndex < m_MissileHitType.Count)
						missile.m_HitType = m_MissileHitType[targetIndex];
					if (targetIndex < m_MissileDataInfo.Count && m_MissileDataInfo[targetIndex] != null)
						m_MissileDataInfo[targetIndex].SetSkillMissileTransform(copy.transform);
				}
				else
				{
					missile.m_ArriveAction = null;
					missile.m_HitType = targetIndex < m_MissileHitType.Count ? m_MissileHitType[targetIndex] : missile.m_HitType;
				}
				launched.Add(missile);
			}
			copy.SetActive(true);

			if (i < count - 1)
				yield return new WaitForSeconds(UnityEngine.Random.Range(intervalRange.x, intervalRange.y));
		}
		fireRoutine = null;
	}

	/// <summary>
	/// The launch is blocked: no more missiles go, and each one in flight that would not hit
	/// misses after the interval.
	/// </summary>
	public IEnumerator OnBlockMissileAction(float fInterval)
	{
		if (fireRoutine != null)
		{
			StopCoroutine(fireRoutine);
			fireRoutine = null;
		}

		for (int i = 0; i < launched.Count; i++)
		{
			P2ShipSkillVerticalMissile missile = launched[i];
			if (missile != null && missile.m_HitType != GameDefine.eCOMBAT_HIT_TYPE.HIT)
				missile.StartCoroutine(missile.MissileMiss(fInterval));
		}
		yield return null;
	}
}
