/*
 * Pairs a DCamComponent with a dummy: Awake initializes ControllStock, SetDummyInfo passes the
 * transform and kind to Dummy and then calls HideNear, and UndoRemoves calls UndoHideNear and then
 * Reset.
 */
using UnityEngine;

public class MonsterCam : MonoBehaviour
{
	public DCamComponent  	TargetCam;
	public DCamComponent.CamControllStock	ControllStock;
	public DummyForMonsterCam	Dummy;

	public float	Zoom = 0.0f;
	public Vector3	reviseCamPosition = Vector3.zero;

	public void Awake()
	{
		ControllStock.Init();
	}

	internal void SetDummyInfo(Transform transform, int monsterKind)
	{
		this.Dummy.SetInfo (transform, monsterKind);
		Dummy.HideNear ();
	}

	internal void UndoRemoves()
	{
		Dummy.UndoHideNear ();
		Dummy.Reset ();
	}
}
