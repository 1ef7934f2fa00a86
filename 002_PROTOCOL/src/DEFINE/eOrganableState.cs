// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eOrganableState
    {
        Empty = 0,
        Destroy = 1,
        WrongBeginPos = 2,
        Distance = 3,
        Reparing = 4,
        Organable = 5,
    }
}
