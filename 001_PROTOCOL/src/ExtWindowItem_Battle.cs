/*
 * An extension-window row that acts as an IBattleInfoUI by passing control lookup and activation
 * to its base. In SetInfo it draws the BattleInfo carried by its ExtWindowItem_BattleInfo.
 */
using UnityEngine;

public class ExtWindowItem_Battle : ExtensionWindowItem, IBattleInfoUI
{
	private ExtWindowItem_BattleInfo info;
	public ExtWindowItem_BattleInfo Info
	{
		get { return info; }
	}

	public override void BindControls()
	{
		base.BindControls();
		BindControl<BattleInfo.Components>();
		// Turns off the row's own BoxCollider.
		GetComponent<BoxCollider>().enabled = false;
	}

	protected override void BindEvents()
	{
		base.BindEvents();
	}

	public T GetControl<T>(System.Enum pEnum) where T : Component
	{
		return base.GetControl<T>(pEnum);
	}

	public GameObject SetActive(System.Enum pEnum, bool pValue)
	{
		return base.SetActive(pEnum, pValue);
	}

	public override void SetInfo(ExtensionWindowItemInfo pInfo)
	{
		base.SetInfo(pInfo);

		// The cast throws InvalidCastException if pInfo is any other info type.
		info = (ExtWindowItem_BattleInfo)pInfo;

		BattleInfo battleInfo = info.battleInfo;

		battleInfo.SetUI(this);
	}
}
