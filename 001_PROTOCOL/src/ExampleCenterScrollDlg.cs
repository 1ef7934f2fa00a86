/*
 * Sample form showing a centering infinite scroll grid. BindUIControls fetches the grid, and Init
 * turns the prefab child into the item template by naming it, attaching ExampleCenterScrollItem
 * and deactivating it. Init then registers the center callback and initialises the grid with no
 * data. Each Show inserts fifteen named items and centres item 10, and each Hide removes them all,
 * so rows exist only while the form is shown.
 */
using ValtaNix;
using System.Collections.Generic;

using UnityEngine;

public class ExampleCenterScrollDlg : UIForm
{
	private ScrollGrid.InfinityGrid				customGrid;
	
	private GameObject							exampleCenterScrollItemPrefab;

	//. ..........................................................................
	public enum Components
	{
		InfinityGrid,
		ExampleCenterScrollItemPrefab,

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

		exampleCenterScrollItemPrefab = GetTransform( Components.ExampleCenterScrollItemPrefab ).gameObject;
		exampleCenterScrollItemPrefab.name	= "ExamItem";
		exampleCenterScrollItemPrefab.AddComponent<ExampleCenterScrollItem>();
		exampleCenterScrollItemPrefab.SetActive( false );

		// Registered before the grid's Init; OnCenterCallback then receives the item object that
		// the grid centres.
		customGrid.AddOnCenterCallback( OnCenterCallback );

		List<object> customGridDatas = new List<object>();
		customGrid.Init( customGridDatas, exampleCenterScrollItemPrefab );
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
			customGridDatas.Add( new ExampleCenterScrollItemInfo( "Item_" + cnt ) );
		}

		customGrid.InsertRange(0, customGridDatas);
		// Of the fifteen items, index 10, which is Item_10, is the one centred.
		customGrid.CenterOnTarget( 10 );
	}

	//. ..........................................................................
	public override void Hide()
	{
		base.Hide();
	
		// Removing every item here keeps the next Show from stacking a second set of fifteen
		// items.
		customGrid.RemoveRange( 0, customGrid._dataManager._TotalDataCount );
	}

	//. ..........................................................................
	private void OnCenterCallback( GameObject centeredObject )
	{
		// Returns when nothing is centred or when the object lacks the item component; beyond that
		// the centred item is not used.
		if( centeredObject == null )
			return;

		ExampleCenterScrollItem pExampleCenterScrollItem = centeredObject.GetComponent<ExampleCenterScrollItem>();
		if( pExampleCenterScrollItem == null )
			return;
	}
} // public class ExampleCenterScrollDlg : UIForm
