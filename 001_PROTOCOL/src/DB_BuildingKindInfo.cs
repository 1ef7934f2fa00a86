/// <summary>
/// Territory building kinds the build menus name, as TerritoryBuildingController numbers them when
/// it picks each building's headup (13 warehouse, 15 watchtower, 23 workshop, 53 market).
/// </summary>
public class DB_BuildingKindInfo
{
    public enum KIND
    {
        WAREHOUSE = 13,
        WATCHTOWER = 15,
        WORKSHOP = 23,
        TRADERS_GUILD = 53,
    }
}
