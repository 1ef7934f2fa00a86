// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eINVEN_ITEM_TYPE
    {
        EIIT_TREASURE = 0,
    }
}
