/// <summary>
/// Building levels the build menus compare with: MAX is the top level, 24, from which a building
/// offers no upgrade and its work button moves up a slot (the other menus write 24 as a number).
/// </summary>
public class DB_BuildingLevelInfo
{
    public enum LEVEL
    {
        MAX = 24,
    }
}
