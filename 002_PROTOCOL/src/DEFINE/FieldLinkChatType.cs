// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum FieldLinkChatType
    {
        RALLY_EXIST = 0,
    }
}
