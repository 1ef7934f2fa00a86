// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eERROR_CODE
    {
        SUCCESS = 0,
    }
}
