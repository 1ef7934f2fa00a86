/*
 * Two serializable bunker grid entries each hold one Ship or one Squadron. SetData sets the index,
 * the unit and the slot state in a single call.
 */
using UnityEngine;

[System.Serializable]
public class GridItem_BunkerUnitInfo_Ship : GridItem_BunkerUnitInfo
{
	public Ship m_Ship = new Ship ();

	public void SetData (int idx, Ship ship, GridItem_Type Type)
	{
		m_ItemIndex = idx;
		m_Ship = ship;
		m_Type = Type;
	}
}

[System.Serializable]
public class GridItem_BunkerUnitInfo_Squadron : GridItem_BunkerUnitInfo
{
	public Squadron m_Squadron = new Squadron ();

	public void SetData (int idx, Squadron squadron, GridItem_Type Type)
	{
		m_ItemIndex = idx;
		m_Squadron = squadron;
		m_Type = Type;
	}
}
