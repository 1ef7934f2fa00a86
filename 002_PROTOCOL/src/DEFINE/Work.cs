// Written from its callers: only the members they read.
namespace DEFINE
{
    public static class Work
    {
        /// <summary>A work is typed by the command that runs it.</summary>
        public enum TYPE
        {
            /// <summary>
            /// Reuses the command's numeric value, so casting between TYPE and
            /// GameDefine.eCOMMAND_TYPE needs no lookup.
            /// </summary>
            CARRIER_REPAIR = GameDefine.eCOMMAND_TYPE.CARRIER_REPAIR_TYPE,
        }
    }
}
