/*
 * Holds one shop entry, and ShopInfoResponse.Info is a list of these. Every property is a string,
 * including ones named like flags, positions, orders and counts such as IsEnabled, Order and
 * ShopBonusCount, so any number or flag has to be parsed by the reader. Only the last two
 * properties carry a Database attribute, and for both the column name differs from the property
 * name.
 */
using UnityEngine;
using System;

namespace Assets.Scripts.Network.WAS
{
    public class ShopInfoTable
    {
        public string ID { get; set; }

        public string Type { get; set; }

        public string IsEnabled { get;  set; }

        public string Position { get;  set; }

        public string Order { get; set; }

        public string New { get; set; }

        public string Effect { get; set; }

        public string ShopName { get; set; }

        public string ShopIconAtlas { get; set; }

        public string ShopIcon { get; set; }

        public string ShopBannerAtlas { get; set; }

        public string ShopBanner { get; set; }

        public string ShopBannerTitle { get; set; }

        public string ShopBannerTitleGradientTop { get; set; }

        public string ShopBannerTitleGradientBottom { get; set; }

        public string ShopBannerTitleShadow { get; set; }

        public string ShopBannerSubText { get; set; }

        public string ShopBannerSubTextGradientTop { get; set; }

        public string ShopBannerSubTextGradientBottom { get; set; }

        public string ShopBannerSubTextShadow { get; set; }

        public string ShopBonusType { get; set; }

        public string ShopBonusKind { get; set; }

        public string ShopBonusCount { get; set; }

        public string Mail_Title { get; set; }

        public string Mail_Contents { get; set; }

        /// <summary>
        /// The column is OpenURLWhenShopOpen while the property is OpenEventPopupWhenShopOpen, so a
        /// search by one name does not find the other. The next property differs the same way.
        /// </summary>
        [Database(ColumnName = "OpenURLWhenShopOpen")]
        public string OpenEventPopupWhenShopOpen { get; set; }

        [Database(ColumnName = "OpenURLCoolTime")]
        public string OpenEventPopupCoolTime { get; set; }
    }
}
