/// <summary>
/// Row data of the stamina potions (PurchaseStaminaDlg): an item kind and the count held, as the resource shop's row.
/// </summary>
public class PurchaseStaminaGridItemInfo : PurchaseResourceGridItemInfo
{
	public PurchaseStaminaGridItemInfo(int kind) : base(kind) { }
}

/// <summary>
/// An item row of the stamina potions (PurchaseStaminaDlg): shown and tapped as the resource shop's row.
/// </summary>
public class PurchaseStaminaGridItem : PurchaseResourceGridItem
{
}
