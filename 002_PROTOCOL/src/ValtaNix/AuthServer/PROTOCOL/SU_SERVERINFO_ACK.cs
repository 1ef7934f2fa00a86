/*
 * Returns LastConnected_serverID, serverListCount, a serverList string tagged Length(5200) and a
 * 65-length maintenance_msg.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_SERVERINFO_ACK
    {
        public int LastConnected_serverID;
        public int serverListCount;
        [ValtaNix.Net.Serialization.Length(5200)]
        public string serverList;
        [ValtaNix.Net.Serialization.Length(65)]
        public string maintenance_msg;
    }
}
