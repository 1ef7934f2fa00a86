/*
 * Holds a name and value pair and shows it in a grid row. SetGridData takes the AIGridItemInfo
 * from slot 1 of the data array and writes its two strings into the static and value labels.
 */
using UnityEngine;

#region AIGridItemInfo

public class AIGridItemInfo : InfinityGridItemInfo
{
	public string		_name					= null;
	public string		_value					= null;

	public AIGridItemInfo( string	i_name,
							string	i_value )
	{
		_name				= i_name;
		_value				= i_value;
	}
}

#endregion // AIGridItemInfo



public class GridItem_AIInfo : InfinityGridItem
{
	public enum Components			: int
	{
		Label_Static							= 0,
		Label_Value,
	}

	public override void BindControls()
	{
		base.BindControls();

		//--------------------------------------------
		// Components
		//--------------------------------------------
		BindControl<Components>();
	}
	
	protected override void BindEvents()
	{
		base.BindEvents();
	}

	/// 정보 세팅
	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
		
		// The info object sits at index 1 of the data array. If that slot holds any other type,
		// info is null and the SetText calls below dereference it.
		AIGridItemInfo		info			= obj[1] as AIGridItemInfo;
		
		SetText( Components.Label_Static,		info._name );
		SetText( Components.Label_Value,		info._value );
	}
}
