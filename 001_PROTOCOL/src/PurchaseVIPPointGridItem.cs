/// <summary>
/// Row data of the VIP point items (VipPointShopDlg): an item kind and the count held, as the resource shop's row.
/// </summary>
public class PurchaseVIPPointGridItemInfo : PurchaseResourceGridItemInfo
{
	public PurchaseVIPPointGridItemInfo(int kind, int itemCount) : base(kind, itemCount) { }
}

/// <summary>
/// An item row of the VIP point items (VipPointShopDlg): shown and tapped as the resource shop's row.
/// </summary>
public class PurchaseVIPPointGridItem : PurchaseResourceGridItem
{
}
