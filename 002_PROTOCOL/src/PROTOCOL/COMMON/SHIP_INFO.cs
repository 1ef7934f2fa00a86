/*
 * Holds one ship's identity, kind, durability, group, carrier, position, status and name. The
 * FlatBuffers Set copies every field except ShipPositionIndex. The value Set writes every field
 * and gives defaults for all but the ID and the kind.
 */
namespace PROTOCOL.COMMON
{
    public class SHIP_INFO
    {
        public long  shipUID            = 0;
        public int   ShipKind         = 0;
        public int   ShipDuarbility         = 0;   
        public long  ShipGroupID;
        public long CarrierID = 0;
        public short ShipPositionIndex = 0;
        public byte  Status           = 0;
        public string ShipName = string.Empty;

        public SHIP_INFO( )
        {
        }

        public void Set( PROTOCOL.FLATBUFFERS.SHIP_BASE i_info )
        {
            shipUID			= i_info.ShipID;
            ShipKind		= i_info.ShipKind;
            ShipDuarbility	= i_info.ShipDuarbility;
            ShipGroupID		= i_info.ShipGroupID;
            CarrierID = i_info.CarrierID;
            // ShipStatus from the message is narrowed to byte.
            Status			= ( byte )i_info.ShipStatus;
            // An empty name in the message leaves ShipName unchanged, so a reused instance keeps
            // its previous name.
            if( i_info.ShipNameLength > 0 )
            {
                ShipName   = TKString.BytesString( i_info.GetShipNameBytes() );
            }
        }

        /// <summary>
        /// If durability is omitted it defaults to 1, not 0.
        /// </summary>
        public void Set(long shipUID, int ShipKind, int ShipDuarbility = 1, long ShipGroupID = 0, long CarrierID = 0, 
            byte Status = 0, string shipName = "", short ShipPositionIndex = 0)
        {
            this.shipUID = shipUID;
            this.ShipKind = ShipKind;
            this.ShipDuarbility = ShipDuarbility;
            this.ShipGroupID = ShipGroupID;
            this.CarrierID = CarrierID;
            this.Status = Status;
            this.ShipName = shipName;
            this.ShipPositionIndex = ShipPositionIndex;
        }

    }
}
