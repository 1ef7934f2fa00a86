// Written from its callers: only the members they read.
public enum ePACKET_RESULT
{
    GAME_SUCCESS = 0,
    ASSEMBLE_NOT_FOUND = 1,
}
