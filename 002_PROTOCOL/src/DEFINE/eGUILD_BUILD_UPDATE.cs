// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eGUILD_BUILD_UPDATE
    {
        BUILD_DROP = 0,
    }
}
