/*
 * Scrolls the texture offset of the particle renderer's material for the first name in
 * animProperty, using the time since Start multiplied by scrollSpeed.
 */
using UnityEngine;

public class FXUVscrollbyName : MonoBehaviour {

	public string[] animProperty;
	public Vector2 scrollSpeed = new Vector2(0f, 0f);
	public ParticleSystemRenderer Mrend;
	public float debugTime;
	float startTime;
	// Use this for initialization
	void Start ()
	{
		Mrend = this.GetComponent<ParticleSystemRenderer>();
		startTime = Time.time;
	}
	
	void FixedUpdate ()
	{
		if(animProperty.Length>0)
		{
			// Mathf.Repeat wraps the offset into 0..1; for example, 2.5 s at speed 0.4 gives 1.0,
			// which wraps to 0.
			float xOffset = Mathf.Repeat(((Time.time - startTime) * scrollSpeed[0]), 1);
			float yOffset = Mathf.Repeat(((Time.time - startTime) * scrollSpeed[1]), 1);
			Vector2 offset = new Vector2(xOffset, yOffset);
			Mrend.material.SetTextureOffset (animProperty[0], offset );
		}
	}
}
