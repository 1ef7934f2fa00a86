/*
 * Holds one ship upgrade's kind and level, copied by Set from the FlatBuffers SHIP_UPGRADE
 * message. Fields without initializers start at 0.
 */
namespace PROTOCOL.COMMON
{
    public class SHIP_UPGRADEINFO
    {
        public long ShipUID           = 0;
        public int UpgradeKind;
        public int UpgradeLevel;

        public SHIP_UPGRADEINFO() { }

        public void Set( PROTOCOL.FLATBUFFERS.SHIP_UPGRADE i_info )
        {
            ShipUID			= i_info.ShipID;
            UpgradeKind		= i_info.UpgradeKind;
            UpgradeLevel	= i_info.UpgradeLevel;
        }
    }
}
