/*
 * Shows details of a guild radar building on a field cell and lets the owning guild remove it.
 * SetCell must be called before Open, since Open reads the stored owner type, level and reload
 * time, and Click_Remove uses the stored cell. Open looks up the building text by the constant
 * 1701 and the level. It puts the reload time in the first item row, hides the other two rows, and
 * shows the remove button only when the owner type is SELF. Refresh just runs Open again.
 */
using ValtaNix;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.FLATBUFFERS;
using System;
using UnityEngine;
using FlatBuffers;

public class GuildRadarDlg : UIForm
{
    /// <summary>
    /// Set only by SetCell; until then each holds its type's default value.
    /// </summary>
    private DEFINE.GameDefine.eGUILDTYPE _ownertype;
    private int _level;
    private Int16 _cellx;
    private Int16 _celly;
    private Int64 _reloadTime; //second
    public GuildRadarDlg() { }

    static MessageBoxDlg.VoidDelegate ccb;

    public enum Components
    {
        //// Graphic
  
        Back_Collider = 0,

        //// Label
  
        Button_X = 1,
        Label_Title = 2,
        Label_Explanation = 3,
        Label_Item1 = 4,
        Label_Item1Num = 5,
        Label_Item2 = 6,
        Label_Item2Num = 7,
        Label_Item3 = 8,
        Label_Item3Num = 9,
       
        //// Button
  
        Button_Remove = 10,
        Label_Remove = 11,

    }
    public override void BindUIControls()
    {
        base.BindUIControls();// UGUI Path Setting
        BindControl<Components>();// Controller Setting

    }
    public override void BindUIEvents()
    {
        base.BindUIEvents();// Event Delegate Setting

        BindEvent<UIButton>(Components.Button_X, new EventDelegate.Callback(Click_x));
        BindEvent<UIButton>(Components.Button_Remove, new EventDelegate.Callback(Click_Remove));
        BindEvent<UIButton>(Components.Back_Collider, new EventDelegate.Callback(Click_Back));
    }
    public override void Init()
    {
        base.Init();
    }
    public override void Open()
    {
        base.Open();

        //DataMapping
        Datas.GuildBuildingInfoData tempData = Datas.GuildBuildingInfo.Find(1701, _level);
        // When no data matches, the labels and the remove button keep whatever an earlier opening
        // left.
        if (tempData != null)
        {
            SetText(Components.Label_Title, string.Format("{0}", NTextManager.Instance.GetText(tempData.Name)));
            SetText(Components.Label_Explanation, NTextManager.Instance.GetText("UI_GUILD_RADAR_TOWER_DESC"));
            SetText(Components.Label_Item1, NTextManager.Instance.GetText("STAT_GUILD_RADAR_RELOAD_TIME"));
            SetText(Components.Label_Item1Num, PublicMethod.ConvertTimeDigitString(_reloadTime, true));
            SetText(Components.Label_Remove, string.Format(NTextManager.Instance.GetText("UI_GUILD_FIELD_WITHDRAW")));
            SetActive(Components.Label_Item2, false);
            SetActive(Components.Label_Item2Num, false);
            SetActive(Components.Label_Item3, false);
            SetActive(Components.Label_Item3Num, false);

            if (_ownertype != DEFINE.GameDefine.eGUILDTYPE.SELF)
            {
                // Gray is set as well as hidden because Click_Remove checks the gray flag, not
                // visibility.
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
    public override void Refresh() { Open(); }

    public void SetCell(DEFINE.GameDefine.eGUILDTYPE ownertype, int level, Int16 cellx, Int16 celly, Int64 reloadTime)
    {
        _ownertype = ownertype;
        _level = level;
        _cellx = cellx;
        _celly = celly;
        _reloadTime = reloadTime;
    }

    private void Click_x()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Close();
    }
    void Click_Back()
    {
        Close();
    }

    void Click_Remove()
    {
        // Refuses removal for buildings whose owner type is not SELF, using the gray flag set in
        // Open.
        if (GetControl<UISprite>(Components.Button_Remove).gray) return;

        // The building is looked up now, but the request is built only when the confirm button
        // runs, using its FieldObjectID.
        PROTOCOL.COMMON.FIELD_GUILD_INFO guildbuild = NrTSingleton<GuildManager>.Instance.GetLocationBuildInfoFromCell(_cellx, _celly);
        if (null == guildbuild)
        {
            NDream.WDebug.FLogError("Radar Click_Remove null == guildbuild");
            return;
        }

        MessageBoxDlg msgBoxUI = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
        msgBoxUI.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
            NTextManager.Instance.GetText("UI_GUILD_BUILDING_CONFIRM_DELETE_MESSAGE"),
            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), () =>
             {
                 // The lambda reads _cellx and _celly from the dialog when it runs. A SetCell call
                 // before confirmation would change the target cell, while guildbuild stays the
                 // one found above.
                 Func<object> func = delegate
                 {
                     // Uses the same 1701 as Open, with state NONE and zeros for the remaining
                     // fields.
                     return GS_GUILD_BUILD_UPDATE_REQ.CreateGS_GUILD_BUILD_UPDATE_REQ(
                         NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID,
                                                                                  guildbuild.FieldObjectID, 1701,
                                                                                  _cellx, _celly, 0, 0, (SByte)DEFINE.GameDefine.eGUILDBUILDSTATE.NONE,
                                                                                  0, 0L, 0L, 0L, 0L);
                 };
                 NFlatBufferBuilder.SendBytes<GS_GUILD_BUILD_UPDATE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BUILD_UPDATE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BUILD_UPDATE_REQ, func, false);

             },
            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), () =>
                        {

                        }, MessageBoxDlg.DlgTypeFlag.None);

        // Closes right away; the message box stays open and its callbacks run after this dialog is
        // gone.
        Close();
    }
}
