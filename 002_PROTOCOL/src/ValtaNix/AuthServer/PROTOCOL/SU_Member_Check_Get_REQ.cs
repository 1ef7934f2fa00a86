/*
 * Sends one id string tagged Length(129).
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_Member_Check_Get_REQ
    {
        [ValtaNix.Net.Serialization.Length(129)]
        public string id;
    }
}
