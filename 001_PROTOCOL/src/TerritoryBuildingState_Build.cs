/*
 * Build state for a new or next-level building. On start it hides the sleep effect and titles a
 * progress dialog with the next level's name. It also turns on the upgrade effect and the build
 * form. On completion it raises the level by one, switches the building to Normal, and removes the
 * build visuals.
 */
using UnityEngine;
using System.Collections;
using ValtaNix;

public class TerritoryBuildingState_Build : TerritoryBuildingState
{
	public TerritoryBuildingState_Build()
	{		
	}

	public override void OnStart()
	{
		SetCoUpdater( OnUpdate() );

		VisibleSleepBuildingEffect( false );

		// Looks up data for the level being built (current level + 1). If nothing is found, the
		// dialog and effects are skipped.
		Datas.BuildingInfoData data = Datas.BuildingInfo.Find( _buildingController.BuildingData.kind, _buildingController.BuildingData.Level + 1 );
		if ( data == null ) return;

		
		// For level 5 this gives "Lv 5 " followed by the localized building name.
		string title_name = "Lv " + string.Format( "{0} ", data.Level ) + NTextManager.Instance.GetText( data.Name );

        Create3DUI(_buildingStateInfo.STARTTIME, _buildingStateInfo.COMPLETETIME, title_name, null, true);

		_buildingController.ActiveUpgradeEffect( true );
		_buildingController.VisibleBuildForm( true );
	}

	public override void OnClear()
	{
		base.OnClear();
	}

	public override IEnumerator OnUpdate()
	{
		while ( true )
		{
			yield return null;
		}
	}

	public override void CompleteFunc()
	{
		base.CompleteFunc();
		// The level is raised before the switch to Normal, so the Normal state starts with the new
		// level.
		_buildingController.BuildingData.Level++;
		_buildingController.ChangeStateNormal();
		_buildingController.ActiveUpgradeEffect( false );
		_buildingController.VisibleBuildForm( false );
		_buildingController.AttachEffect( Recycler.KIND_OBJ.UPGRADE_EFFECT, false );
	}
}
