// Written from its callers: only the members they read.
namespace DEFINE
{
    public static class EventCode
    {
        public const int SHOPPACKAGE_GOTO_PAYMENT_SUCCESS = 0;
        public const int SHOPPACKAGE_GOTO_PAYMENT_CANCEL = 1;
        public const int SHOP_GOTO_TAB = 2;
        public const int SHOPPACKAGE_EXIT_ALLTIME = 3;
    }
}
