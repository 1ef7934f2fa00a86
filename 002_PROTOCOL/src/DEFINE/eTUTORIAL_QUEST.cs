// Written from its callers: only the members they read.
namespace DEFINE
{
    public static class eTUTORIAL_QUEST
    {
        public const int FirstDefence_CrystalAlter = 0;
        public const int FirstDefence_Field = 1;
        public const int FirstDefence_BrokenWall = 2;
        public const int FirstDefence_Result = 3;
    }
}
