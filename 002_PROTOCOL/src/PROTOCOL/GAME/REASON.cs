namespace PROTOCOL.GAME
{
    /// <summary>
    /// Written from its callers: why the package shop sends a GS_PAYMENT_LOG_REQ (its first field).
    /// They sit in the payment log block beside the popup shop's own reasons (50307 to 50309).
    /// </summary>
    public enum REASON : int
    {
        EVENT_SHOP_IN = 50301,
        EVENT_SHOP_DETAIL_VIEW = 50302,
        EVENT_SHOP_BUY = 50303,
    };
}
