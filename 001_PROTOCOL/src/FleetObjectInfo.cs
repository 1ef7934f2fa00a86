using System.Collections.Generic;

/// <summary>
/// The make-up of a fleet the intro sends: its ship kinds, aircraft kinds and carrier level.
/// </summary>
public class FleetObjectInfo
{
    public List<int> shipKinds = new List<int>();
    public List<int> aircraftKinds = new List<int>();
    public int carrierLevel = 0;

    public void AddShip(int kind)
    {
        shipKinds.Add(kind);
    }

    public void AddAircraft(int kind)
    {
        aircraftKinds.Add(kind);
    }

    public void SetCarrierLevel(int level)
    {
        carrierLevel = level;
    }
}
