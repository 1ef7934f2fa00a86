/*
 * Sets up the field map view when this state starts and tears it down when it clears. OnStart
 * points GameMain at this stage's map root and, when the user has a guild, asks the server for
 * guild info. It then shows the FieldMapDlg, refreshes the map controller and moves the camera
 * onto the map. OnClear hides the dialog and brings back the main top and bottom dialogs. The
 * coroutine from OnUpdate only yields once per frame.
 */
using Framework.CFSM;
using System;
using System.Collections.Generic;
using GameLogic.Field;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using System.Collections;

public class FieldMapStage : CoState
{
    public override void OnStart()
    {
        SetCoUpdater(OnUpdate());

        GameMain.Instance.SetActiveMapRoot(GetType());
        var mapRoot = GameMain.Instance.GetMapData(GetType());
        // When WareHouseMainDlg is already open, both the guild request and the field map dialog
        // are skipped.
        var isPrevOpened = UIFormManager.Instance.FindUIForm<WareHouseCityInfoDlg>("WareHouseMainDlg") != null;
        //MC일 경우
        if (!isPrevOpened && NrTSingleton<User>.Instance.GUILDID > 0)
        {
            Func<object> OffsetGuildInfo = () =>
            {
                return GS_GUILD_INFO_REQ.CreateGS_GUILD_INFO_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, true, true);
            };
            // The request body is built in a lambda from NFlatBufferBuilder.FBB and handed to
            // SendBytes together with the ACK id of the expected reply.
            NFlatBufferBuilder.SendBytes<GS_GUILD_INFO_REQ>(ePACKET_ID.GS_GUILD_INFO_REQ, ePACKET_ID.GS_GUILD_INFO_ACK, OffsetGuildInfo);   
        }
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);

        if (!isPrevOpened)
        {
            // The dialog is cached in fmapDlg across starts: it is opened once and afterwards only
            // reactivated.
            if (fmapDlg == null)
                fmapDlg = UIFormManager.Instance.OpenUIForm<FieldMapDlg>("FieldMapDlg", "UI Root");
            else
                fmapDlg.gameObject.SetActive(true);
        }

        var contoller = mapRoot.GetComponent<FieldMapContoller>();
        if(contoller != null)
        {
            contoller.UpdateInfo();
        }

        var mainFleetDlg = UIFormManager.Instance.FindUIForm<MainFleetDlg>("MainFleetDlg");
        if (mainFleetDlg != null)
        {
            mainFleetDlg.Hide();
        }

        // Both camera callbacks are cleared before the camera switches to the FieldMap component
        // and centres on the map root.
        GameCameraController.Instance.SetFieldFleetCommand(null);
        GameCameraController.Instance.SetNotifyCameraCoord(null);

        GameCameraController.Instance.SetCurComponent(GameCameraController.CamComponentType.FieldMap);
        GameCameraController.Instance.SetPosition(mapRoot.transform.position);

        UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
    }

    public override void OnClear()
    {
        // The dialog is only hidden, not closed, so the next OnStart can reuse it.
        if (fmapDlg != null)
            fmapDlg.gameObject.SetActive(false);

        UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg", "UI Root").gameObject.SetActive(true);
        UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root").gameObject.SetActive(true);
    }

    public override IEnumerator OnUpdate()
    {
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator Test1()
    {
        yield return Test2(true);
        yield return Test2(false);
    }

    IEnumerator Test2(bool exit)
    {
        yield return null;
        if (exit)
            yield break;
        yield return null;
    }

    void RequestVeteranPosList()
    {
        Func<object> offset = () =>
        {
            var data = GS_VETERAN_LIST_REQ.CreateGS_VETERAN_LIST_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID);
            return data;
        };

        NFlatBufferBuilder.SendBytes<GS_VETERAN_LIST_REQ>(ePACKET_ID.GS_VETERAN_LIST_REQ, ePACKET_ID.GS_VETERAN_LIST_ACK, offset);
    }

    private FieldMapDlg fmapDlg;
}
