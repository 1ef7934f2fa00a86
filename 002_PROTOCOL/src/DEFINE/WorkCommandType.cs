// Written from its callers: only the members they read. An upgrade's work is the protocol's
// extend command (GS_COMMAND_EXTEND_REQ), the game's eCOMMAND_TYPE.EXTEND_TYPE.
public enum WorkCommandType
{
    COMMAND_TYPE_CASTLE_EXTEND = DEFINE.GameDefine.eCOMMAND_TYPE.EXTEND_TYPE,
}
