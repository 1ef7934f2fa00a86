// Written from its callers: only the members they read.
public enum STAT_KINDS
{
    TRADE_TAX = 0,
}
