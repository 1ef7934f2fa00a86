// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum WORK_COMMANDTYPE
    {
        cWORK_COMMANDTYPE_UPGRADE_PET = 0,
        cWORK_COMMANDTYPE_UPGRADE = 1,
        cWORK_COMMANDTYPE_MAINTENANCE = 2,
    }
}
