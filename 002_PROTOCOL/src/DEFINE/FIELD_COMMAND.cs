// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum FIELD_COMMAND
    {
        FIELD_COMMAND_RECONNAISSANCE = 0,
    }
}
