using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sails a replay ship through its rally guide points in order: it speeds up to its top speed,
/// turns towards the next point at a limited rate, and slows down to stop at the last one. The
/// wave under the hull grows with the share of the top speed it sails at.
/// </summary>
public class ReplayShipMovement : MonoBehaviour
{
	public List<Transform> TargetRalleyList = new List<Transform>();

	public float m_fMaxSpeed = 10f;
	public float m_fAcceleration = 5f;
	public float m_fTurnSpeed = 90f;
	public float m_fArriveDistance = 1f;

	private FXparticleSizeController m_WaveParticleController;
	private bool m_bMoving;
	private int m_iTargetIndex;
	private float m_fSpeed;

	public void SetWaveParticleContorller(FXparticleSizeController controller)
	{
		m_WaveParticleController = controller;
		UpdateWave();
	}

	public void ShipMovementStart()
	{
		m_bMoving = true;
	}

	public void ShipMovementStop()
	{
		m_bMoving = false;
		m_fSpeed = 0f;
		UpdateWave();
	}

	void Update()
	{
		if (!m_bMoving)
			return;

		while (m_iTargetIndex < TargetRalleyList.Count && TargetRalleyList[m_iTargetIndex] == null)
			m_iTargetIndex++;

		if (m_iTargetIndex >= TargetRalleyList.Count)
		{
			ShipMovementStop();
			return;
		}

		Vector3 target = TargetRalleyList[m_iTargetIndex].position;
		Vector3 toTarget = target - transform.position;
		toTarget.y = 0f;
		float distance = toTarget.magnitude;

		if (distance <= m_fArriveDistance)
		{
			m_iTargetIndex++;
			return;
		}

		Quaternion look = Quaternion.LookRotation(toTarget);
		transform.rotation = Quaternion.RotateTowards(transform.rotation, look, m_fTurnSpeed * Time.deltaTime);

		// The last point is approached slowing down, so the ship stops on it.
		float topSpeed = m_fMaxSpeed;
		if (m_iTargetIndex == TargetRalleyList.Count - 1 && m_fAcceleration > 0f)
			topSpeed = Mathf.Min(topSpeed, Mathf.Sqrt(2f * m_fAcceleration * distance));
		m_fSpeed = Mathf.MoveTowards(m_fSpeed, topSpeed, m_fAcceleration * Time.deltaTime);

		float step = Mathf.Min(m_fSpeed * Time.deltaTime, distance);
		transform.position += transform.forward * step;
		UpdateWave();
	}

	private void UpdateWave()
	{
		if (m_WaveParticleController != null)
			m_WaveParticleController.UpdateParticleSize(m_fMaxSpeed > 0f ? m_fSpeed / m_fMaxSpeed : 0f);
	}
}
