/*
 * Grid cell that shows the battle power from the second grid data element, with digit grouping.
 */
using UnityEngine;

public class BattlePowerGridItem : InfinityGridItem
{
	public enum Components
	{
		Label_BattlePower,
	}
	
	public override void BindControls ()
	{
		base.BindControls ();

		BindControl<Components> ();
	}
	protected override void BindEvents ()
	{
		base.BindEvents ();
	}
	public override void SetGridData (object[] obj)
	{
	    base.SetGridData (obj);
        // obj[1] must be a boxed long; unboxing any other numeric type throws
        // InvalidCastException.
        long battlepower = (long)obj [1];
        GetControl<UILabel>(Components.Label_BattlePower).text = string.Format("{0:n0}", battlepower);
    }
}
