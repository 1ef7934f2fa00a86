// Written from its callers: only the members they read.
public enum eSearchKind
{
    GuildIDX = 2,
}
