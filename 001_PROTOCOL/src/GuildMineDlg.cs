/*
 * Shows a popup for one guild mine building and lets the guild representative withdraw it. SetCell
 * must run before Open: Open reads the owner type, level, gunpowder values and reload time it
 * stores, and Click_Remove later uses the stored cell coordinates. Open looks up building data by
 * id 1601 and the stored level, fills the labels, and enables the remove button only for
 * GuildRepre owners. Confirming removal sends GS_GUILD_BUILD_UPDATE_REQ with BUILD_DROP for the
 * building at the stored cell.
 */
using UnityEngine;

using System;

using DG.Tweening;

public class GuildMineDlg : UIForm 
{
    public enum Components
    {
        Back_Collider,
        Button_X,
        Label_Title,
        Label_Explanation,
        Label_Item1,
        Label_Item1Num,
        Label_Item2,
        Label_Item2Num,
        Label_Item3,
        Label_Item3Num,
        Button_Remove,
        Label_Remove
    }

    /// <summary>
    /// Filled only by SetCell; until it runs the numeric fields are zero, so Open would look up
    /// level 0.
    /// </summary>
    DEFINE.GameDefine.eGUILDTYPE _ownertype;
    int _level;
    Int16 _cellx, _celly;
    int _gunpowership;
    int _gunpowertroop;
    long _reloadtime;

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_X, Click_x);
        BindEvent<UIButton>(Components.Button_Remove, Click_Remove);
        BindEvent<UIButton>(Components.Back_Collider, Click_Back);
    }

    public override void Init()            
    {
        base.Init();
    }

    public override void Open()
    {
        base.Open();

        // When no entry matches id 1601 at this level, nothing below runs, and labels and the
        // remove button keep their previous state.
        Datas.GuildBuildingInfoData building = Datas.GuildBuildingInfo.Find(1601, _level);
        if (building != null)
        {
            SetText(Components.Label_Title, string.Format("{0}", ValtaNix.NTextManager.Instance.GetText(building.Name)));
            SetText(Components.Label_Explanation, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_MINE_TOWER_DESC"));
            SetText(Components.Label_Item1, ValtaNix.NTextManager.Instance.GetText("UI_SHIP_GUNPOWER_TO_SHIP"));
            // Both values are scaled by 0.01 and joined as a range, e.g. ship 1500 and troop 2500
            // give "15-25%".
            string downStr = (_gunpowership * 0.01f).ToString();
            downStr += "-";
            downStr += (_gunpowertroop * 0.01f).ToString();
            downStr += "%";
            SetText(Components.Label_Item1Num, downStr);
            SetText(Components.Label_Item3, ValtaNix.NTextManager.Instance.GetText("STAT_GUILD_MINE_TOWER_RELOAD_TIME"));
            SetText(Components.Label_Item3Num, PublicMethod.ConvertTimeDigitString(_reloadtime, true));
            SetText(Components.Label_Remove, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_FIELD_WITHDRAW")));

            //철회권한이 없으면 철회버튼을 그레이처리
            if (_ownertype != DEFINE.GameDefine.eGUILDTYPE.GuildRepre)
            {
                // Click_Remove tests this gray flag, so the other branch must reset it to false or
                // a reused dialog would keep ignoring removal.
                GetControl<UISprite>(Components.Button_Remove).gray = true;
                SetActive(Components.Button_Remove, false);
            }
            else
            {
                GetControl<UISprite>(Components.Button_Remove).gray = false;
                SetActive(Components.Button_Remove, true);
            }
        }
    }

    public override void Close()
    {
        base.Close();
    }

    public void SetCell(DEFINE.GameDefine.eGUILDTYPE ownertype, int level, int gunpowership, int gunpowertroop, long reloadtime, Int16 cellx, Int16 celly)
    {
        _ownertype = ownertype;
        _level = level;

        _gunpowership = gunpowership;
        _gunpowertroop = gunpowertroop;
        _reloadtime = reloadtime;

        _cellx = cellx;
        _celly = celly;
    }

    private void Click_x()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Close();
    }

    private void Click_Back()
    {
        Close();
    }

    private void Click_Remove()
    {
        // A grayed button means Open found no withdraw right, so the click is ignored.
        if (GetControl<UISprite>(Components.Button_Remove).gray == true) return;

        // The building is resolved from the stored cell at click time, and its FieldObjectID goes
        // into the request. If the cell has no guild building, the error is logged and the method
        // returns before Close, so the dialog stays open with no prompt.
        PROTOCOL.COMMON.FIELD_GUILD_INFO guildbuild = NrTSingleton<GuildManager>.Instance.GetLocationBuildInfoFromCell(_cellx, _celly);
        if (null == guildbuild)
        {
            NDream.WDebug.FLogError("Mine Click_Remove null == guildbuild");
            return;
        }

        MessageBoxDlg msgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
        msgBox.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_NOTICE")
            , ValtaNix.NTextManager.Instance.GetText("UI_GUILD_BUILDING_CONFIRM_DELETE_MESSAGE")
            , ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), () =>
            {
                // The request is wrapped in a Func handed to SendBytes rather than sent directly.
                // Only the building id, cell and the BUILD_DROP update type are set; the remaining
                // numeric arguments are zero.
                Func<object> func = () =>
                {
                    object msg = PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_UPDATE_REQ.CreateGS_GUILD_BUILD_UPDATE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID
                        , guildbuild.FieldObjectID, 1601, _cellx, _celly, 0, 0, (sbyte)DEFINE.eGUILD_BUILD_UPDATE.BUILD_DROP, 0, 0, 0, 0, 0);
                    return msg;
                };
                FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_BUILD_UPDATE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BUILD_UPDATE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BUILD_UPDATE_REQ, func, false);
            }
            , ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL")
            , () =>
            {
                // Cancel sends nothing.
                return;
            }
            , MessageBoxDlg.DlgTypeFlag.None);

        // The dialog closes right after the prompt opens, whatever the answer. The confirm
        // callback therefore runs after Close and uses only the captured guildbuild and the stored
        // cell fields.
        Close();
    }
}
