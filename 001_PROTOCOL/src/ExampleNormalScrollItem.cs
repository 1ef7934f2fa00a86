/*
 * Row data and row view for the plain scroll sample: ExampleNormalScrollItemInfo carries a name,
 * and ExampleNormalScrollItem writes it into its label when the grid hands over row data.
 */
using ValtaNix;

using UnityEngine;

public class ExampleNormalScrollItemInfo
{
	public string		Name = string.Empty;

	public ExampleNormalScrollItemInfo( string pName )
	{
		Name = pName;
	}
}

public class ExampleNormalScrollItem : InfinityGridItem
{
	private ExampleNormalScrollItemInfo info;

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
		// Reads the row data from the second array slot; an entry of a non-matching type leaves
		// info null.
		info = obj[1] as ExampleNormalScrollItemInfo;
		
		GetControl<UILabel>( Components.ScrollItemLabel ).text = info.Name;
	}
} // public class ExampleNormalScrollItem : InfinityGridItem
