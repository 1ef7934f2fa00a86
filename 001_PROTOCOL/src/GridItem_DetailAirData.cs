/*
 * Bundles a squadron with the flags the detail row needs. The row's SetActiveDetail writes back to
 * selected, and a false inRange turns on the out-of-range marker. Tier and SquadronID read
 * straight from the squadron, so it must not be null.
 */
using Datas;
using DEFINE;

using UnityEngine;

public class GridItem_DetailAirData : GridItemData
{     
    public Squadron squadron;        
    public bool selected;
    public int AirMax;
    public int AirForce;
    public bool inRange;

    public GridItem_DetailAirData(Squadron squadron, bool selected, int airMax, int airForce, bool inRange)
    {
        this.squadron = squadron;
        this.selected = selected;
        this.AirMax = airMax;
        this.AirForce = airForce;
        this.inRange = inRange;
    }
    public int Tier
    {
        get
        {
            return squadron.GetTier();
        }
    }

    public long SquadronID
    {
        get
        {
            return squadron.m_lSquadronID;
        }
    }
}
