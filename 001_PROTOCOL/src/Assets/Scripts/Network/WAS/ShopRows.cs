namespace Assets.Scripts.Network.WAS
{
	/// <summary>
	/// One package of the package shop, as the web server sends it: every value is text, parsed by
	/// PackageShopItem.
	/// </summary>
	public class ServerShopPackageInfo
	{
		public string Kind { get; set; }
		public string SHOP_ID { get; set; }
		public string PACKAGE_KIND { get; set; }
		public string CASHPACK_KIND { get; set; }
		public string CASHPACK_TYPE { get; set; }
		public string CASHPACK_COUNT { get; set; }
		public string CASHPACK_PRICE { get; set; }
		public string PRICE_TYPE { get; set; }
		public string BUY_LIMITED_COUNT { get; set; }
		public string CHECK_LIMITED_COUNT { get; set; }
		public string COOLTIME_RESET { get; set; }
		public string IS_HIGHLIGHT { get; set; }
		public string PROBABILITY_NOTICE_URL { get; set; }
		public string PRODUCTCODE_ANDROID { get; set; }
		public string PACKAGE_TILTE { get; set; }
		public string PACKAGE_SUBTEXT { get; set; }
		public string PACKAGE_IMAGE { get; set; }
		public string PACKAGE_IN_GOLD { get; set; }
		public string PACKAGE_DISCOUNT { get; set; }
	}

	/// <summary>
	/// The items of a package: VALUE lists them as "(kind,count)" groups.
	/// </summary>
	public class ServerPackageInfo
	{
		public string VALUE { get; set; }
	}

	/// <summary>
	/// How many more of a package (KIND) the user may buy.
	/// </summary>
	public class ShopBuyLimitInfo
	{
		public int KIND { get; set; }
		public int REST_BUY_COUNT { get; set; }
	}

	/// <summary>
	/// One offer of the pop-up shop: when it appears (TYPE, VALUE1 to VALUE5, the castle levels, the
	/// limit and cool time) and what it shows.
	/// </summary>
	public class ServerShopPopupInfo
	{
		public int CASHPACK_KIND { get; set; }
		public string TYPE { get; set; }
		public int IS_ENABLED { get; set; }
		public int PRICE_TYPE { get; set; }
		public int DISCOUNT { get; set; }
		public long VALUE1 { get; set; }
		public long VALUE2 { get; set; }
		public long VALUE3 { get; set; }
		public long VALUE4 { get; set; }
		public long VALUE5 { get; set; }
		public int BUY_LIMIT_COUNT { get; set; }
		public int ACTIVE_MIN_LEVEL { get; set; }
		public int ACTIVE_MAX_LEVEL { get; set; }
		public int SHOW_COOLTIME { get; set; }
		public string PACKAGE_TILTE { get; set; }
		public string PACKAGE_SUBTEXT { get; set; }
		public string POPUP_MAIN_TITILE { get; set; }
		public string POPUP_MAIN_SUBTEXT { get; set; }
		public string POPUP_MAIN_ICON_ATLAS { get; set; }
		public string POPUP_MAIN_ICON { get; set; }
		public string BACKGROUND_TEXTURE { get; set; }
		public string MAIN_UI_ICON_TITLE { get; set; }
		public string CUSTOMIZE_POPUP_ITEM_INFO_1 { get; set; }
		public string CUSTOMIZE_POPUP_ITEM_INFO_2 { get; set; }
		public string CUSTOMIZE_POPUP_ITEM_INFO_3 { get; set; }
		public string PRODUCTCODE_ANDROID { get; set; }
	}

	/// <summary>
	/// An entry of the pop-up shop's appearance list: for the offer of PackageKind, the seconds left
	/// before it may show again (as ShopPopupAppearSetResponse tells them) and how many the user bought.
	/// </summary>
	public class ShopPopupAppearInfo
	{
		public int PackageKind { get; set; }
		public int ShowCoolTime { get; set; }
		public int BuyCount { get; set; }
	}

	/// <summary>
	/// One package of the period package shop; REWARD lists its items as "(kind,count)" groups.
	/// </summary>
	public class ServerShopPeriodPackageInfo
	{
		public int SHOP_ID { get; set; }
		public int CASHPACK_KIND { get; set; }
		public int PRICE_TYPE { get; set; }
		public string PACKAGE_TILTE { get; set; }
		public string REWARD { get; set; }
		public string PRODUCTCODE_ANDROID { get; set; }
	}

	/// <summary>
	/// An entry of the purchase price list, as text like the other rows: its base price (in won) and
	/// what it costs in dollars, yuan, won and yen.
	/// </summary>
	public class PriceInfo
	{
		public string PRICE_BASE { get; set; }
		public string COMMOMUSD { get; set; }
		public string AOSCNY { get; set; }
		public string AOSKRW { get; set; }
		public string AOSJPY { get; set; }
	}
}
