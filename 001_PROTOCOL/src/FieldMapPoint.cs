/*
 * On click, converts this object's minimap position to field coordinates and force-moves the user
 * there.
 */
using UnityEngine;

public class FieldMapPoint : MonoBehaviour {
	void Start ()
    {
	}
	
	void Update ()
    {
	}

    void OnClick()
    {
        NrTSingleton<User>.Instance.ForceMoveFieldStage(FieldMapContoller.TransformToField(transform.position));
    }
}
