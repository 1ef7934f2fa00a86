/*
 * Names the extra-data section and column, each tagged Length(65), matching the extraData fields
 * of the login requests.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public struct SU_EXTRA_DATA_REQ
    {
        [ValtaNix.Net.Serialization.Length(65)]
        public string section;
        [ValtaNix.Net.Serialization.Length(65)]
        public string column;
    }
}
