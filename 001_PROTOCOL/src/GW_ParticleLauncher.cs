/*
 * Holds a launcher particle system, a splatter system and a bullet-hole prefab; EmitAtLocation
 * turns one particle collision event into a hole parented to CollisionOBJ plus a three-particle
 * splatter at the same spot.
 */
using UnityEngine;
using System.Collections.Generic;

public class GW_ParticleLauncher : MonoBehaviour {

	public ParticleSystem particleLauncher;

	public ParticleSystem splatterParticles;
	List<ParticleCollisionEvent> collisionEvents;



	public GameObject CollisionOBJ;
	public GameObject obj_bulletHole;
	public float BullHoleSizeMax;
	public float BullHoleSizeMin;

	public List<GameObject> List_cloneholes ;

	// Use this for initialization
	void Start () {
		particleLauncher = GetComponent<ParticleSystem>();
		collisionEvents = new List<ParticleCollisionEvent>();

		List_cloneholes = new List<GameObject>();
	}

	private void OnParticleCollision(GameObject Collobj)
	{
	}

	/// <summary>
	/// Places the clone at the hit point facing along the surface normal, and moves the splatter
	/// system to the same pose before emitting.
	/// </summary>
	void EmitAtLocation (ParticleCollisionEvent particleCollisionEvent ) 
	{
		GameObject tempHole = Instantiate(obj_bulletHole);

		Vector3 temBullHoleSize = obj_bulletHole.transform.localScale;

		tempHole.transform.position = particleCollisionEvent.intersection;
		tempHole.transform.rotation = Quaternion.LookRotation (particleCollisionEvent.normal);



		// One random value in BullHoleSizeMin..BullHoleSizeMax is used on all three axes, so a
		// pick of 0.3 gives a uniform scale of (0.3, 0.3, 0.3).
		temBullHoleSize.x = Random.Range(BullHoleSizeMin, BullHoleSizeMax);
		temBullHoleSize.y = temBullHoleSize.x;
		temBullHoleSize.z = temBullHoleSize.x;

		tempHole.transform.localScale = temBullHoleSize;

		tempHole.transform.parent = CollisionOBJ.transform;
		tempHole.SetActive(true);
		// List_cloneholes keeps every spawned hole; Start replaces it with an empty list.
		List_cloneholes.Add (tempHole);

		splatterParticles.transform.position = particleCollisionEvent.intersection;
		splatterParticles.transform.rotation = Quaternion.LookRotation (particleCollisionEvent.normal);
		splatterParticles.Emit (3);
	}

	void Update()
	{
	}
}
