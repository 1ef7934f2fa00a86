/*
 * Shows a popup for a guild fence at one map cell. SetInfo stores the owner type, level,
 * durability and cell, then looks up the fence's building data by level. It fills the title, an
 * endurance slider and label, and shows the remove button only for the player's own guild.
 * Pressing remove opens a confirmation box; confirming builds a guild-build update request for the
 * stored cell and sends it. SetInfo must run before remove is pressed, because Click_Remove reads
 * the cell fields it sets.
 */
using System;
using UnityEngine;
using PROTOCOL;
using PROTOCOL.GAME;
using DEFINE;
using ValtaNix;

using NUIFLAT = PROTOCOL.FLATBUFFERS;
using NLIBFLAT = FlatBuffers;

public class GuildWallDlg : UIForm
{
    /// <summary>
    /// Keys that BindControl, GetControl, BindEvent and SetText use to reach this dialog's child
    /// controls.
    /// </summary>
    public enum Components
    {
        Label_Title = 0,
        Button_x,
        Label_Endure ,
        Slider_Endure,
        Label_Endure2 ,
        Button_Remove,
        Label_Remove,
        Back_Collider
    }

    /// <summary>
    /// Map cell of the wall, set by SetInfo; it is used to find the building and is sent in the
    /// remove request.
    /// </summary>
    private short _cell_x;
    private short _cell_y;
    private int _level;
    private int _durability;
    /// <summary>
    /// Compared with GUILD_MINE in SetInfo to decide whether the remove button is shown and active.
    /// </summary>
    private GameDefine.eGUILDTYPE _ownertype;

    public GuildWallDlg()
    {
    }

    public override void Init()
    {
        base.Init();
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_x, Click_X);
        BindEvent<UIButton>(Components.Button_Remove, Click_Remove);
        BindEvent<UIButton>(Components.Back_Collider, Click_BackCollider);
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
    }

    public override void UIUpdate()
    {
        base.UIUpdate();
    }

    private void Click_X()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    private void Click_Remove()
    {
        // SetInfo grays this button for walls not owned by the player's guild, and a grayed button
        // ignores clicks.
        if (GetControl<UISprite>(Components.Button_Remove).gray)
            return;

        // The building is looked up from the stored cell so that its FieldObjectID can go in the
        // request; without it nothing is sent.
        var guildbuild = NrTSingleton<GuildManager>.Instance.GetLocationBuildInfoFromCell(_cell_x, _cell_y);
        if (null == guildbuild)
        {
            NDream.WDebug.FLogError("Wall Click_Remove null == guildbuild");
            return;
        }

        // The request is sent only from the confirm callback; the cancel callback is empty, so
        // cancelling does nothing.
        MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
        messageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
            NTextManager.Instance.GetText("UI_GUILD_BUILDING_CONFIRM_DELETE_MESSAGE"),
            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), () =>
            {
                // SendBytes receives a function that builds the message on the shared FlatBuffers
                // builder, not a finished message.
                System.Func<object> func_insert = () =>
                {
                    // The packet ID field marks this update as a removal, and the build state is
                    // GUILD_CHECK_ON; the zeros fill the remaining fields.
                    var GS_GUILD_BUILD_UPDATE_REQ_Object = NUIFLAT.GS_GUILD_BUILD_UPDATE_REQ.CreateGS_GUILD_BUILD_UPDATE_REQ(
                        NLIBFLAT.NFlatBufferBuilder.FBB,
                        NrTSingleton<User>.Instance.GUILDID,
                        guildbuild.FieldObjectID,
                        (short)PROTOCOL.GAME.ID.ePACKET_ID.ID_C_BUILD_REMOVE,
                        _cell_x, _cell_y, 
                        0, 0,
                        (sbyte)eBUILD_STATE.GUILD_CHECK_ON,
                        0, 0,
                        0, 0, 0);

                    return GS_GUILD_BUILD_UPDATE_REQ_Object;
                };

                NLIBFLAT.NFlatBufferBuilder.SendBytes<NUIFLAT.GS_GUILD_BUILD_UPDATE_REQ>(
                    PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BUILD_UPDATE_REQ,
                    PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_BUILD_UPDATE_ACK,
                    func_insert, false);
            },
            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), () => { }, MessageBoxDlg.DlgTypeFlag.None, null);

        // The wall dialog closes at once while the message box stays open; the confirm callback
        // uses the guild building and cell values it captured.
        Close();
    }

    public void SetInfo(GameDefine.eGUILDTYPE ownertype, int level, int durability, short cell_x, short cell_y)
    {
        _ownertype = ownertype;
        _cell_x = cell_x;
        _cell_y = cell_y;
        _level = level;
        _durability = durability;

        // Fence data is looked up by level; if no row exists, no control is updated and the remove
        // button keeps its previous state.
        Datas.GuildBuildingInfoData guildBuildingInfoData = Datas.GuildBuildingInfo.Find(GameDefine.KIND_BUILD_GUILD_FENCE, _level);

        if (guildBuildingInfoData != null)
        {
            GetControl<UILabel>(Components.Label_Title).text = string.Format("{0}", NTextManager.Instance.GetText(guildBuildingInfoData.Name));
            SetText(Components.Label_Endure, NTextManager.Instance.GetText("STAT_RAMPART_ENDURANCE"));

            // Label_Endure2 first gets the depot's daily resource use against its maximum; the
            // endurance text set further down then replaces it.
            long guildDepotDayAssetAmount = NrTSingleton<GuildManager>.Instance.GetDepotDayAssetAmount(NrTSingleton<User>.Instance.UID);
            long maxDayResource = NrTSingleton<GuildManager>.Instance.GetDepotDayMaxAsset();
            SetText(Components.Label_Endure2, string.Format(NTextManager.Instance.GetText("UI_SHOP_USE_RESOURCE_FORMAT"),
                PublicUIMethod.GetUnitizedString(guildDepotDayAssetAmount), PublicUIMethod.GetUnitizedString(maxDayResource)));

            // The slider shows durability over maximum, and exact matches set the ends directly.
            // For example, 300 of 1200 gives 0.25.
            if (_durability == guildBuildingInfoData.Durability)
            {
                GetControl<UISlider>(Components.Slider_Endure).value = 1f;
            }
            else if(_durability == 0)
            {
                GetControl<UISlider>(Components.Slider_Endure).value = 0f;
            }
            else
            {
                GetControl<UISlider>(Components.Slider_Endure).value = (_durability / (float)guildBuildingInfoData.Durability);
            }
            SetText(Components.Label_Endure2, string.Format(NTextManager.Instance.GetText("UI_GUILD_FORT_ENDURANCE_FORMAT"),
                PublicUIMethod.GetUnitizedString(_durability), PublicUIMethod.GetUnitizedString(guildBuildingInfoData.Durability)));

            // Remove is offered only for the player's own guild, and the gray flag set here is
            // what Click_Remove checks.
            if (_ownertype != GameDefine.eGUILDTYPE.GUILD_MINE)
            {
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

    /// <summary>
    /// A click outside the panel closes it like the X button, but plays no sound.
    /// </summary>
    private void Click_BackCollider()
    {
        Close();
    }

}
