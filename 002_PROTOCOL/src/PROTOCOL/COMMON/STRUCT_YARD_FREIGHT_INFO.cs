/*
 * Tracks the freight loaded on a ship group and on a carrier: type, kind, current and maximum
 * load, and four casualty counters. Every Set copies only the five freight fields, so totalcount,
 * deadcount, injuredcount and survivedcount keep their values through any Set and must be assigned
 * separately.
 */
using System;

namespace PROTOCOL.COMMON
{
    public class ARMY_FREIGHT_INFO
    {
        public long ShipGroupID;
        public int  freightType;
        public int  freightKind;
        public int  curLodage;
        public int  maxLodage = 0;
        public int totalcount = 0;
        public int deadcount = 0;
        public int injuredcount = 0;
        public int survivedcount = 0;

        /// <summary>
        /// Starts all four counters at 0, whatever load is passed in.
        /// </summary>
        public ARMY_FREIGHT_INFO(long ShipGrpID, int Type, int Kind, int Count, int MaxCount)
        {
            ShipGroupID     = ShipGrpID;
            freightType     = Type;
            freightKind     = Kind;
            curLodage       = Count;
            maxLodage       = MaxCount;
            totalcount = 0;
            deadcount = 0;
            injuredcount = 0;
            survivedcount = 0;
        }

        /// <summary>
        /// Changes kind and load only when ShipGrpID matches this group. Any other ID is ignored
        /// without notice, and type and maximum load never change here.
        /// </summary>
        public void Update( long ShipGrpID, int kind, int count)
        {
            if (this.ShipGroupID == ShipGrpID)
            {
                this.freightKind = kind;
                this.curLodage = count;
                
            }

        }

        public void Set(PROTOCOL.FLATBUFFERS.ARMY i_info)
        {
            ShipGroupID         = i_info.ShipGroupID;
            freightType			= i_info.FreightType;
            freightKind			= i_info.FreightKind;
            curLodage			= i_info.CurLodage;
            maxLodage			= i_info.MaxLodage;
        }

        /// <summary>
        /// Copying from another instance does not bring over its counters.
        /// </summary>
        public void Set( ARMY_FREIGHT_INFO i_info )
        {
            ShipGroupID  = i_info.ShipGroupID;
            freightType  = i_info.freightType;
            freightKind  = i_info.freightKind;
            curLodage    = i_info.curLodage;
            maxLodage    = i_info.maxLodage;
        }
    }

	public class CARRIER_FREIGHT_INFO
	{
        public long carrierID;
        public int  freightType;
        public int  freightKind;
        public int  curLodage;
        public int  maxLodage;
        public int totalcount = 0;
        public int deadcount = 0;
        public int injuredcount = 0;
		public int survivedcount = 0;

		/// <summary>
		/// Fields without initializers start at 0.
		/// </summary>
		public CARRIER_FREIGHT_INFO()
		{
		}

		public void Set(PROTOCOL.FLATBUFFERS.CARRIER_FREIGHT i_info)
		{
            carrierID			= i_info.CarrierID;
            freightType			= i_info.FreightType;
            freightKind			= i_info.FreightKind;
            curLodage			= i_info.CurLodage;
            maxLodage			= i_info.MaxLodage;
		}
	}
}
