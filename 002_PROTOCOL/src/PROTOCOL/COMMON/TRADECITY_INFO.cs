/**
 * COMMON        STRUCT
 */


namespace PROTOCOL.COMMON
{
    /// <summary>
    /// A city kind with its population, both zero until assigned.
    /// </summary>
    public class TRADECITY_INFO
    {
        public int  CityKind = 0;
        public long PopulationNum = 0;
    }
}
