namespace PROTOCOL.GAME
{
    /// <summary>
    /// Results of the territory command acks. Callers test the ranges LessFood..LessGold and
    /// LessIron_Two..LessHydro_Two and hand those to ErrorNetworkHandler.OnError, so the first range
    /// is the game's own eRESULT "not enough" block (food, oil, iron, silver, cash, gold).
    /// </summary>
    public static class GameResult
    {
        public const int eCommandResult_LessFood = (int)eRESULT.NOT_ENOUGH_FOOD;
        public const int eCommandResult_LessGold = (int)eRESULT.NOT_ENOUGH_GOLD;

        public const int eCommandResult_NotSatisfyCondition = 1200;
        public const int eCommandResult_InvalidLevel = 1201;
        public const int eCommandResult_KindItemOver = 1202;
        public const int eCommandResult_NotChaotic = 1203;
        public const int eCommandResult_NotChaoticTile = 1204;
        public const int eCommandResult_LessIron_Two = 1205;
        public const int eCommandResult_LessHydro_Two = 1206;
        public const int eCommandResult_MaxLevel = 1207;
        public const int eCommandResult_MaxResidentPoint = 1208;
        public const int eCommandResult_NotEndTechResearch = 1209;
        public const int eCommandResult_AlreadWorking = 1210;
        public const int eCommandResult_FullShipQueueOver = 1211;
        public const int eCommandResult_InvalidIdx = 1212;
        public const int eCommandResult_NotCompleteResearch = 1213;
    }
}
