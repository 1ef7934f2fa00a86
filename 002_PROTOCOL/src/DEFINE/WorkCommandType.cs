// Written from its callers: only the members they read.
public enum WorkCommandType
{
    COMMAND_TYPE_CASTLE_EXTEND = 0,
}
