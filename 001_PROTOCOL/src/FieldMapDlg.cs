/*
 * Drives the field map screen as a UI form: it binds its child controls by the Components enum,
 * wires the buttons and toggles a details panel that shows or hides the map filter buttons. The
 * resource and guild buttons flip visibility flags on a FieldMapContoller looked up in the scene
 * at Open, and UpdateControlState then copies those flags onto the eye sprites. The city button
 * opens a scrolling InfinityGrid of trade cities built from the user's trade city dictionary, with
 * cities not at peace listed before peaceful ones. The world button sends a server info request
 * packet, and UIUpdate refreshes the veteran regen time label every frame.
 */
using UnityEngine;
using System;
using ValtaNix;
using System.Collections.Generic;
using DEFINE;
using PROTOCOL;
using PROTOCOL.GAME;
using ScrollGrid;
using GameLogic.Field;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;

public class FieldMapDlg : UIForm
{

    /// <summary>
    /// Each member is a key passed to GetControl, GetGameObject, SetText, SetActive or BindEvent;
    /// names such as Botton_Information and Label_Position_Guilmember are used as they stand.
    /// </summary>
    public enum Components
    {
        Label_LoadName,
        Label_Name,
        Label_king,
        Label_Protection,
        Label_Position_GuildFortress,
        Label_Position_Guilmember,
        Label_Position_Mycity,
        Label_Resources,

        Button_Return,
        Button_World,
        Button_Resources,
        Button_Federation,
        Button_City,
        Button_Details,

        Resources_Box,
        Botton_Information,
        Sprite_Arrow_01,
        Sprite_Arrow_02,
        Sprite_Eyes_City,
        Sprite_Eyes_Resources,
        Sprite_Eyes_Federation,
        Sprite_Federation,
        Top_Information,

        City_Info,
        Grid_ServerList,
        VeteranGenTime,
        Label_GenTime,
        Label_VeteranEmpire,
    }

    /// <summary>
    /// When true, the second-row buttons and Sprite_Arrow_01 show; when false, Sprite_Arrow_02
    /// shows, and so does the veteran time object once m_bGetVeteranInfo is set. SetVeteranGenTime
    /// also stops updating while this is true.
    /// </summary>
    bool enableDetail;

    /// <summary>
    /// Assigned in Open by a scene search and may be null, in which case the resource and guild
    /// toggles and the eye sprite updates are skipped.
    /// </summary>
    FieldMapContoller fieldMapController;

    InfinityGrid _grid;
    /// <summary>
    /// Backing list for _grid, filled by AddTradeCityData and emptied by ClearGrid together with
    /// the grid's own rows.
    /// </summary>
    List<object> _objs = new List<object>();
    GameObject _cityInfo;
    /// <summary>
    /// UpdateControlState also calls this when isBindControl is false, so OnEnable can run before
    /// the form has bound its controls.
    /// </summary>
    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();

        _grid = GetControl<InfinityGrid>(Components.Grid_ServerList);
        _cityInfo = GetGameObject(Components.City_Info);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, OnClick_Button_Return);
        BindEvent<UIButton>(Components.Button_World, OnClick_Button_World);
        BindEvent<UIButton>(Components.Button_Resources, OnClick_Button_Resource);
        BindEvent<UIButton>(Components.Button_Federation, OnClick_Button_Federation);
        BindEvent<UIButton>(Components.Button_City, OnClick_Button_City);
        BindEvent<UIButton>(Components.Button_Details, OnClick_Button_Details);
    }

    public override void Init()
    {
        base.Init();

        enableDetail = false;
        Set_Button_Details();

        // The row template is renamed, given its GridItem_FieldMapCity component and hidden before
        // _grid.Init receives it together with the still-empty _objs.
        _grid._serializeInfo.item.name = "GridItem_FieldMapCity";
        _grid._serializeInfo.item.AddComponent<GridItem_FieldMapCity>();
        _grid._serializeInfo.item.SetActive(false);
        _grid.Init(_objs, _grid._serializeInfo.item);

        m_bGetVeteranInfo = false;
        m_veteranGenTimeObject = GetGameObject(Components.VeteranGenTime);
        m_genTimeLabel = GetControl<UILabel>(Components.Label_GenTime);
        m_veteranEmpireLabel = GetControl<UILabel>(Components.Label_VeteranEmpire);
        if (m_veteranEmpireLabel != null)
        {
            m_veteranEmpireLabel.text = NTextManager.Instance.GetText("UI_FIELDMAP_EMPIRER_REGEN");
        }
    }

    /// <summary>
    /// The grid is emptied after the base close, so the city list is rebuilt from fresh data the
    /// next time it is opened.
    /// </summary>
    public override void CloseProcess()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        base.CloseProcess();
        ClearGrid();

    }

    private void ClearGrid()
    {
        _objs.Clear();
        // Removing from index 0 across the grid's total data count drops every row, keeping the
        // grid in step with the cleared _objs.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }

    /// <summary>
    /// Rebuilds the city list from scratch: each city with CityKind above 0 becomes one
    /// FieldMapCityGridItemInfo. Cities not at peace go into listObjsLeft and peaceful ones into
    /// listObjsRect, each list is sorted by its own rule, and the left list is appended before the
    /// right one.
    /// </summary>
    private void AddTradeCityData()
    {
        _objs.Clear();
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

        List<object> listObjsRect = new List<object>();
        listObjsRect.Clear();
        List<object> listObjsLeft = new List<object>();
        listObjsLeft.Clear();

        foreach (TradeCity city in NrTSingleton<User>.Instance._dicTradeCity.Values)
        {
            if (city.CityKind > 0)
            {
                FieldMapCityGridItemInfo itemInfo = new FieldMapCityGridItemInfo();

                itemInfo.TradeCityKind = city.CityKind;
                itemInfo.m_TradeCity = city;

                if (city.OccupationGuildName.Length > 0)
                {
                    // For example, nickname "AB" and guild name "Fleet" give "[AB]Fleet";
                    // unoccupied cities keep whatever GuildName the item starts with.
                    itemInfo.GuildName = string.Format("[{0}]{1}", city.OccupationGuildNickName, city.OccupationGuildName);
                }
                itemInfo.Population = city.PopulationNum;

                itemInfo.guildFlag = city.OccupationGuildFlag;
                itemInfo.guildFlagSymbol = city.OccupationGuildFlagSymbol;

                // endTime is an offset added to StateStartTime to get the state's end. The minute
                // constants are multiplied by 60, so a TradecityCaptureKeepMinute of 30 adds 1800
                // to StateStartTime.
                long endTime = 0;

                switch (city.eOccupationState)
                {
                    case GameDefine.eTRADECITY_OCCUPATION.BATTLE_READY:
                        endTime = Datas.ConstInfo.CityOccupationBattleWaitTime;
                        itemInfo.PeaceState = true;
                        itemInfo.CompleteUTCTime = PublicMethod.leftUTCDueDay(city.StateStartTime + (endTime));
                        itemInfo.StateTime = PublicMethod.leftGameTimeToUTCString(city.StateStartTime + (endTime));
                        break;
                    case GameDefine.eTRADECITY_OCCUPATION.WAR:
                        endTime = Datas.ConstInfo.TradecityCaptureKeepMinute * 60;
                        itemInfo.PeaceState = false;
                        itemInfo.CompleteUTCTime = PublicMethod.leftUTCDueDay(city.StateStartTime + (endTime));
                        itemInfo.StateTime = PublicMethod.leftGameTimeToUTCString(city.StateStartTime + (endTime));
                        break;
                    case GameDefine.eTRADECITY_OCCUPATION.CITYWAR_EXTRA_TIME:
                        // A city with a guild trying to occupy it counts down the capture keep
                        // time; otherwise it waits up to CitywarEndIntervalMax minutes.
                        if (city.OccupationTryGuildID > 0)
                        {
                            endTime = Datas.ConstInfo.TradecityCaptureKeepMinute * 60;
                        }
                        else
                        {
                            endTime = Datas.ConstInfo.CitywarEndIntervalMax * 60;
                        }
                        itemInfo.PeaceState = false;
                        itemInfo.CompleteUTCTime = PublicMethod.leftUTCDueDay(city.StateStartTime + (endTime));
                        itemInfo.StateTime = PublicMethod.leftGameTimeToUTCString(city.StateStartTime + (endTime));
                        break;
                    // PEACE and every other unlisted state use buffedPeaceTime. The countdown is
                    // filled only when the city has an occupying guild or a non-zero
                    // StateStartTime; otherwise CompleteUTCTime stays 0 and StateTime is not set.
                    default:
                        endTime = city.buffedPeaceTime;
                        itemInfo.PeaceState = true;
                        itemInfo.CompleteUTCTime = 0;

                        if (city.OccupationGuildID > 0)
                        {
                            itemInfo.CompleteUTCTime = PublicMethod.leftUTCDueDay(city.StateStartTime + (endTime));
                            itemInfo.StateTime = PublicMethod.leftGameTimeToUTCString(city.StateStartTime + (endTime));
                        }
                        else if (city.StateStartTime > 0)
                        {
                            itemInfo.CompleteUTCTime = PublicMethod.leftUTCDueDay(city.StateStartTime + (endTime));
                            itemInfo.StateTime = PublicMethod.leftGameTimeToUTCString(city.StateStartTime + (endTime));
                        }

                        break;
                }

                // Gives the primary sort rank: CITYWAR_EXTRA_TIME is 2, BATTLE_READY is 1 and
                // every other state is 0.
                switch (city.eOccupationState)
                {
                    case GameDefine.eTRADECITY_OCCUPATION.BATTLE_READY:
                        itemInfo.iOccupationStateValue = 1;
                        break;
                    case GameDefine.eTRADECITY_OCCUPATION.CITYWAR_EXTRA_TIME:
                        itemInfo.iOccupationStateValue = 2;
                        break;
                    default:
                        itemInfo.iOccupationStateValue = 0;
                        break;
                }


                // WAR, BATTLE_READY and CITYWAR_EXTRA_TIME cities, and any other non-PEACE state,
                // end up above all peaceful cities in the grid.
                if (city.eOccupationState != GameDefine.eTRADECITY_OCCUPATION.PEACE)
                {
                    listObjsLeft.Add(itemInfo);
                }
                else
                {
                    listObjsRect.Add(itemInfo);
                }

            }

        }

        if (listObjsLeft.Count > 0)
        {
            // Sort order: higher iOccupationStateValue first, then cities with a guild name before
            // those without, then the earlier CompleteUTCTime, then the larger population. For
            // example, two occupied WAR cities with CompleteUTCTime 100 and 300 sort as 100 first.
            listObjsLeft.Sort(delegate (object o1, object o2)
            {
                FieldMapCityGridItemInfo x = o1 as FieldMapCityGridItemInfo;
                FieldMapCityGridItemInfo y = o2 as FieldMapCityGridItemInfo;
                if (x.iOccupationStateValue < y.iOccupationStateValue) return 1;
                else if (x.iOccupationStateValue > y.iOccupationStateValue) return -1;

                if (x.GuildName.Length <= 0 && y.GuildName.Length > 0) return 1;
                else if (x.GuildName.Length > 0 && y.GuildName.Length <= 0) return -1;

                if (x.CompleteUTCTime > y.CompleteUTCTime) return 1;
                else if (x.CompleteUTCTime < y.CompleteUTCTime) return -1;

                if (x.Population < y.Population) return 1;
                else if (x.Population > y.Population) return -1;

                return 0;
            });
        }

        if (listObjsRect.Count > 0)
        {
            // Peaceful cities with IsNextOccupation set come first, then higher population comes
            // before lower.
            listObjsRect.Sort(delegate (object o1, object o2)
            {
                FieldMapCityGridItemInfo x = o1 as FieldMapCityGridItemInfo;
                FieldMapCityGridItemInfo y = o2 as FieldMapCityGridItemInfo;

                if (x.IsNextOccupation && !y.IsNextOccupation) return -1;
                else if (!x.IsNextOccupation && y.IsNextOccupation) return 1;

                if (x.Population < y.Population) return 1;
                else if (x.Population > y.Population) return -1;

                return 0;
            });
        }

        //InfinityGrid _grid는 데이터에 null값을 넣으면 이상한게 나오므로 null값이 없도록 한다.
        for (int i = 0; i < listObjsLeft.Count; ++i)
        {
            if (listObjsLeft[i] != null)
                _objs.Add(listObjsLeft[i]);
        }
        for (int i = 0; i < listObjsRect.Count; ++i)
        {
            if (listObjsRect[i] != null)
                _objs.Add(listObjsRect[i]);
        }

        // Inserting at index 0 into the grid, which was emptied above, makes the row order match
        // _objs exactly.
        _grid.InsertRange(0, _objs);
    }

    public override void Open()
    {
        base.Open();

        // Debug builds fill the governor and war status labels with fixed sample values; all other
        // builds hide those labels and the top information panel.
        if(Debug.isDebugBuild == true)
        {
            SetText(Components.Label_king, string.Format(NTextManager.Instance.GetText("UI_FIELDMAP_GOVERNOR_FORMAT"), "날건달"));
            SetText(Components.Label_Protection, string.Format(NTextManager.Instance.GetText("UI_FIELDMAP_WAR_STATUS_PEACE_FORMAT"), "99Days"));
        }
        else
        {
            SetActive(Components.Top_Information, false);
            SetActive(Components.Label_king, false);
            SetActive(Components.Label_Protection, false);
        }


        _cityInfo.SetActive(false);

        // The controller is looked up again on every open, so toggles act on whichever controller
        // the current scene holds.
        fieldMapController = GameObject.FindObjectOfType<FieldMapContoller>();
        UpdateControlState();
        PublicUIMethod.HideBackUI();

        // When the user may move to the field, the field map's last camera x and z are stored as
        // the forced field position. The cast to short drops the fraction, so 123.9 becomes 123.
        if (User.Instance.CheckCanMoveToField())
        {
            var fieldmapOject = FieldMapManager.Get(FieldType.Field);
            if (fieldmapOject != null)
            {
                User.Instance.SetForceField_Pos((short)fieldmapOject.lastCamPos.x, (short)fieldmapOject.lastCamPos.z);
            }
        }
    }

    public override void onClick_Escape()
    {
        base.onClick_Escape();

        // Escape leaves for FieldStage only when the user may move to the field; otherwise only
        // the base escape behavior runs.
        if (User.Instance.CheckCanMoveToField())
        {
            GameMain.Instance.ChangeStage(typeof(FieldStage));
        }
    }


    public override void Close()
    {
        base.Close();

        // On close, the bottom menu, if one is open, is switched back to its CONVERT button.
        MainBottomDlg dlg = UIFormManager.Instance.FindUIForm<MainBottomDlg>();
        if (dlg != null)
        {
            dlg.SetGlobalBottomBtn(MainBottomDlg.BUTTONS.CONVERT);
        }
        m_bGetVeteranInfo = false;
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        SetVeteranGenTime();
    }

    void OnEnable()
    {
        UpdateControlState();
    }

    void UpdateControlState()
    {
        if (isBindControl == false)
        {
            BindUIControls();
        }

        // Without a controller the eye sprites keep their current state, but the graying of the
        // federation controls below still runs.
        if (fieldMapController != null)
        {
            GetGameObject(Components.Resources_Box).SetActive(false);

            GetGameObject(Components.Sprite_Eyes_Resources).SetActive(fieldMapController.VisibleResourceInfoValue);
            GetGameObject(Components.Sprite_Eyes_City).SetActive(_cityInfo.activeSelf);
            GetGameObject(Components.Sprite_Eyes_Federation).SetActive(fieldMapController.VisibleGuildInfoValue);

            // Users without a guild never see the federation eye, even when the controller's guild
            // flag is on.
            if (!User.Instance.HasGuild())
                GetGameObject(Components.Sprite_Eyes_Federation).SetActive(false);
        }

        GetControl<UISprite>(Components.Button_Federation).gray = !User.Instance.HasGuild();
        GetControl<UISprite>(Components.Sprite_Federation).gray = !User.Instance.HasGuild();
    }

    void OnClick_Close()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        enableDetail = false;
        Set_Button_Details();

        Close();
    }

    void OnClick_Button_Return()
    {
        enableDetail = false;
        Set_Button_Details();

        if (User.Instance.CheckCanMoveToField())
        {
            GameMain.Instance.ChangeStage(typeof(FieldStage));
        }
    }

    void OnClick_Button_World()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        enableDetail = false;
        Set_Button_Details();

        // The request body is built in a deferred Func handed to SendBytes together with the
        // matching ACK id, instead of being built before the call on the shared
        // NFlatBufferBuilder.FBB.
        Func<object> func = () =>
        {
            return PROTOCOL.FLATBUFFERS.GS_SERVERINFO_GET_REQ.CreateGS_SERVERINFO_GET_REQ(NFlatBufferBuilder.FBB);
        };
        NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_SERVERINFO_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_SERVERINFO_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_SERVERINFO_GET_ACK, func);
    }

    void OnClick_Button_Resource()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (fieldMapController != null)
        {
            fieldMapController.VisibleResourceInfo(!fieldMapController.VisibleResourceInfoValue);
        }

        UpdateControlState();
    }

    void OnClick_Button_Federation()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // The guild flag is toggled even for users without a guild; they then get the no-guild
        // notice, and UpdateControlState keeps their eye sprite hidden.
        if (fieldMapController != null)
        {
            fieldMapController.VisibleGuildInfo(!fieldMapController.VisibleGuildInfoValue);
        }
        if (!User.Instance.HasGuild())
        {
            PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("UI_GUILD_CHAT_NO_GUILD"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
        }

        UpdateControlState();
    }

    void OnClick_Button_City()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // The list is rebuilt only when the panel opens, and the camera scrolls the map down or
        // back up to match the panel's new state.
        _cityInfo.SetActive(!_cityInfo.activeSelf);

        if (_cityInfo.activeSelf)
        {
            AddTradeCityData();
        }

        if (GameCameraController.Instance.IsAvailable)
        {
            GameCameraController.Instance.GetCurComponennt().GetComponent<CamComponent_FieldMap>().ScrollDownMap(_cityInfo.activeSelf);
        }
        UpdateControlState();
    }

    /// <summary>
    /// Callable from outside to refresh after trade city data changes. It rebuilds the grid only if
    /// the panel is open, and it always re-syncs the camera and controls.
    /// </summary>
    public void UpdateCityInfo()
    {
        if (_cityInfo.activeSelf)
        {
            AddTradeCityData();
        }

        if (GameCameraController.Instance.IsAvailable)
        {
            GameCameraController.Instance.GetCurComponennt().GetComponent<CamComponent_FieldMap>().ScrollDownMap(_cityInfo.activeSelf);
        }
        UpdateControlState();
    }

    void OnClick_Button_Details()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        enableDetail = !enableDetail;
        Set_Button_Details();
    }

    /// <summary>
    /// The two arrows are always in opposite states, and the second-row buttons follow
    /// enableDetail.
    /// </summary>
    void Set_Button_Details()
    {
        GetGameObject(Components.Sprite_Arrow_01).SetActive(enableDetail);
        GetGameObject(Components.Sprite_Arrow_02).SetActive(!enableDetail);
        GetGameObject(Components.Botton_Information).SetActive(enableDetail);
        GetGameObject(Components.Button_Resources).SetActive(enableDetail);
        GetGameObject(Components.Button_Federation).SetActive(enableDetail);
        GetGameObject(Components.Button_City).SetActive(enableDetail);

        // The veteran time object shows only when veteran info has been flagged and the details
        // panel is collapsed.
        if(m_bGetVeteranInfo)
        {
            m_veteranGenTimeObject.SetActive(!enableDetail);
            SetVeteranGenTime();
        }
    }

    /// <summary>
    /// Cleared in Init and Close; while false, Set_Button_Details and SetVeteranGenTime leave the
    /// veteran time UI untouched.
    /// </summary>
    bool m_bGetVeteranInfo;
    GameObject m_veteranGenTimeObject;
    UILabel m_genTimeLabel;
    UILabel m_veteranEmpireLabel;

    long m_lNextDurationTime;
    long m_lCurDurationTime;
    public void SetVeteranInfo(int iResult, long lNextDurationTime)
    {
    }

    /// <summary>
    /// Called every frame from UIUpdate. It returns early when no veteran info is flagged or the
    /// details panel is open, because the time object is hidden in that case.
    /// </summary>
    void SetVeteranGenTime()
    {
        if (m_bGetVeteranInfo == false || enableDetail)
            return;

        m_genTimeLabel.text = PublicMethod.leftGameTimeToUTCString(m_lCurDurationTime);
    }
}
