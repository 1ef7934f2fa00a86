namespace PROTOCOL
{
    /// <summary>
    /// Written from its caller: works by their command type. Aircraft are built as a squadron work,
    /// the type the air factory looks its work up by.
    /// </summary>
    public enum WORK_CMD
    {
        CREATE_AIRCRAFT = DEFINE.GameDefine.eCOMMAND_TYPE.SQUADRON_TYPE,
    }
}
