// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eKEEP_ITEM
    {
        GAMBLE_DICE = 0,
    }
}
