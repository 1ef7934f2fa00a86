/*
 * Plays the AnimName state on layer 0 from a random normalized time between 0 and 1.
 */
using UnityEngine;

public class Animcon_RandomStart : MonoBehaviour {
	public string AnimName = "--AniName";

	void Start () {
		Animator anim = GetComponent<Animator>();
		float ranDefaultAnimPos = Random.Range(0.0f, 1.0f);
		anim.Play(AnimName, 0, ranDefaultAnimPos);
	}
}
