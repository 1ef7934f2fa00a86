/*
 * Places the player on a free deploy cell in the field tutorial. CoFindDeployPos waits for
 * FieldStage and sends a find-deploy request with the cell set by SetCellPosition. It registers
 * AckFindDeploy for the answer and polls until the answered cell is valid on the camp map. It
 * gives up after 30 seconds. After that, ProcessResponse moves the camera to the cell, opens
 * MainFieldSelectDlg on it, and points the guide arrow and spot at its Button_Menu2. Both the
 * timeout and a -1 answer return to TerritoryStage and reset the guide. _cellX/_cellY are shared
 * among the request, the ack handler, the polling loop and the later steps.
 */
using UnityEngine;
using System.Collections;
using GameLogic.Field;

public class TutorialStep_FieldDeploy : TutorialStep
{
    Coroutine _routine      = null;

    const float TIME_WAIT_LIMIT = 30f;
    /// <summary>
    /// -1 marks no known cell. It is the default, and the value restored after each send and in
    /// Release.
    /// </summary>
    short _cellX = -1;
    short _cellY = -1;

    bool _camMoving = false;

    float backupGuideRingScale = 0f;

    public TutorialStep_FieldDeploy() : base(TutorialStep.TutorialStep_Type.FIELD_DEPLOY, false)
    {

    }

    public void SetCellPosition(short x, short y)
    {
        _cellX = x;
        _cellY = y;
    }

    public override void OnStep()
    {
        
        base.OnStep();
        _routine = Util.StaticCoroutine.DoCoroutine(CoFindDeployPos());
    }

    public override bool ClearStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype))
        {
            OnClear();
        }
        return Clear;
    }

    public override bool CancelStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
    {
        return false;
    }

    /// <summary>
    /// Escape stays blocked for as long as this step is active.
    /// </summary>
    public override bool IsBlockEscape()
    {
        return true;
    }


    public override void OnClear()
    {
        // Clear is set before Release here, while the other steps release first. Either order
        // leaves the step cleared and released.
        Clear = true;
        Release();
    }

    public override void Release()
    {
        if (_routine != null)
        {
            Util.StaticCoroutine.KillCoroutine(_routine);
            _routine = null;
        }

        // Resetting the cell makes IsValidCell fail until a new answer sets it again.
        _cellX = -1;
        _cellY = -1;

        DetachGuide();

        _camMoving = false;
    }

    bool IsValidCell()
    {
        var fieldMap = FieldMapManager.Get(FieldType.CAMP);
        if (fieldMap.fMap.IsValidCoord(new PathFind.Point(_cellX, _cellY)) == false)
        {
            return false;
        }

        return true;
    }

    IEnumerator CoFindDeployPos()
    {
        while (!GameMain.Instance.mainStage.Equals( "FieldStage" ) )
        {
            yield return null;
        }

        // Send_Server_Find_Deploy sets the cell back to -1 after sending. So the loop below only
        // succeeds once AckFindDeploy has written a valid answered cell, not the cell that was
        // requested.
        Send_Server_Find_Deploy();
        FlatBufferReceiver.Add<PROTOCOL.FLATBUFFERS.GS_FIELD_FIND_DEPLOY_ACK>(new FlatBufferReceiver.FlatbufferDeleagte(AckFindDeploy));

        float time = 0f;
        while (true)
        {
            if (IsValidCell())
            {
                break;
            }
            // On timeout, the handler registered above stays registered, because the Remove call
            // is only reached on success.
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
        // The handler is removed with a new delegate for the same method and target, which matches
        // the one added.
        FlatBufferReceiver.Remove<PROTOCOL.FLATBUFFERS.GS_FIELD_FIND_DEPLOY_ACK>(new FlatBufferReceiver.FlatbufferDeleagte(AckFindDeploy));

        yield return ProcessResponse();
    }

    void Send_Server_Find_Deploy()
    {
        System.Func<object> createmessage_func = () =>
        {
            FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.GS_FIELD_FIND_DEPLOY_REQ> create_bytes = PROTOCOL.FLATBUFFERS.GS_FIELD_FIND_DEPLOY_REQ.CreateGS_FIELD_FIND_DEPLOY_REQ(FlatBuffers.NFlatBufferBuilder.FBB, _cellX, _cellY);
            object create_obj = create_bytes;
            return create_obj;
        };

        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_FIELD_FIND_DEPLOY_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_FIND_DEPLOY_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_FIND_DEPLOY_ACK, createmessage_func);

        _cellX = -1;
        _cellY = -1;

    }

    void AckFindDeploy(FlatBuffers.Table table)
    {
        PROTOCOL.FLATBUFFERS.GS_FIELD_FIND_DEPLOY_ACK ack = table as PROTOCOL.FLATBUFFERS.GS_FIELD_FIND_DEPLOY_ACK;
        if (ack != null)
        {
            _cellX = ack.CellX;
            _cellY = ack.CellY;
        }

        // A null ack leaves both values at the -1 set after sending. A null ack and an answer of
        // -1 in either coordinate both take this error path. The camera stops, the stage changes
        // back to TerritoryStage, the guide resets and an alarm popup shows.
        if (_cellX == -1 || _cellY == -1)
        {
            GameCameraController.Instance.StopMoveForce();
            GameMain.Instance.ChangeStage(typeof(TerritoryStage));

            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            PopUpAlarmDlg popDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            popDlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_CANNOT_FIND_DEPLOY_POSITION"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
        }
    }

    IEnumerator ProcessResponse()
    {
        yield return MoveCamToTarget();
        yield return OpenEmptyFieldMenu();
        AttachGuide();
    }

    IEnumerator MoveCamToTarget()
    {
        if (GameMain.Instance.mainStage.Equals("FieldStage"))
        {
            PublicUIMethod.BlockInput(true);
            DCamComponent.CamControllStock restore_controllStock = GameCameraController.Instance.GetComponent<CamComponent_Field>().ControllStock;
            // The camera settings are saved, a 0.3 smooth time is applied for this move, and the
            // saved settings are restored after OnStopCam ends the wait.
            DCamComponent.CamControllStock moveComponentStock = new DCamComponent.CamControllStock();
            moveComponentStock = restore_controllStock;
            moveComponentStock._moveSmoothTime = 0.3f;
            GameCameraController.Instance.GetComponent<CamComponent_Field>().ControllStock = moveComponentStock;

            _camMoving = true;
            // The cell maps to world x = _cellX and z = _cellY at height 0.
            GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Field, new Vector3(_cellX, 0, _cellY), moveComponentStock._moveSmoothTime, true, new System.Action(OnStopCam), true, true);
            // This waits with no time limit. Only OnStopCam or Release clears _camMoving.
            while (_camMoving)
            {
                yield return null;
            }

            GameCameraController.Instance.GetComponent<CamComponent_Field>().ControllStock = restore_controllStock;
        }
        // This flag is cleared even when the stage is no longer FieldStage and no camera move
        // happened.
        GameCameraController.Instance.ChangingSceneForTutorial = false;
    }

    void OnStopCam()
    {
        _camMoving = false;
    }

    IEnumerator OpenEmptyFieldMenu()
    {
        if (GameMain.Instance.mainStage.Equals("FieldStage"))
        {
            // The chosen cell is presented as an empty cell, with occupancy NONE, so the select
            // dialog opens with its empty-field menu.
            FieldObjBuilder builder = new FieldObjBuilder();
            builder.x = _cellX;
            builder.y = _cellY;
            builder.cell.occupancy = Field.Occupancy.NONE;
            Vector3 onFieldPosition = new Vector3(_cellX, 0.5f, _cellY);
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_F_field", AudioManager.ePlayType.FORCE);
            MainFieldSelectDlg dlg = UIFormManager.Instance.GetUIForm<MainFieldSelectDlg>();
            // The dialog is anchored half a unit above the cell and scaled to 0.0069 in world
            // space.
            dlg.SetParent(null, onFieldPosition, new Vector3(0.0069f, 0.0069f, 0.0069f));
            dlg.Open();
            dlg.SetSelectedFieldObject(builder, GameLogic.Field.FleetState.None);
        }
        yield return null;
    }

    void AttachGuide()
    {
        UIForm dlg = null;
        dlg = UIFormManager.Instance.GetDlg( "MainFieldSelectDlg", true);
        if ( dlg == null )
            return;

        Transform control = dlg.transform.FindChildRecursive("Button_Menu2");
        if (control == null)
        {
            return;
        }

        NrTSingleton<TutorialManager>.Instance.AttachGuideArrowToObject(control.gameObject);

        // The arrow's scale is saved before it is enlarged to 1.2, so DetachGuide can restore it.
        backupGuideRingScale = NrTSingleton<TutorialManager>.Instance.GetScalingGuideArrow();
        NrTSingleton<TutorialManager>.Instance.ScalingGuideArrow(1.2f);

        NrTSingleton<TutorialManager>.Instance.SpotGuide(control.gameObject, SpotGuide.FOLLOW_TYPE.TRACKING);
    }

    void DetachGuide()
    {
        // A zero backup means AttachGuide never ran far enough to rescale, so only detaching and
        // stopping the spot remain.
        if (backupGuideRingScale != 0f)
            NrTSingleton<TutorialManager>.Instance.ScalingGuideArrow(backupGuideRingScale);

        NrTSingleton<TutorialManager>.Instance.DetachGuideArrowFromObject();

        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
    }
}
