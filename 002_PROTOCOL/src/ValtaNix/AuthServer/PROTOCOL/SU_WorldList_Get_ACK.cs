/*
 * Returns a count and a string named serverList tagged Length(10400).
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_WorldList_Get_ACK
    {
        public int count;
        [ValtaNix.Net.Serialization.Length(10400)]
        public string serverList;
    }
}
