/*
 * Describes one row of gold shop data. Every property except ID carries a Database attribute
 * naming its column. The properties use upper-case underscore names, but each ColumnName equals
 * the name of the matching ShopGoldInfo property, so the two classes line up one for one. The only
 * column whose name differs from its property by more than case and underscores is Gold, on
 * VC_GOLD.
 */
using UnityEngine;

namespace Assets.Scripts.Network.WAS
{
    public class ShopGoldTable
    {
        /// <summary>
        /// ID has no attribute, and its name already equals ShopGoldInfo.ID.
        /// </summary>
        public int ID { get; set; }

        [Database(ColumnName = "Name")]
        public string NAME { get; set; }

        [Database(ColumnName = "MainCategory")]
        public string MAIN_CATEGORY { get; set; }

        [Database(ColumnName = "SubCategory")]
        public string SUB_CATEGORY { get; set; }

        [Database(ColumnName = "ItemKind")]
        public int ITEM_KIND { get; set; }

        /// <summary>
        /// This flag is an int, not a bool, as is IsFirstPurchaseProduct in ShopGoldInfo.
        /// </summary>
        [Database(ColumnName = "IsFirstPurchaseProduct")]
        public int IS_FIRST_PURCHASE_PRODUCT { get; set; }

        [Database(ColumnName = "ItemCount")]
        public int ITEM_COUNT { get; set; }

        [Database(ColumnName = "PriceType")]
        public int PRICE_TYPE { get; set; }

        [Database(ColumnName = "ItemPrice")]
        public int ITEM_PRICE { get; set; }

        [Database(ColumnName = "ProductCodeAndroid")]
        public string PRODUCTCODE_ANDROID { get; set; }

        [Database(ColumnName = "ProductCodeIOS")]
        public string PRODUCTCODE_IOS { get; set; }

        [Database(ColumnName = "ProductCodeAndroid_QA")]
        public string PRODUCTCODE_ANDROID_QA { get; set; }

        [Database(ColumnName = "ProductCodeIOS_QA")]
        public string PRODUCTCODE_IOS_QA { get; set; }

        [Database(ColumnName = "ProductCodeBaidu")]
        public string PRODUCTCODE_BAIDU { get; set; }

        /// <summary>
        /// The column is Gold rather than VC_GOLD, and the value is a long, matching
        /// ShopGoldInfo.Gold.
        /// </summary>
        [Database(ColumnName = "Gold")]
        public long VC_GOLD { get; set; }

        [Database(ColumnName = "GoldTitle")]
        public string GOLD_TITLE { get; set; }

        [Database(ColumnName = "GoldContents")]
        public string GOLD_CONTENTS { get; set; }

        [Database(ColumnName = "Mail_Title")]
        public string MAIL_TITLE { get; set; }

        [Database(ColumnName = "Mail_Contents")]
        public string MAIL_CONTENTS { get; set; }

        [Database(ColumnName = "Icon_Atlas")]
        public string ICON_ATLAS { get; set; }

        [Database(ColumnName = "Icon")]
        public string ICON { get; set; }
    }
}
