namespace PROTOCOL
{
    /// <summary>
    /// Written from its caller: one resource gain of a harvest, as the harvest center shows it in a
    /// slot (the amount gained and the resource it is of).
    /// </summary>
    public struct productFxData
    {
        public int addCount;
        public DEFINE.GameDefine.eRESOURCE_TYPE eResourceType;

        public productFxData(int addCount, DEFINE.GameDefine.eRESOURCE_TYPE eResourceType)
        {
            this.addCount = addCount;
            this.eResourceType = eResourceType;
        }
    }
}
