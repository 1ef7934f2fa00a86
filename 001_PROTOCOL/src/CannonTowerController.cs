using System.Collections;
using UnityEngine;

/// <summary>
/// A guild cannon tower on the world field. Showing its range makes it the current tower (the one
/// the player's launch order goes to); the launch reply plays its firing, and a launch notice
/// turns its head to the target fleet, fires and shows the hit on that fleet.
/// </summary>
public class CannonTowerController : MonoBehaviour
{
	private const Recycler.KIND_OBJ KIND_FIRE = Recycler.KIND_OBJ.FX_Field_CannonTower_Attack;
	private const Recycler.KIND_OBJ KIND_HIT = Recycler.KIND_OBJ.FX_Field_ShipHit;

	public static CannonTowerController CurCannonTowerController;

	public GameObject RangeEffect;
	public Transform Head;
	public Transform Muzzle;
	public float TurnTime = 0.5f;
	public float FlightTime = 0.6f;

	void OnDisable()
	{
		if (CurCannonTowerController == this)
			CurCannonTowerController = null;
	}

	/// <summary>
	/// Shows or hides the tower's range; the tower whose range shows is the current one.
	/// </summary>
	public void OnEffect(bool visible)
	{
		if (RangeEffect != null)
			RangeEffect.SetActive(visible);

		if (visible)
			CurCannonTowerController = this;
		else if (CurCannonTowerController == this)
			CurCannonTowerController = null;
	}

	/// <summary>
	/// The firing of a launch the player ordered.
	/// </summary>
	public void DirectionEffect()
	{
		Fire();
	}

	public void Recv_GS_FIELD_CANNON_LAUNCH_NFY(FleetCommand target)
	{
		if (target == null || target.followTarget == null || !gameObject.activeInHierarchy)
			return;

		StartCoroutine(LaunchAt(target.followTarget.transform));
	}

	private IEnumerator LaunchAt(Transform target)
	{
		Transform head = Head != null ? Head : transform;
		Vector3 look = target.position - head.position;
		look.y = 0f;
		if (look.sqrMagnitude > 0f)
		{
			Quaternion from = head.rotation;
			Quaternion to = Quaternion.LookRotation(look);
			for (float t = 0f; t < TurnTime; t += Time.deltaTime)
			{
				head.rotation = Quaternion.Slerp(from, to, t / TurnTime);
				yield return null;
			}
			head.rotation = to;
		}

		Fire();
		yield return new WaitForSeconds(FlightTime);

		if (target != null)
		{
			GameObject hit = FXManager.Instance.AcquireInstance(KIND_HIT, null, true, 2f, -1);
			if (hit != null)
				hit.transform.position = target.position;
		}
	}

	private void Fire()
	{
		Transform muzzle = Muzzle != null ? Muzzle : transform;
		GameObject fx = FXManager.Instance.AcquireInstance(KIND_FIRE, muzzle.gameObject, true, 2f, -1);
		if (fx != null)
		{
			fx.transform.localPosition = Vector3.zero;
			fx.transform.localRotation = Quaternion.identity;
		}
		AudioManager.Instance.Play3DSound(gameObject, "battle" + Random.Range(1, 4).ToString("D2"), false, 3, 20, 1f, 0f);
	}
}
