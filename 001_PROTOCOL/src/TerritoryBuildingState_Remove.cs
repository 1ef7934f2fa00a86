/*
 * Removal state for a building. On start it shows a timed removal dialog with the upgrade effect
 * and build form, but only when data exists for the current level. On completion it returns the
 * building to the pool and switches it to Normal. It re-enables the empty slot dummy at the
 * building's position and deletes the building from the territory. Finally it clears the building
 * data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ValtaNix;

public class TerritoryBuildingState_Remove : TerritoryBuildingState
{
	public TerritoryBuildingState_Remove()
	{
	}
	
	public override void OnStart()
	{
		SetCoUpdater( OnUpdate() );

		VisibleSleepBuildingEffect( false );

		// Looks up the current level rather than the next one. If no data is found, the effects
		// and dialog are skipped.
		Datas.BuildingInfoData data = Datas.BuildingInfo.Find( _buildingController.BuildingData.kind, _buildingController.BuildingData.Level );
		if ( data == null ) return;

		_buildingController.ActiveUpgradeEffect( true );
		_buildingController.VisibleBuildForm( true );
 		Create3DUI( _buildingStateInfo.STARTTIME, _buildingStateInfo.COMPLETETIME, NTextManager.Instance.GetText( "UI_BUILDING_MENU_NOW_REMOVE" ), null, true );
	}

	public override void OnClear()
	{
		base.OnClear();
	}

	public override IEnumerator OnUpdate()
	{
		base.OnUpdate();

		while ( true )
		{
			yield return null;
		}
	}

	public override void CompleteFunc()
	{
		base.CompleteFunc();
		_buildingController.ReleaseToPool();
		
		_buildingController.ChangeStateNormal();

		// posIndex is read from BuildingData, which is cleared at the end of this method, so the
		// slot is re-enabled first.
		if( null != _buildingController && null != _buildingController.BuildingData )
			TerritoryController.Instance.EnableEmptyDummy( _buildingController.BuildingData.posIndex, true );

		_buildingController.ActiveUpgradeEffect( false );
		_buildingController.VisibleBuildForm( false );

		// Deletion uses the same posIndex and must also run before BuildingData is set to null.
		if( null != _buildingController && null != _buildingController.BuildingData )
			TerritoryController.Instance.DeleteBuilding( _buildingController.BuildingData.posIndex );

		// After this line, code that reads BuildingData on this controller sees null.
		_buildingController.BuildingData = null;
	}
}
