/*
 * Three int codes, 0–2, for send, receive and reconnect errors.
 */
namespace ValtaNix.AuthServer.PROTOCOL
{
    public enum PACKETERRORTYPE : int
    {
        SENDERR = 0,
        RECVERR = 1,
        RECONNECTERR = 2,
    };
}
