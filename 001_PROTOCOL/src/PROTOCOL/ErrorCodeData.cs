// Written from its callers: only the members they read.
namespace PROTOCOL
{
    public static class ErrorCodeData
    {
        /// <summary>
        /// Result codes of the acks. 6064 is the one the other handlers answer with the
        /// resource capacity box (MessageBoxDlg.Open_ResourceCapacityLimit).
        /// </summary>
        public enum DEFINE
        {
            LIMIT_RESOURCE = 6064,
        }
    }
}
