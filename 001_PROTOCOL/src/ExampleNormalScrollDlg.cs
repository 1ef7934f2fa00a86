/*
 * Sample form showing a plain infinite scroll grid, following the same flow as the centering
 * sample but with no center callback or centring. Init prepares the prefab child as the item
 * template, with ExampleNormalScrollItem attached and the template deactivated, and then
 * initialises the grid empty. Show inserts fifteen named items at index 0 and Hide removes every
 * item, so each showing starts from the same fifteen rows.
 */
using ValtaNix;
using System.Collections.Generic;

using UnityEngine;

public class ExampleNormalScrollDlg : UIForm
{
	private ScrollGrid.InfinityGrid	customGrid;
	private GameObject				exampleNormalScrollItemPrefab;

	//. ..........................................................................
	public enum Components
	{
		InfinityGrid,
		ExampleNormalScrollItemPrefab,

		Center,
	}

	//. ..........................................................................
	public override void BindUIControls()
	{
		// Do Nothing.
		base.BindUIControls();

		// UI 컨트롤 바인드.
		BindControl<Components>();

		customGrid = GetControl<ScrollGrid.InfinityGrid>( Components.InfinityGrid );
	}

	//. ..........................................................................
	public override void BindUIEvents()
	{
		// Do Nothing.
		base.BindUIEvents();
	}

	//. ..........................................................................
	public override void Init()
	{
		base.Init();
		
		exampleNormalScrollItemPrefab = GetTransform( Components.ExampleNormalScrollItemPrefab ).gameObject;
		exampleNormalScrollItemPrefab.name = "ExamItem";
		exampleNormalScrollItemPrefab.AddComponent<ExampleNormalScrollItem>();
		exampleNormalScrollItemPrefab.SetActive( false );

		List<object> customGridDatas = new List<object>();
		// The grid starts empty; rows come only from Show.
		customGrid.Init( customGridDatas, exampleNormalScrollItemPrefab );	
	}

	//. ..........................................................................
	public override void SetControl()
	{
		// Do Nothing.
		base.SetControl();
	}

	//. ..........................................................................
	public override void Close()
	{
		base.Close();
	}

	//. ..........................................................................
	public override void Open()
	{
		base.Open();
	}

	//. ..........................................................................
	public override void Open( UIForm[] pPrevUIForms )
	{
		base.Open( pPrevUIForms );
	}

	//. ..........................................................................
	public override void Show()
	{
		base.Show();
		
		List<object> customGridDatas	= new List<object>();

		for( int cnt = 0; cnt < 15; ++cnt )
		{
			customGridDatas.Add( new ExampleNormalScrollItemInfo( "Item_" + cnt ) );
		}

		// Inserted at index 0 of an empty grid, the rows appear as Item_0 through Item_14.
		customGrid.InsertRange(0, customGridDatas);
	}

	//. ..........................................................................
	public override void Hide()
	{
		base.Hide();
	
		// Removes the full count so that repeated Show calls do not add duplicate rows.
		customGrid.RemoveRange( 0, customGrid._dataManager._TotalDataCount );
	}
} // public class ExampleNormalScrollDlg : UIForm
