// Stand-in for the web server's shop: the main shop lists one tab, gold (type 4), whose products are
// the gold packs of the item table (ItemInfo type 22 CASH, Value2 the gold, the amount the client
// shows), each sold by the store under the product code "gold_<kind>". A purchase is paid only when
// the store says its payment key was paid (the billing stand-in pays none but a test's own); then
// the player gets the pack's gold and the game server tells the game. The popup shop offers each
// package of the item table (ItemInfo type 12 COMBINATION) as a store product "popup_<kind>" while a
// building upgrades (BUILD_UPGRADE_POPUP with VALUE1 0: any time left; type and value are guesses,
// as no table the client reads tells them), at every headquarters level, with no cool time and no
// limit; a new player has bought none. The keys of the item table's key boxes are offered likewise, one
// key an offer, as ARMADA_KEY_POPUP (the item popup's key purchase button opens it). The package tab (type 0, basic) sells the same packages as
// store products "package_<kind>", with no limit, and the period tab (type 8) as "period_<kind>"
// (their daily rewards the package itself: a guess); a new player holds none.
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Network.WAS;
using com.welmeza.platform.unity.plugin;
using FlatBuffers;
using Newtonsoft.Json.Linq;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class WebServer
    {
        const int ITEM_TYPE_CASH = (int)DEFINE.GameDefine.eITEM_TYPE.CASH;
        const string GOLD_TAB = "4";

        /// <summary>The game server whose players the purchases pay.</summary>
        public GameServer Game;

        static List<JObject> GoldPacks()
        {
            return Tables.Rows("ItemInfo", "ItemInfos").OfType<JObject>().Where(row => (int?)row["Type"] == ITEM_TYPE_CASH).ToList();
        }

        static string ProductCode(JObject pack)
        {
            return "gold_" + (int)pack["Kind"];
        }

        Response ShopInAppInfo(string body)
        {
            return Success(new ShopInAppInfoResponse
            {
                PackageInfo = PopupPacks().Select(pack => new ShopInAppInfo { CashPackKind = ((int)pack["Kind"]).ToString(), ProductId = PackageProductCode(pack) }).ToList(),
                GoldInfo = GoldPacks().Select(pack => new ShopInAppInfo { CashPackKind = ((int)pack["Kind"]).ToString(), ProductId = ProductCode(pack) }).ToList(),
                PeriodPackageInfo = PopupPacks().Select(pack => new ShopInAppInfo { CashPackKind = ((int)pack["Kind"]).ToString(), ProductId = "period_" + (int)pack["Kind"] }).ToList(),
                PopupInfo = PopupPacks().Concat(KeyItems()).Select(pack => new ShopInAppInfo { CashPackKind = ((int)pack["Kind"]).ToString(), ProductId = PopupProductCode(pack) }).ToList(),
            });
        }

        const int ITEM_TYPE_COMBINATION = (int)DEFINE.GameDefine.eITEM_TYPE.ITEM_TYPE_COMBINATION;

        static List<JObject> PopupPacks()
        {
            return Tables.Rows("ItemInfo", "ItemInfos").OfType<JObject>().Where(row => (int?)row["Type"] == ITEM_TYPE_COMBINATION).ToList();
        }

        /// <summary>The keys that the item table's key boxes (type 1, UseType 5, 7 or 9) take (their Value1).</summary>
        static List<JObject> KeyItems()
        {
            var rows = Tables.Rows("ItemInfo", "ItemInfos").OfType<JObject>().ToList();
            var keys = rows.Where(row => (int?)row["Type"] == 1 && new int?[] { 5, 7, 9 }.Contains((int?)row["UseType"])).Select(row => (int?)row["Value1"]).ToList();
            return rows.Where(row => keys.Contains((int?)row["Kind"])).ToList();
        }

        const string PACKAGE_TAB = "1", PERIOD_TAB = "2";

        static string PackageProductCode(JObject pack)
        {
            return "package_" + (int)pack["Kind"];
        }

        static string PopupProductCode(JObject pack)
        {
            return "popup_" + (int)pack["Kind"];
        }

        /// <summary>The popup shop's offers, their items (the package itself) and their appearance (none shown yet).</summary>
        Response ShopPopupInfo(string body)
        {
            return Success(new ShopPopupInfoResponse
            {
                Info1 = PopupPacks().Concat(KeyItems()).Select(pack => new ServerShopPopupInfo
                {
                    CASHPACK_KIND = (int)pack["Kind"], TYPE = (int?)pack["Type"] == ITEM_TYPE_COMBINATION ? "BUILD_UPGRADE_POPUP" : "ARMADA_KEY_POPUP", IS_ENABLED = 1, ACTIVE_MIN_LEVEL = 1, ACTIVE_MAX_LEVEL = int.MaxValue,
                    PACKAGE_TILTE = (string)pack["Name"], PACKAGE_SUBTEXT = (string)pack["Instruction"], POPUP_MAIN_TITILE = (string)pack["Name"], POPUP_MAIN_SUBTEXT = (string)pack["Instruction"], MAIN_UI_ICON_TITLE = (string)pack["Name"],
                    PRODUCTCODE_ANDROID = PopupProductCode(pack),
                }).ToList(),
                Info2 = PopupPacks().Concat(KeyItems()).Select(pack => new ServerPackageInfo { VALUE = string.Format("({0},1)", (int)pack["Kind"]) }).ToList(),
                Info3 = new List<ShopPopupAppearInfo>(),
            });
        }

        Response ShopInfo(string body)
        {
            return Success(new ShopInfoResponse { Info = new List<ShopInfoTable>
            {
                new ShopInfoTable { ID = GOLD_TAB, Type = GOLD_TAB, IsEnabled = "1", Position = "0", Order = "1", New = "0", ShopName = "UI_GOLDSHOP_TITLE", ShopBannerTitle = "UI_GOLDSHOP_TITLE", ShopBannerSubText = "UI_GOLDSHOP_BANNER_SUBTEXT" },
                new ShopInfoTable { ID = PACKAGE_TAB, Type = "0", IsEnabled = "1", Position = "0", Order = "2", New = "0", ShopName = "UI_PACKAGESHOP_TITLE", ShopBannerTitle = "UI_PACKAGESHOP_TITLE", ShopBannerSubText = "UI_PACKAGESHOP_BANNER_SUBTEXT" },
                new ShopInfoTable { ID = PERIOD_TAB, Type = "8", IsEnabled = "1", Position = "0", Order = "3", New = "0", ShopName = "UI_PACKAGESHOP_PERIOD_TITLE", ShopBannerTitle = "UI_PACKAGESHOP_PERIOD_TITLE", ShopBannerSubText = "UI_PACKAGESHOP_PERIOD_BANNER_SUBTEXT" },
            } });
        }

        Response ShopCustomizedPackageInfo(string body)
        {
            return Success(new ShopCustomizedPackageInfoResponse
            {
                ShopUrl = string.Format("http://127.0.0.1:{0}/Package/", port),
                Info1 = PopupPacks().Select(pack => new ServerShopPackageInfo
                {
                    Kind = ((int)pack["Kind"]).ToString(), SHOP_ID = PACKAGE_TAB, PACKAGE_KIND = ((int)pack["Kind"]).ToString(), CASHPACK_KIND = ((int)pack["Kind"]).ToString(),
                    CASHPACK_COUNT = "1", PRODUCTCODE_ANDROID = PackageProductCode(pack), PACKAGE_TILTE = (string)pack["Name"], PACKAGE_SUBTEXT = (string)pack["Instruction"], PACKAGE_IMAGE = (string)pack["Icon"],
                }).ToList(),
                Info2 = PopupPacks().Select(pack => new ServerPackageInfo { VALUE = string.Format("({0},1)", (int)pack["Kind"]) }).ToList(),
                Info3 = new List<ShopInAppInfo>(),
                Info4 = new List<ShopBuyLimitInfo>(),
            });
        }

        Response ShopPeriodPackageInfo(string body)
        {
            return Success(new ShopPeriodPackageInfoResponse
            {
                Info1 = PopupPacks().Select(pack => new ServerShopPeriodPackageInfo
                {
                    SHOP_ID = int.Parse(PERIOD_TAB), CASHPACK_KIND = (int)pack["Kind"], PACKAGE_TILTE = (string)pack["Name"],
                    REWARD = string.Format("({0},1)", (int)pack["Kind"]), PRODUCTCODE_ANDROID = "period_" + (int)pack["Kind"],
                }).ToList(),
                Info2 = new List<ServerPackageInfo>(),
                Info3 = new List<PeriodPackageInfo>(),
            });
        }

        /// <summary>A gold pack's shop id is its item kind, as the store's product list names it (CashPackKind).</summary>
        Response ShopGoldInfo(string body)
        {
            return Success(new ShopGoldInfoResponse
            {
                Info = GoldPacks().Select(pack => new ShopGoldInfo
                {
                    ID = (int)pack["Kind"], ItemKind = (int)pack["Kind"], ItemCount = 1, ProductCodeAndroid = ProductCode(pack), Gold = (long?)pack["Value2"] ?? 0,
                    Icon_Atlas = (string)pack["IconAtlas"], Icon = (string)pack["Icon"], Name = (string)pack["Name"],
                }).ToList(),
                PackageInfo = new List<ServerPackageInfo>(),
            });
        }

        /// <summary>
        /// The game's purchase of a store product: paid only if the store was paid for this payment key.
        /// </summary>
        Response PurchaseInAppQA(string body)
        {
            PurchaseInAppQARequest request = MiniJsonHelper.Deserialize<PurchaseInAppQARequest>(body);
            JObject pack = request == null ? null : GoldPacks().FirstOrDefault(row => ProductCode(row) == request.productId);
            GameUser user = request == null || Game == null ? null : Game.Users.FirstOrDefault(u => u.Uid == request.UserId);
            if (pack == null || user == null || !BillingPlugin.ConsumePaid(request.PaymentKey))
                return Success(new PurchaseInAppResponse { PaymentKey = request?.PaymentKey, Status = PurchaseStatus.eFail });

            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            lock (user)
            {
                user.Gold += (long?)pack["Value2"] ?? 0;
                fbb.Finish(GS_SHOP_GOLD_PURCHASE_NFY.CreateGS_SHOP_GOLD_PURCHASE_NFY(fbb, 0, (int)pack["Kind"], (int)pack["Kind"],
                    ASSET.CreateASSET(fbb, user.Food, user.Iron, user.Oil, user.Silver, user.Gold)).Value);
            }
            GameServer.Send(user, ePACKET_ID.GS_SHOP_GOLD_PURCHASE_NFY, fbb);
            return Success(new PurchaseInAppResponse { PaymentKey = request.PaymentKey, Status = PurchaseStatus.eSuccess });
        }
    }
}
