// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum TUTORIAL_PART_INDEX
    {
        PART_18 = 0,
    }
}
