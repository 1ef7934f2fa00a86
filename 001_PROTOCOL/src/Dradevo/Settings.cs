// Part of the platform SDK that is not in the project, written from the SDK files beside it: the
// SDK's settings (keys, game code, market, log level, sign-in providers) as Common.Init sets them.
using PrivateDradevo;

namespace Dradevo
{
    public static class Settings
    {
        public enum Platform
        {
            AOS,
            IOS
        }

        public enum AuthProviderType
        {
            GOOGLE,
            FACEBOOK,
            GAMECENTER
        }

        /// <summary>A store market sells through its own store; an agency market through a payment agency.</summary>
        public enum MarketType
        {
            STORE,
            AGENCY
        }

        public static string ClientSecretKey = string.Empty;
        public static int GameCode;
        public static Common.Market SelectMarket = Common.Market.GOOGLE;
        public static Common.LogLevel LogMode = Common.LogLevel.RELEASE;
        public static IAuthProvider[] AuthProviders = new IAuthProvider[0];

        static Common.Market activeMarket = Common.Market.GOOGLE;

        public static void SetActiveMarket(Common.Market market)
        {
            activeMarket = market;
        }

        public static Common.Market GetActiveMarket()
        {
            return activeMarket;
        }

        public static MarketType GetMarketType()
        {
            switch (activeMarket)
            {
                case Common.Market.MYCARD:
                case Common.Market.ALIPAY:
                    return MarketType.AGENCY;
                default:
                    return MarketType.STORE;
            }
        }
    }
}
