namespace PROTOCOL
{
    /// <summary>
    /// Result codes of the building/command acks, read as ints (ack.Result) and handed to
    /// ErrorNetworkHandler.OnError. Callers test ranges (BUILD_ALREADY_CONSTRUCT..USER_INFO_NOT_MATCH,
    /// PRECEDE_BUILDING_LEVEL..USE_CARRIER), so the order below is part of the meaning.
    /// Not enough gold is the game's own eRESULT code, so OnError shows its message.
    /// </summary>
    public static class ERROR_CODE
    {
        public const int ERR_NOT_ENOUGH_GOLD = (int)eRESULT.NOT_ENOUGH_GOLD;

        public const int ERR_BUILD_ALREADY_CONSTRUCT = 1100;
        public const int ERR_USER_INFO_NOT_MATCH = 1101;
        public const int ERR_MAX_USER_COUNT = 1102;
        public const int ERR_MAX_COMMAND_COUNT = 1103;
        public const int ERR_LISTEN_BUILD = 1104;
        public const int ERR_PRECEDE_BUILDING_LEVEL = 1105;
        public const int ERR_USE_CARRIER = 1106;
        public const int ERR_EVENT_PERIOD = 1107;
        public const int ERR_NOT_COMPLETE_RESEARCH = 1108;
        public const int ERR_NO_EMPTY_SLOT = 1109;
        public const int ERR_WAIT_RECV_RESOURCE = 1110;
        public const int ERR_PATT_BUILD_GOLD = 1111;
        public const int ERR_PATT_BUILD_SIKLER = 1112;
        public const int ERR_PATT_BUILD_SILVER = 1113;
        public const int ERR_INSUFFICIENT_ITEM = 1114;
        public const int ERR_MSG_INVALID = 1115;
        public const int ERR_EMPTY_USER_SQUAD_INFO = 1116;
        public const int ERR_MAX_SQUAD_UPGRADE = 1117;
    }
}
