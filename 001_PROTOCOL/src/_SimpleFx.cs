using UnityEngine;

/// <summary>
/// An effect a field object has shown: the effect object and the recycle kind it goes back under.
/// </summary>
public class _SimpleFx
{
	public Recycler.KIND_OBJ fxKind;
	public GameObject fxGo;
}
