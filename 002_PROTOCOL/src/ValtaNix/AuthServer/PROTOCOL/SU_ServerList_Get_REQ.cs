/*
 * Sends worldID as a short, unlike the int worldID fields elsewhere.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_ServerList_Get_REQ
    {
        public short worldID;
    }
}
