/*
 * Holds a passive skill granted by a ship upgrade.
 */
namespace PROTOCOL.COMMON
{
	public class SHIP_UPGRADE_PASSIVE_SKILL
	{
		public int Kind;
		public int ShipKind;
		public int UpgradeType;
		public int BuffID;
		public int BuffLevel;
	}
}
