public class GridItem_GuildSettingInfo : InfinityGridItemInfo
{
    /// <summary>
    /// 标题名字
    /// </summary>
    public string ItemTitle;

    /// <summary>
    /// 对应列表中的一行显示的信息
    /// </summary>
    public GridSettingItemType ItemType;

    /// <summary>
    /// 对应每行的类型
    /// </summary>
    public enum GridSettingItemType
    {
        /// <summary>
        /// Members take values 0 to 4 in declaration order, so reordering them changes their
        /// integer values.
        /// </summary>
        Name, // 名字
        Declare, // 宣言
        Recruit, // 招募
        Language, // 语言
        NationalFlag, // 国旗
    }


    public GridItem_GuildSettingInfo(int pExtWndsIndex, string pTitle, GridSettingItemType pItemType)
    {
        // ExtWndIndex is not declared in this class, so it is inherited from InfinityGridItemInfo.
        ExtWndIndex = pExtWndsIndex;
        ItemTitle = pTitle;
        ItemType = pItemType;
    }
}
