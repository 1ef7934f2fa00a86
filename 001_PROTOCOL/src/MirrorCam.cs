/*
 * Mirrors the main camera's image left to right by negating the projection's x scale before
 * culling, and inverts triangle culling while rendering; OnDisable restores both.
 */
using UnityEngine;

public class MirrorCam : MonoBehaviour
{
	void Start()
	{
	}

	void Update()
	{
		
	}

	private void OnDisable ()
	{
		UnityEngine.GL.invertCulling = false;
		Camera c = Camera.main;
		c.ResetWorldToCameraMatrix();
		c.ResetProjectionMatrix();
	}

	private void OnPreCull()
	{
		Camera c = Camera.main;
		c.ResetWorldToCameraMatrix();
		c.ResetProjectionMatrix();
		c.projectionMatrix = c.projectionMatrix * Matrix4x4.Scale(new Vector3(-1,1,1));
	}

	private void OnPreRender()
	{
		UnityEngine.GL.invertCulling = true;
		return;
	}
	private void OnPostRender()
	{
		UnityEngine.GL.invertCulling = false;
		return;
	}
}
