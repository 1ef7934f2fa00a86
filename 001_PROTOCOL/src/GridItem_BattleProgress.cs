/*
 * A grid row that acts as an IBattleInfoUI and draws the BattleInfo held by the
 * GridItem_BattleInfo in obj[1].
 */
using UnityEngine;

public class GridItem_BattleProgress : InfinityGridItem, IBattleInfoUI
{
	private GridItem_BattleInfo info;
	public GridItem_BattleInfo Info
	{
		get { return info; }
	}

	public override void BindControls()
	{
		base.BindControls();
		BindControl<BattleInfo.Components>();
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

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		// The row keeps the info so Info and GetInfo can return it after drawing.
		info = obj[1] as GridItem_BattleInfo;
		BattleInfo battleInfo = info.battleInfo;

		battleInfo.SetUI(this);
	}

	public GridItem_BattleInfo GetInfo()
	{
		return info;
	}
}
