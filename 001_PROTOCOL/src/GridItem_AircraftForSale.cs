/*
 * Declares an aircraft grid item that adds nothing to InfinityGridItem.
 */
using UnityEngine;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using PROTOCOL;

public class GridItem_AircraftForSale : InfinityGridItem
{
	public GridItem_AircraftForSale()
	{
	}
}
