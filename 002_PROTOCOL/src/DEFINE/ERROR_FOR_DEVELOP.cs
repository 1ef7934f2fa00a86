// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum ERROR_FOR_DEVELOP
    {
        RESULT_ERROR_NONE = 0,
        RESULT_ERROR_ITEM_RESOURCE_LIMIT = 1,
        RESULT_ERROR_TIME_NOT_REACHED = 2,
    }
}
