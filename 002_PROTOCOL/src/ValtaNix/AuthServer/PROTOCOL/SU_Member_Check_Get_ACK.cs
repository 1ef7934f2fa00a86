/*
 * Two bools: result and isExist.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_Member_Check_Get_ACK
    {
        public bool result;
        public bool isExist;
    }
}
