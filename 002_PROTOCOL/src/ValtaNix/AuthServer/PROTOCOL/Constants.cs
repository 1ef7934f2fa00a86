/*
 * Collects auth-protocol sizes as constants. The packet structs repeat the same numbers as
 * literals in their Length attributes (37, 65, 129, 513, 5121), so changing a value here does not
 * change those fields.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public static class Constants
    {
        public const ushort HEADER_SIZE = 5;
        public const ushort HEADER_EX_SIZE = 7;
        /// <summary>
        /// 65535 is ushort.MaxValue, the largest value a ushort size field can hold.
        /// </summary>
        public const ushort PACKET_MAX_SIZE = 65535;
        public const byte CHK1 = 94;
        public const byte CHK2 = 124;
        public const int LENGTH_USER_ID = 129;
        public const int LENGTH_USER_PW = 41;
        public const int LENGTH_USER_PW_SHA = 65;
        public const int LENGTH_HASH_ID = 41;
        public const int LENGTH_PUSH_TOKEN = 513;
        public const int LENGTH_AUTH_KEY = 37;
        public const int LENGTH_OTP_KEY = 37;
        public const int LENGTH_WORLDLIST = 17;
        public const int LENGTH_SERVERLIST_INFO = 26;
        public const int LENGTH_WORLD_TYPE = 6;
        public const int LENGTH_EXTRADATA = 5121;
        public const int LENGTH_SECTION = 65;
        public const int LENGTH_COLUMN = 65;
        public const int LEN_IP = 16;
        public const int LENGTH_MAINTENANCE_MSG = 65;
        public const int SERVERLISTMAX = 100;
    }
}
