// Written from its callers: only the members they read.
namespace DEFINE
{
    /// <summary>An isle kind is FIRST_INDEX plus its level: level 1 is the first island kind.</summary>
    public static class ISLE_BUILD_INDEX
    {
        public const int FIRST_INDEX = (int)Recycler.KIND_OBJ.F_Island_01 - 1;
    }
}
