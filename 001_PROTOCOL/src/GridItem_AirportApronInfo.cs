/*
 * Pairs a squadron with its aircraft table entry as the data for one apron grid item.
 */
using UnityEngine;



#region GridItem_AirportApronInfo

public class GridItem_AirportApronInfo : InfinityGridItemInfo
{
	public Squadron					m_Squadron				= null;
	public Datas.AircraftInfoData	m_AircraftInfo			= null;

	public GridItem_AirportApronInfo( Squadron					squadron, 
									Datas.AircraftInfoData	aircraftInfo )
	{
		m_Squadron			= squadron;
		m_AircraftInfo		= aircraftInfo;
	}
}

#endregion // GridItem_AirportApronInfo
