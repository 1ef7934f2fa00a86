// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum CHAT_MSGTYPE
    {
        COORD = 0,
    }
}
