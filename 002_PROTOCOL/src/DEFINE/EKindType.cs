// Written from its callers: only the members they read.
public enum EKindType
{
    TradePortA = 0,
    TradePortG = 1,
}
