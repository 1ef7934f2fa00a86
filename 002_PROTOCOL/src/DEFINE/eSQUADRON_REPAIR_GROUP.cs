// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eSQUADRON_REPAIR_GROUP
    {
        CARRIER_GROUP = 0,
    }
}
