/*
 * Runs a tutorial step that finds the fleet carrying out a given field command and move type, then
 * tracks it with a spot guide and a zoomed-in camera. StartFollow scans Territory.FieldWorkDic
 * once per frame for up to m_fWaitTime seconds. Follow focuses the fleet every frame and does not
 * end by itself; the step finishes when ClearStep or Release kills the coroutine. If no fleet
 * command is followed, StartFollow clears the step itself. Release stops the spot guide, undoes
 * the zoom and kills the coroutine.
 */
using UnityEngine;
using System.Collections;
using GameLogic.Field;
using DEFINE;
using static Util;

public class TutorialStep_FollowFieldShip : TutorialStep
{
	int                         _moveType;
	GameDefine.eFIELD_COMMAND_TYPE _commandType;
	Coroutine					_routine;

	/// <summary>
	/// Stays 0 until Follow records the target zoom, and Release treats a positive value as proof
	/// that zoom -20 was applied.
	/// </summary>
	float						m_fOriginCameraZoom;
	float                                       m_fWaitTime = 5.0f;

	public TutorialStep_FollowFieldShip(GameDefine.eFIELD_COMMAND_TYPE commandtype, int movetype) : base(TutorialStep_Type.FOLLOW_FIELDSHIP, true)
	{
		_commandType = commandtype;
		_moveType = movetype;

		// Marks this step to ignore preconditions.
		IgnorePrecondition = true;
	}

	public override void OnStep ()
	{
		base.OnStep();

		_routine = StaticCoroutine.DoCoroutine(StartFollow());
	}

	public override bool ClearStep (TutorialStep_Type steptype, string value1, string value2)
	{
		if (ValidType(steptype))
		{
			OnClear();
		}

		return Clear;
	}

	public override bool CancelStep (TutorialStep_Type steptype, string value1, string value2)
	{
		return false;
	}

	public override void OnClear ()
	{
		Clear = true;
		Release();
	}

	public override void Release()
	{
		NrTSingleton<TutorialManager>.Instance.StopSpotGuide();

		// For example, Follow records a zoom of 40 and calls Zoom(-20); Release then calls
		// Zoom(20) only if 40 differs from the current target zoom.
		if (m_fOriginCameraZoom > 0 && m_fOriginCameraZoom != GameCameraController.Instance.TARGET_ZOOM)
			GameCameraController.Instance.Zoom(20.0f);

		if (_routine != null)
		{
			StaticCoroutine.KillCoroutine(_routine);
			_routine = null;
		}
	}

	IEnumerator	StartFollow()
	{
		long		shipgroupid = 0;
		float       fWaitTime = 0;
		
		// Gives up once about 5 seconds of frame time pass, and then shipgroupid stays 0.
		while(shipgroupid <= 0 && fWaitTime < m_fWaitTime)
		{
		    fWaitTime += Time.deltaTime;
		    // The break leaves only the foreach, and the nonzero shipgroupid then ends the while
		    // loop.
		    foreach (var iter in NrTSingleton<Territory>.Instance.FieldWorkDic)
		    {
		        if (iter.Value.commandType == (int)_commandType)
		        {
		            if(iter.Value.moveType == _moveType)
		            {
		                shipgroupid = iter.Value.shipGroupIDX;
		                break;
		            }
		        }
		    }
		    
            yield return null;
		}

		// When the group is found but the map has no fleet command for it, the step still falls
		// through to OnClear.
		if (shipgroupid != 0)
		{
            FieldMapMono fmapMono = FieldMapManager.Get(FieldType.LOCAL_MAP);
			FleetCommand fieldFleetCommand = fmapMono.GetFleetCommand(shipgroupid);
			if (fieldFleetCommand != null)
			{
				yield return Follow(fieldFleetCommand);
			}
		}
		
		// Reached only when no fleet is followed, because Follow loops forever.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.FOLLOW_FIELDSHIP, string.Empty, string.Empty);
	}

	IEnumerator Follow(FleetCommand fleet)
	{		
		// Switches the main UI to the FREE state and points a tracking spot guide at the fleet's
		// uiDummy.
		PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
		NrTSingleton<TutorialManager>.Instance.SpotGuide(fleet.uiDummy, SpotGuide.FOLLOW_TYPE.TRACKING, true, null);

		m_fOriginCameraZoom = GameCameraController.Instance.TARGET_ZOOM;
		GameCameraController.Instance.Zoom(-20.0f);

        float time = 0;

        while (true)
        {
            time += Time.deltaTime;            
            // Re-focuses every frame so the camera keeps up with the moving fleet until the
            // coroutine is killed.
            fleet.Focus();

            yield return null;
        }
	}

	/// <summary>
	/// True only when both the command type and the move type match the ones given to the
	/// constructor.
	/// </summary>
	public bool IsValid(GameDefine.eFIELD_COMMAND_TYPE eCommandType, int iMoveType)
	{
		if (_commandType == eCommandType && _moveType == iMoveType)
			return true;
		return false;
	}
}
