namespace ValtaNix.AuthServer.PROTOCOL
{
    /// <summary>
    /// Written from its caller: asks for the notice board list; the request carries no fields.
    /// </summary>
    public struct SU_Board_PGList_REQ
    {
    }
}
