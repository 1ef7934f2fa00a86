/*
 * Holds a position and elapsed time; private Clear zeroes both.
 */
using UnityEngine;
public class DebugLogFxTail
{
	public Vector3 pos = Vector3.zero;

	public float ElapsedTime;

	private void Clear()
	{
		this.pos = Vector3.zero;
		this.ElapsedTime = 0f;
	}
}
