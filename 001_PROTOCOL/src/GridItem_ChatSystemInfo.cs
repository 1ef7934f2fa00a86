/// <summary>
/// Row data of GridItem_ChatSystem: one chat line. The row keeps the height its open extras add
/// in the base Offset.
/// </summary>
public class GridItem_ChatSystemInfo : InfinityGridItemInfo
{
    public PROTOCOL.COMMON.CHAT_INFO chat;

    public GridItem_ChatSystemInfo(PROTOCOL.COMMON.CHAT_INFO chat)
    {
        this.chat = chat;
    }
}
