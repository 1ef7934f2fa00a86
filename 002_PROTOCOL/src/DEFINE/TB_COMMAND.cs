// Written from its callers: only the members they read.
public enum TB_COMMAND
{
    MOVE = 0,
}
