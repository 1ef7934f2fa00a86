/*
 * Territory-side record of a squadron: its Squadron data, position, recycle kind and aircraft
 * object. SetTerritorySquadron hands incoming data to the owned Squadron instead of replacing the
 * reference.
 */
using PROTOCOL;
using UnityEngine;

public class TerritorySquadron : TerritoryObject
{
    public Squadron m_SquadronData = new Squadron();

    public int m_iPos;

    public int m_iRecycleKind;

    public GameObject m_AircraftObject;

    public TerritorySquadron()
    {
    }

    public void SetTerritorySquadron(Squadron squadronData)
    {
        this.m_SquadronData.SetSquadronData(squadronData);
    }

    public void MakeSquadronObject(int iPos, int iRecycleKind)
    {
    }

    public void ReleaseObject()
    {
    }
}
