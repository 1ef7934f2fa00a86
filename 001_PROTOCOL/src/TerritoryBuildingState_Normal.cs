/*
 * Idle state of a building. On start it applies the normal decoration, turns off the upgrade
 * visuals and decides whether the sleep effect shows. On clear it hides that effect again.
 */
using UnityEngine;
using System.Collections;

public class TerritoryBuildingState_Normal : TerritoryBuildingState
{	
	public TerritoryBuildingState_Normal()
	{		
	}

	/// <summary>
	/// Binds the controller without going through Init, so no BuildingStateInfo is built.
	/// </summary>
	public TerritoryBuildingState_Normal( TerritoryBuildingController controller )
	{
		_buildingController = controller;
	}

	public override void OnStart()
	{
		SetCoUpdater( OnUpdate() );

		_buildingController.SetNormalStateDeco();
		_buildingController.ActiveUpgradeEffect( false );
		_buildingController.VisibleBuildForm( false );


		//2016-05-03 슬립효과
		UpdateVisibleSleepBuildingEffect();
	}

	public override void OnClear()
	{
		base.OnClear();
		VisibleSleepBuildingEffect( false );
	}

	public override IEnumerator OnUpdate()
	{
		base.OnUpdate();

		while ( true )
		{
			yield return null;
		}
	}
}
