namespace ValtaNix.AuthServer.PROTOCOL
{
    /// <summary>
    /// Written from its caller: tells the auth server the client is done with it; no fields.
    /// </summary>
    public struct SU_Auth_End_NFY
    {
    }
}
