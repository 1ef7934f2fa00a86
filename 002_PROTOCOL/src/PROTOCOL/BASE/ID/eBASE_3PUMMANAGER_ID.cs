/*
 * Marks an ID block by its BEGIN (100000) and END (199999) values.
 */
namespace PROTOCOL.BASE.ID
{
    public enum eBASE_3PUMMANAGER_ID : int
    {
        PROTOCOL_3PUMMANAGER_BEGIN = 100000,
        PROTOCOL_3PUMMANAGER_END = 199999,
    };
}
