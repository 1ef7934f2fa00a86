/*
 * Handles a click on a world map server object. Clicking the server the player is on shows a
 * notice. Otherwise the camera pans to the object and ownership of item 32014 is checked: without
 * it, a notice names the item; with it, a confirm box appears whose Yes sends GS_SERVER_CHANGE_REQ
 * for this object's server.
 */
using System;
using UnityEngine;
using ValtaNix;

public class WorldMapObject : MonoBehaviour
{
    private int _serverindex;

    public WorldMapObject()
    {
    }

    /// <summary>
    /// Write-only; it must be set before OnClick, which compares it with the current server and
    /// sends it in the request.
    /// </summary>
    public int ServerIndex
    {
        set { this._serverindex = value; }
    }

    public void OnClick()
    {
        MessageBoxDlg dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
        // Returns silently, without moving the camera, when the message box cannot be obtained.
        if (dlg == null)
        {
            return;
        }

        if (NrTSingleton<LoginStageWorker>.Instance.GetRecentConnectGameServerID() == this._serverindex)
        {
            dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_WORLDMAP_DONT_MOVE_SERVER"),
                                    NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None);
            dlg.Open();
            return;
        }

        // The camera pans before the item check, so it also moves when the player lacks the item.
        GameCameraController.Instance.SetTargetPos(transform.position, true, true);

        string itemname = NTextManager.Instance.GetText(Datas.ItemInfo.Find(32014).Name);
        if (null == NrTSingleton<Inventory>.Instance.GetItem(32014))
        {
            dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), string.Format(NTextManager.Instance.GetText("ERROR_NO_HAVE_ENTER_SERVER_ITME"), itemname),
                                    NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None);
            dlg.Open();
            return;
        }

        // The format string receives the item name three times.
        dlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), string.Format(NTextManager.Instance.GetText("UI_SERVERMOVE_CONFIRM_USE_ITEM"), itemname, itemname, itemname),
                                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), delegate
                                {
                                    // The request is built only when Yes is pressed, reading
                                    // _serverindex at that moment.
                                    Func<object> fn = delegate
                                    {
                                        return PROTOCOL.FLATBUFFERS.GS_SERVER_CHANGE_REQ.CreateGS_SERVER_CHANGE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, this._serverindex);
                                    };
                                    FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_SERVER_CHANGE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_SERVER_CHANGE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_SERVER_CHANGE_REQ, fn, false);
                                }, 
                                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null, MessageBoxDlg.DlgTypeFlag.None);
        dlg.Open();
    }
}
