/// <summary>
/// Row data of GridItem_Note_Monster: one hunting report mail.
/// </summary>
public class GridItem_Note_MonsterInfo : InfinityGridItemInfo
{
    public PROTOCOL.COMMON.MAIL_HUNTING_INFO HuntingInfo;

    public GridItem_Note_MonsterInfo(PROTOCOL.COMMON.MAIL_HUNTING_INFO huntingInfo)
    {
        HuntingInfo = huntingInfo;
    }
}
