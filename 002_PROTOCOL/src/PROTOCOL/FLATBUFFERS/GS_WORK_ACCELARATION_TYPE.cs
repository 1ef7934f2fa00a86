namespace PROTOCOL.FLATBUFFERS
{
    /// <summary>
    /// Written from its caller: how a rally's departure shortening is paid. The rally leader's
    /// request sends it in the ItemCount slot of GS_WORK_ASSEMBLE_ACCELERATION_REQ, so the RallyID
    /// way stands for one shortening item of the given kind.
    /// </summary>
    public enum GS_WORK_ACCELARATION_TYPE : byte
    {
        WORK_ASSEMBLE_ACCELARATION_TYPE_RALLYID = 1,
    };
}
