/*
 * Row data and row view for the centering scroll sample: ExampleCenterScrollItemInfo holds a
 * display name, and ExampleCenterScrollItem, attached to the grid's item template, shows that name
 * in its label when the grid supplies row data.
 */
using ValtaNix;

using UnityEngine;

public class ExampleCenterScrollItemInfo
{
	public string		Name = string.Empty;

	public ExampleCenterScrollItemInfo( string pName )
	{
		Name = pName;
	}
}

public class ExampleCenterScrollItem : InfinityGridItem
{
	private ExampleCenterScrollItemInfo info;

	public enum Components
	{
		ScrollItemLabel,
	}

	//. ..........................................................................
	public override void BindControls()
	{
		base.BindControls();

		BindControl<Components>();
	}

	//. ..........................................................................
	protected override void BindEvents()
	{
		base.BindEvents();
	}

	//. ..........................................................................
	public override void SetGridData( object[] obj )
	{
		base.SetGridData( obj );
		// The row's data is taken from the second slot of the array the grid passes; an entry of
		// another type leaves info null.
		info = obj[1] as ExampleCenterScrollItemInfo;

		GetControl<UILabel>( Components.ScrollItemLabel ).text = info.Name;
	}

	//. ..........................................................................
	public ExampleCenterScrollItemInfo GetInfo()
	{
		return info;
	}
} // public class ExampleCenterScrollItem : InfinityGridItem
