// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum eINVEN_ITEM_TYPE
    {
        /// <summary>
        /// The hundred-thousands of a treasure's kind: Inventory.ProcessTreasure keeps kinds
        /// 100000 to 199999 as treasures.
        /// </summary>
        EIIT_TREASURE = 1,
    }
}
