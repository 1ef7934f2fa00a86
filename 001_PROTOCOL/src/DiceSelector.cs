/*
 * Turns this object to the preset local rotation stored for the chosen face index.
 */
using UnityEngine;

public class DiceSelector : MonoBehaviour
{
	public int faceIndex;

	public Vector3[] offsetRotations = new Vector3[6];

	public void SetFaceIndex(int index)
	{
		faceIndex = index;
		base.transform.localEulerAngles = offsetRotations[index];
	}
}
