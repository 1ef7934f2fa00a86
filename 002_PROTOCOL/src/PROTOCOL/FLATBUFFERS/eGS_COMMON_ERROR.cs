namespace PROTOCOL.FLATBUFFERS
{
    /// <summary>
    /// Written from its caller: the Result of the common answers; success is no error.
    /// </summary>
    public enum eGS_COMMON_ERROR : int
    {
        GS_COMMON_ERROR_SUCCESS = eGS_ERROR_CODE.GS_NO_ERROR,
    };
}
