using UnityEngine;

/// <summary>
/// A vehicle slot marker of the territory (Vehicle_Plate_01 to _03): its slot number and whether a
/// vehicle has been placed on it.
/// </summary>
public class TerritoryVehicleEmptyDummy : MonoBehaviour
{
	public bool setPosition;

	int _posIndex = -1;
	public int PosIndex
	{
		get { return _posIndex; }
		set { _posIndex = value; }
	}
}
