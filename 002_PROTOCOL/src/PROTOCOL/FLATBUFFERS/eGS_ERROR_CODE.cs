namespace PROTOCOL.FLATBUFFERS
{
    /// <summary>
    /// Game server results of the acks; zero is success, as in eRESULT.
    /// </summary>
    public enum eGS_ERROR_CODE : int
    {
        GS_NO_ERROR = 0,
    };
}
