/// <summary>
/// Holds the data for one hangar grid row of three aircraft slots. Each per-slot array is sized by
/// m_ciOneLineItemCount, and the same index across the arrays refers to the same slot. Slot indexes
/// and unlock levels start at -1, and types start at eTypeMax.
/// </summary>
public class GridItem_HangarInfo : InfinityGridItemInfo
{
    public enum GridItem_ListType
    {
        eTypeLockAircraft = 0,   // 잠금중
        eTypeEmptyAircraft = 1,  // Empty
        eTypeHaveAircraft = 2,   // 보유중이다(일반적)
        eTypeNoHaveAircraft = 3,  // 보유중 아니다(일반적)
        eTypeHaveMakingAircraft = 4, // 보유중이다 제작중이다
        eTypeHaveLaunchingAircraft = 5,  // 보유중이다 출격중이다.
        eTypeNoHaveMakingAircraft = 6, // 보유중 아니다 제작중이다
        eTypeNoHaveLaunchingAircraft = 7,// 보유중 아니다 출격중이다.
        eTypeMax,
        /// <summary>
        /// An alias with the same value as eTypeHaveMakingAircraft. It is placed after eTypeMax, so
        /// eTypeMax stays equal to the count of distinct types.
        /// </summary>
        eTypeMakingAircraft = eTypeHaveMakingAircraft,
    }

    /// <summary>
    /// The explicit initializer lists below hold exactly three elements, so changing this count
    /// means changing them too.
    /// </summary>
    public const int m_ciOneLineItemCount = 3;
    public int OneLineItemCount { get { return m_ciOneLineItemCount; } }

    public int ItemIndex;
    public byte CurShowPage;
    public Datas.AircraftInfoData[] m_AircraftInfoData = new Datas.AircraftInfoData[m_ciOneLineItemCount];
    public Squadron[] m_Squadron = new Squadron[m_ciOneLineItemCount];
    public int[] m_iEachItemIndex = new int[m_ciOneLineItemCount] { -1, -1, -1 };
    public GridItem_ListType[] type = new GridItem_ListType[m_ciOneLineItemCount] { GridItem_ListType.eTypeMax, GridItem_ListType.eTypeMax, GridItem_ListType.eTypeMax };
    public bool[] m_bMaxLevel = new bool[m_ciOneLineItemCount];

    public int[] UnlockLevel = new int[m_ciOneLineItemCount] { -1, -1, -1 };
}
