namespace PROTOCOL.GAME
{
    /// <summary>
    /// Written from its caller: a change to what a carrier carries, one freight kind and count.
    /// </summary>
    public class GS_CARRIER_FREIGHT_SET_REQ
    {
        public enum COMMANDTYPE : byte
        {
            ADD = 1,
        }

        public byte eCommnadType;
        public int FreightType;
        public int FreightKind;
        public int FreightCount;
    }
}
