namespace ValtaNix.AuthServer.PROTOCOL
{
    /// <summary>
    /// Asks for the board flags (SU_Board_PGList_ACK); the request has no fields, its command says
    /// it all. Written from its sender.
    /// </summary>
    public struct SU_Board_PGList_REQ
    {
    }
}
