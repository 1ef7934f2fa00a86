/*
 * Holds a carrier's ID, kind, durability, status, level and position. The constructor sets every
 * field to 0 except the level.
 */
using DEFINE;
using PROTOCOL.FLATBUFFERS;

namespace PROTOCOL.COMMON
{
	public class CARRIER_INFO
	{
		public long CarrierID;
		public int CarrierKind;
		public int CarrierDuarbility;
		public int CarrierMaxRepaireDuarbility;
		public int CarrierStatus;
		public int CarrierLevel;
		public int CarrierPosition;
		
		public CARRIER_INFO()
		{
			CarrierID = 0;
			CarrierKind = 0;
			CarrierDuarbility = 0;
			CarrierMaxRepaireDuarbility = 0;
			CarrierStatus = 0;
			// Level starts at 1 rather than 0.
			CarrierLevel = 1;
			CarrierPosition = 0;
		}
	}
}
