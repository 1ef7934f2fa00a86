// Written from its callers: only the members they read.
public enum StatKind
{
    BLOCK_ATTACK = 0,
}
