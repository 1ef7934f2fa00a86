namespace PROTOCOL.COMMON
{
    /// <summary>
    /// Written from its caller: the kinds of guild asset a member gives to. Support is what members
    /// give to a guild research, the type the research screens and its answer read as 2.
    /// </summary>
    public static class SERVICE
    {
        public enum ASSET_TYPE : byte
        {
            ASSET_TYPE_SUPPORT = 2,
        }
    }
}
