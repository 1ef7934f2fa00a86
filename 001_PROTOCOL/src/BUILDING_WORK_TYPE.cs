namespace PROTOCOL.GAME
{
	/// <summary>
	/// The equipment part a workshop craft works on, numbered as the parts are
	/// (PublicUIMethod.GetEquipPartName: 1 head, 2 body, 3 hand, 4 foot, 5 weapon, 6 accessory).
	/// </summary>
	public enum BUILDING_WORK_TYPE
	{
		INDUSTRY_HEAD = 1,
		INDUSTRY_BODY = 2,
		INDUSTRY_ARM = 3,
		INDUSTRY_LEG = 4,
		INDUSTRY_WEAPON = 5,
		INDUSTRY_BACK = 6,
	}
}
