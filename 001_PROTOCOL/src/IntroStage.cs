using DEFINE;
using Framework.CFSM;
using GameLogic.Field;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Intro state for a player who has not seen the intro: runs the intro scene (its tutorial and
/// the allied fleets setting out on the intro field), then goes to the territory.
/// </summary>
public class IntroStage : CoState
{
    public override void OnStart()
    {
        SetCoUpdater(OnUpdate());

        UIFormManager.Instance.OpenUIForm<IntroDlg>("IntroDlg", "UI Root");
        GameCameraController.Instance.SetCurComponent(GameCameraController.CamComponentType.Intro);
    }

    public override void OnClear()
    {
        UIFormManager.Instance.CloseUIForm<IntroDlg>("IntroDlg");
    }

    public override IEnumerator OnUpdate()
    {
        if (IntroStageScene1Data.Instance != null)
        {
            IntroStageScene1Data.Instance.gameObject.SetActive(true);
            IntroStageScene1Data.Instance.Init();
            yield return IntroStageScene1Data.Instance.OnUpdate();
        }
        yield return null;
        GameMain.Instance.ChangeStage(typeof(TerritoryStage));
    }

    /// <summary>
    /// Sends one fleet of the intro from (startX, startY) to (endX, endY) on the intro field, to
    /// arrive after durationSec. Each index is its own fleet.
    /// </summary>
    public void AddFleetCommand(int index, int durationSec, GameDefine.eFIELD_COMMAND_TYPE commandType, FleetState state,
        long carrierID, FleetObjectInfo fleetInfo, int startX, int startY, int endX, int endY, long uid)
    {
        FieldMapMono introField = FieldMapManager.Get(FieldType.FIELD_INTRO);
        if (introField == null)
            return;

        long now = PublicMethod.GetUTCDueDay(0);
        var paths = new List<Vector2>() { new Vector2(startX, startY), new Vector2(endX, endY) };
        var durability = new List<float>();
        foreach (int kind in fleetInfo.shipKinds)
            durability.Add(1f);

        introField.Revc_GS_FIELD_COMMAND_ACK((byte)commandType, (byte)state, carrierID + index, startX, startY, endX, endY,
            now, now + durationSec, uid, new long[] { 0, 0 }, paths, fleetInfo.shipKinds, durability, null, null, null,
            string.Empty, 1f, 0f, 0f, false, null, fleetInfo.carrierLevel);
    }
}
