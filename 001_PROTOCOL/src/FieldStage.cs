/*
 * Drives entry to and exit from the planet field stage. OnStart sets up audio, the top and bottom
 * dialogs and tutorial state, and requests ship and bunker data when no ships are cached. The
 * OnUpdate coroutine then reports the scene position, switches the field map and camera, blocks
 * secondary input for 1.2 s and clears memory. Only after that does it mark _InitComplete and run
 * the one-shot _FuncOnInitComplete. OnClear resets the field map and clears _InitComplete. The
 * three flags are public statics, so their state outlives any single stage instance.
 */
using Framework.CFSM;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DEFINE;
using GameLogic.Field;
using DG.Tweening;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;


public class FieldStage : CoState
{
    /// <summary>
    /// Set true at the end of the OnUpdate setup and set false again in OnClear.
    /// </summary>
    public static bool _InitComplete = false;
    /// <summary>
    /// Only read here: while it is false, OnStart shows the loading spinner.
    /// </summary>
    public static bool _FirstInitComplete = false;
    /// <summary>
    /// Invoked once when setup finishes and then cleared, so a callback assigned after that point
    /// waits for the next run of OnUpdate.
    /// </summary>
    public static Action _FuncOnInitComplete = null;

    public override void OnStart()
    {
        SetCoUpdater(OnUpdate());

        if (!_FirstInitComplete)
            PublicUIMethod.ShowLoadingSpin(true);

        // The listener follows the global audio setting, and ambient sound and field BGM are
        // restarted only when it is on.
        GameCameraController.Instance.audioListener.enabled = GameFramework.Instance.audioState;
        if (GameCameraController.Instance.audioListener.enabled)
        {
            AudioManager.Instance.StopAllAMB();
            AudioManager.Instance.PlayAMB("amb_F_sea", 1f);

            AudioManager.Instance.StopBGM();
            AudioManager.Instance.PlayFieldBGMFadeIn();
        }

        MainTopDlg mtopDlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
		if (mtopDlg)
			mtopDlg.SetStage(MainTopDlg.eMAINTOP_STAGE.eMAINTOP_STAGE_FIELD);

		MainBottomDlg mbottomDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root");
		if (mbottomDlg)
        {
            mbottomDlg.SetStage(MainBottomDlg.eMAINBOTTOM_STAGE.eMAINBOTTOM_STAGE_FIELD);
            mbottomDlg.ToField();
		}

        // Ship and bunker data are requested only when the ship dictionary is empty.
        if (NrTSingleton<User>.Instance._dicShipInfo.Count <= 0)
        {
            NrTSingleton<Territory>.Instance.Send_GS_SHIP_GET_REQ();
            NrTSingleton<User>.Instance.Send_GS_UNIT_BUNKER_LIST_REQ();
        }

        TerritoryController.Instance.InitFreeWorkController();
        // Reserved field change events fire once per phase: OnStart, OnUpdate, OnClear and
        // OnChangeMainstate each pass their own FieldEventType.
        NrTSingleton<Territory>.Instance.ExcuteReservedFieldChangeEvent(FieldEventType.eFieldOnStart);

        NrTSingleton<User>.Instance.SetShipLaunching(false);
        NrTSingleton<TutorialManager>.Instance.Start();

        HttpRequest.Instance.RequestPromotionGameInfoUpdate();
    }

    public override void OnClear()
    {
        FieldMapManager.Get(FieldType.FIELD).Reset();

        NrTSingleton<Territory>.Instance.ExcuteReservedFieldChangeEvent(FieldEventType.eFieldOnClear);

        Transform waterRoot = FieldMapManager.Get(FieldType.FIELD).transform.Find("F_WaterRoot");
        // DontRequireReceiver keeps SendMessage from logging an error when nothing on the water
        // root handles NotifyFieldChangeComplete.
        if (waterRoot != null)
            waterRoot.SendMessage("NotifyFieldChangeComplete", FieldEventType.eFieldOnClear, SendMessageOptions.DontRequireReceiver);

        FieldMapManager.Get(FieldType.FIELD).SetCameraCallback(false);
        _InitComplete = false;
    }

    public override void OnChangeMainstate()
    {
        NrTSingleton<Territory>.Instance.ExcuteReservedFieldChangeEvent(FieldEventType.eFieldOnChangeMainstate);
    }

    public override IEnumerator OnUpdate()
    {
        Func<object> OffsetMethod = () =>
        {
            return GS_SCENE_POSITION_REQ.CreateGS_SCENE_POSITION_REQ(NFlatBufferBuilder.FBB, (short)GameDefine.eSCENE_TYPE.PLANET_FIELD);
        };

        NFlatBufferBuilder.SendBytes<GS_SCENE_POSITION_REQ>(ePACKET_ID.GS_SCENE_POSITION_REQ, ePACKET_ID.GS_SCENE_POSITION_ACK, OffsetMethod);

        var bottomDlg = UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root");
        if (bottomDlg)
        {
            bottomDlg.Init();
            bottomDlg.Open();
            bottomDlg.SetStage(MainBottomDlg.eMAINBOTTOM_STAGE.eMAINBOTTOM_STAGE_FIELD);
            bottomDlg.ToField();
        }

        GameCameraController.Instance.ResetDrawingByRenderLayer();
        UIFormManager.Instance.ShowDrawingByRenderLayer();
        GameCameraController.Instance.SelectGuildClear();

        FieldMapManager.Switch(GameDefine.eSCENE_TYPE.PLANET_FIELD);
        FieldMapManager.SwitchField(FieldType.FIELD, GameCameraController.CamComponentType.Field, this.GetType());

        UIFormManager.Instance.CloseAllForms(false);
        NrTSingleton<SpineDataManager>.Instance.Clear();

        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
        // Secondary input stays blocked for 1.2 s. ReleaseBlocking then decides whether to unblock
        // it, retry later or leave the stage.
        PublicUIMethod.BlockInputSecondary(true);
        DOVirtual.DelayedCall(1.2f, delegate ()
        {
            ReleaseBlocking();
        });

        NrTSingleton<Territory>.Instance.ExcuteReservedFieldChangeEvent(FieldEventType.eFieldOnUpdate);
        NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(false);
        TerritoryUnit.VisibleAllModel(false);

        yield return StageUtility.ClearMemory(1);
        yield return null; //텍스처 등이 실제로 해제되는 것은 다음 프레임
        NrTSingleton<Territory>.Instance.FieldWorkStateShowUI(true);
        _InitComplete = true;
        GameCameraController.Instance.ShowSelectFieldObject();
        // The callback is cleared right after the call, so each assigned callback runs at most
        // once.
        if (_FuncOnInitComplete != null)
        {
            _FuncOnInitComplete.Invoke();
            _FuncOnInitComplete = null;
        }
        // After setup the coroutine keeps running and checks the tutorial's wait state every
        // frame.
        while (true)
        {
            NrTSingleton<MariTutorial>.Instance.EventDirection_WaitInfo_Check();
            yield return null;
        }
    }

    private void ReleaseBlocking()
    {
        // The scene change timed out: every lock and input block is released, the tutorial guide
        // is reset and the game moves to TerritoryStage.
        if (GameCameraController.Instance.ChangeSceneTimeOut)
        {
            GameCameraController.Instance.ChangeSceneTimeOut = false;
            GameCameraController.Instance.LOCK = false;
            PublicUIMethod.BlockInput(false);
            PublicUIMethod.BlockInputSecondary(false);

            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            GameMain.Instance.ChangeStage(typeof(TerritoryStage));
        }
        else if (GameCameraController.Instance.ChangingSceneForTutorial)
        {
            // While a tutorial scene change is in progress, the check repeats every 0.5 s, keeping
            // secondary input blocked until that flag clears.
            DOVirtual.DelayedCall(0.5f, delegate ()
            {
                ReleaseBlocking();
            });
        }
        else
        {
            // The normal path: only the block set in OnUpdate is lifted.
            PublicUIMethod.BlockInputSecondary(false);
        }
    }
}
