// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum MAILBOX_MODE
    {
        MODE_SELECT = 0,
        MODE_OPEN = 1,
    }
}
