/*
 * Runs a tutorial step that asks the server for a monster cell to deploy against. It passes that
 * cell to the current guide's FIELD_DEPLOY step, moves the camera there and then clears itself.
 * CoFindDeployPos waits for FieldStage, sends the find request and polls until AckFindMonster
 * stores a valid cell, giving up after TIME_WAIT_LIMIT seconds. A missing monster or a timeout
 * sends the player to TerritoryStage and resets the guide. Release kills the coroutine and resets
 * the cell to -1.
 */
using UnityEngine;
using System.Collections;
using ValtaNix;
using PROTOCOL;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using PathFind;
using GameLogic.Field;
using DEFINE;
using Datas;
using static Util;
using Vector3 = UnityEngine.Vector3;

public class TutorialStep_FindMonster : TutorialStep
{
	/// <summary>
	/// Measured by adding up Time.deltaTime, so 30 means about 30 seconds of frame time.
	/// </summary>
	const float 	TIME_WAIT_LIMIT = 30.0f;
	/// <summary>
	/// A value of -1 means no server answer yet, and IsValidCell keeps rejecting it until
	/// AckFindMonster fills it.
	/// </summary>
	short			_cellX = -1;
	short			_cellY = -1;

	Coroutine		_routine;
	bool			_camMoving;
	GameObject  	_dummyObject;
	GameObject		_guideRing;

	/// <summary>
	/// Registered under FIELDOBJECTGUILDE, the same type that ProcessResponse passes to
	/// TutorialManager.OnClear to finish this step.
	/// </summary>
	public TutorialStep_FindMonster() : base(TutorialStep_Type.FIELDOBJECTGUILDE, false)
	{
	}

	public override void OnStep ()
	{
		base.OnStep();
		
		_routine = StaticCoroutine.DoCoroutine(CoFindDeployPos());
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
		if (_routine != null)
		{
			StaticCoroutine.KillCoroutine(_routine);
			_routine = null;
		}
		
		_cellX = -1;
		_cellY = -1;

		_camMoving = false;
	}

	bool IsValidCell()
	{
		return FieldMapManager.Get(FieldType.LOCAL_MAP).fMap.IsValidCoord(new PathFind.Point(_cellX, _cellY));
	}

    IEnumerator CoFindDeployPos()
    {
        while (!GameMain.Instance.mainStage.Equals("FieldStage"))
        {
            yield return null;
        }

        Send_Server_Find_Monster();
        FlatBufferReceiver.Add<GS_MONSTER_FIND_ACK>(AckFindMonster);        

        float time = 0.0f;

        // Validity is checked before the timeout, so a cell that arrives on the last frame still
        // counts. For example, once time passes 30 with no valid cell, the step gives up.
        while (true)
        {
            if (IsValidCell())
            {
                break;
            }

            if (time > TIME_WAIT_LIMIT)
            {
                GameCameraController.Instance.StopMoveForce();
                GameMain.Instance.ChangeStage(typeof(TerritoryStage));
                NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
                yield break;
            }

            time += Time.deltaTime;
            yield return null;
        }

        // The handler is removed before the camera move so that a later ack cannot change the cell
        // or the deploy step's position.
        FlatBufferReceiver.Remove<GS_MONSTER_FIND_ACK>(AckFindMonster);
        yield return ProcessResponse();
    }

    /// <summary>
    /// Sends the fixed values 2 and 1 with the tutorial monster level and navi block level range
    /// from ConstInfo; the reply is handled by AckFindMonster.
    /// </summary>
    void Send_Server_Find_Monster()
    {
        NFlatBufferBuilder.SendBytes<GS_MONSTER_FIND_REQ>(ePACKET_ID.GS_MONSTER_FIND_REQ, ePACKET_ID.GS_MONSTER_FIND_ACK, () =>
        {
            return GS_MONSTER_FIND_REQ.CreateGS_MONSTER_FIND_REQ(NFlatBufferBuilder.FBB, 2,
                1, ConstInfo.TutorialMonsterLevel, ConstInfo.TutorialMonsterNaviBlockLevelMin, ConstInfo.TutorialMonsterNaviBlockLevelMax);
        }, false);
    }

    /// <summary>
    /// The cell is copied and also pushed into the current guide's FIELD_DEPLOY step when there is
    /// one. A null response, or -1 in either coordinate, leads to the failure branch.
    /// </summary>
    void AckFindMonster(Table table)
    {
        GS_MONSTER_FIND_ACK response = table as GS_MONSTER_FIND_ACK;
        if (response != null)
        {
            _cellX = response.CellX;
            _cellY = response.CellY;

            TutorialGuide guide= NrTSingleton<TutorialManager>.Instance.CurrentGuide;

            TutorialStep_FieldDeploy deployStep = guide.GetStep(TutorialStep_Type.FIELD_DEPLOY) as TutorialStep_FieldDeploy;
            if (deployStep != null)
            {
                deployStep.SetCellPosition(_cellX, _cellY);
            }
        }

        if (_cellX == -1 || _cellY == -1)
        {
            // 몬스터가 없으면, 원래 있던 지역으로 보낸다.
            GameCameraController.Instance.StopMoveForce();
            GameMain.Instance.ChangeStage(typeof(TerritoryStage));
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();

            PopUpAlarmDlg popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            popup.Set(NTextManager.Instance.GetText("ERROR_CANNOT_FIND_DEPLOY_POSITION"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
        }
    }

    /// <summary>
    /// Clears this step through TutorialManager as soon as the camera has arrived.
    /// </summary>
    IEnumerator ProcessResponse()
	{
		yield return MoveCamToTarget();

		NrTSingleton<TutorialManager>.Instance.OnClear(
			TutorialStep_Type.FIELDOBJECTGUILDE, string.Empty, string.Empty);
	}


	/// <summary>
	/// Blocks input and sets a 0.3 second smooth time. It waits for OnStopCam and then writes back
	/// the saved ControllStock, and ChangingSceneForTutorial is cleared in either case.
	/// </summary>
	IEnumerator	MoveCamToTarget()
	{
		if (GameMain.Instance.mainStage.Equals("FieldStage"))
		{
			PublicUIMethod.BlockInput(true);
			
			var restore_controllStock = GameCameraController.Instance.GetComponent<CamComponent_Field>().ControllStock;
			
			DCamComponent.CamControllStock controllStock = new DCamComponent.CamControllStock();
			controllStock = restore_controllStock;
			controllStock._moveSmoothTime = 0.3f;
			GameCameraController.Instance.GetComponent<CamComponent_Field>().ControllStock = controllStock;

			_camMoving = true;
			
			GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Field, new Vector3(_cellX, 0, _cellY),
				0.3f, true, OnStopCam, true, true);

			
			while (_camMoving)
			{
				yield return null;
			}
			
			GameCameraController.Instance.GetComponent<CamComponent_Field>().ControllStock = restore_controllStock;
		}

		GameCameraController.Instance.ChangingSceneForTutorial = false;

	}

	void OnStopCam()
	{
		_camMoving = false;
	}

}
