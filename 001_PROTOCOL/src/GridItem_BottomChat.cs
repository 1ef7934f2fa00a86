/*
 * A grid row whose overrides only call the base, so it binds no controls and shows no data of its
 * own.
 */
using UnityEngine;

public class GridItem_BottomChat : InfinityGridItem
{
	// BindControls
	public override void BindControls()
	{
		base.BindControls();
	}

	// BindEvents
	protected override void BindEvents()
	{
		base.BindEvents();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
	}
}
