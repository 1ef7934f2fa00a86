/**
 * COMMON STRUCT
 */


namespace PROTOCOL.COMMON
{
    /// <summary>
    /// An item given by type, kind and count, all zero until assigned.
    /// </summary>
    public class ITEM_INFO
    {
        public int  ItemType    = 0;
        public int  ItemKind    = 0;
        public int  ItemNum     = 0;
    }
}
