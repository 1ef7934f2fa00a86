// Written from its callers: only the members they read.
public enum SelectType
{
    SelectTradecityTax = 0,
    SelectTradeProfit = 1,
}
