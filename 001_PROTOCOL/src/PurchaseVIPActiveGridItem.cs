/// <summary>
/// Row data of the VIP activation items (VipActiveItemUseDlg): an item kind and the count held, as the resource shop's row.
/// </summary>
public class PurchaseVIPActiveGridItemInfo : PurchaseResourceGridItemInfo
{
	public PurchaseVIPActiveGridItemInfo(int kind, int num) : base(kind, num) { }
}

/// <summary>
/// An item row of the VIP activation items (VipActiveItemUseDlg): shown and tapped as the resource shop's row.
/// </summary>
public class PurchaseVIPActiveGridItem : PurchaseResourceGridItem
{
}
