/*
 * Returns a count and a serverList string tagged Length(5200).
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_ServerList_Get_ACK
    {
        public int count;
        [ValtaNix.Net.Serialization.Length(5200)]
        public string serverList;
    }
}
