/*
 * Stores a ship group ID set through SetFleetCommandEvent and, on click, looks up that group's
 * fleet command on the master field map and hands it to the camera controller.
 */
using UnityEngine;

public class FleetCommandEvent : MonoBehaviour {
    FleetCommand fieldFleetCommand = null;

    /// <summary>
    /// -1 until SetFleetCommandEvent is called.
    /// </summary>
    long _shipGroupID = -1;

    // Update is called once per frame
    void Update () {
	
	}

    public void SetFleetCommandEvent(long shipGroupID)
    {
        _shipGroupID = shipGroupID;
    }

    void OnClick()
    {
        FieldMapMono field = FieldMapManager.Get(GameLogic.Field.FieldType.Master);
        fieldFleetCommand = field.GetFleetCommand(_shipGroupID);
        if (fieldFleetCommand == null) return;

        GameLogic.Field.FieldFleetBuilder info = fieldFleetCommand.GetFieldFleetBuilder();

        GameCameraController.Instance.SetFieldFleetCommand(fieldFleetCommand);
    }
}
