/*
 * Pairs an int length with a data string tagged Length(5121).
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_EXTRA_DATA_ACK
    {
        public int length;
        [ValtaNix.Net.Serialization.Length(5121)]
        public string data;
    }
}
