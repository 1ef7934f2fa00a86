namespace ValtaNix.AuthServer.PROTOCOL
{
    /// <summary>
    /// Tells the auth server the client is done with it; no fields, its command says it all.
    /// Written from its sender.
    /// </summary>
    public struct SU_Auth_End_NFY
    {
    }
}
