// Written from its callers: only the members they read.
namespace DEFINE
{
    public static class GameDataLimitCount
    {
        public enum Type
        {
            BUILD_CONSTRUCTION = 0,
            BUILD_MAINTENANCE = 1,
        }
    }
}
