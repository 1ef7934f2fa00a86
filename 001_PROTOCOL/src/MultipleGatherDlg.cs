/*
 * Shows the detail panel for a resource field tile picked on the map and routes the player to
 * gather, occupy, withdraw or scout. SetCam_ResoucesIsle(true) takes the picked FieldObject and
 * zooms the camera in; it is the only place the selected object is set, so it must run before Open
 * or Refresh, otherwise the dialog closes itself. SetMultipleGatherDlg reads the tile's resource
 * data, fills title, amount and collector count, then shows one set of panels and buttons by tile
 * status. Button handlers send server requests or open follow-up dialogs, and Close zooms the
 * camera back out with the values saved on zoom-in.
 */
using UnityEngine;
using System.Collections.Generic;
using GameLogic;
using GameLogic.Field;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using Datas;
using DEFINE;
using System;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
using ValtaNix;

public class MultipleGatherDlg : UIForm
{
    public enum Components
    {
        Button_Return = 0,
        Label_Title,
        Label_Explane,
        Label_Amount,
        Label_TotalShip,
        Label_TimeLimit,


        GatherList,
        Scroll_GatherersList,
        Grid_GatherersList,
        Label_titlebar_GatherList,

        Enemy,
        Sprite_EnemyGuildFlag,
        Label_EnemyGuildName,
        Sprite_Enemy_Symbol,

        EastIndiaCompany,
        Peace,
        Button_Gather,        // 채집하기
        Button_GoHome,        // 돌아가기
        Button_Occupy,        
        Button_Scout,

        Sprite_Resource,
        DM_ResourceIsle,

        Anchor_Top,
        Anchor_Center,
        Anchor_Bottom,
        Anchor_Topleft,
        Sprite_FullBack,
        Back_Collider,
        Anchor_Right,
        Anchor_Deco_left,
        Anchor_Deco_Right
    }

    ScrollGrid.InfinityGrid _grid = null;
    /// <summary>
    /// Backing list handed to the grid in InitGrid; AddItem_GuildMember refills it.
    /// </summary>
    List<object> listGridItem = new List<object>();

    FieldObject _selectFieldObj = null;
    FieldResource _selectfieldResource;

    /// <summary>
    /// Shown in Label_Amount; clamped at 0 by CalcRemainResourceCount when fleetDict exists.
    /// </summary>
    int remainResourceCount;

    public float _zoomValue = 1.0f;
    public Vector3 _offset = Vector3.zero;
    /// <summary>
    /// Tile x, y of the selected object, reset to zero on Close.
    /// </summary>
    public Vector2 _field = Vector2.zero;

    /// <summary>
    /// Camera zoom limit and value saved on zoom-in and restored on zoom-out.
    /// </summary>
    float _prevZoomMin = 1f;
    float _prevZoomValue = 1f;

    /// <summary>
    /// True only between zoom-in and zoom-out, so Close restores the camera just once.
    /// </summary>
    bool _bCam_ResourcesIsle = false;



    // Init
    public override void Init()
    {
        base.Init();
        InitGrid();
        // Camera offset and zoom used by SetCam_ResoucesIsle; these replace the field
        // initializers.
        _offset = new Vector3(-1.1f, 0, -1.1f);
        _zoomValue = -4;

    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_GatherersList);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
        BindEvent<UIButton>(Components.Button_Gather, OnClick_Go_Resource);
        BindEvent<UIButton>(Components.Button_Occupy, OnClick_Go_Resource);
        BindEvent<UIButton>(Components.Button_GoHome, OnClick_Go_Home);
        BindEvent<UIButton>(Components.Button_Scout, OnClick_Scout);
        SetActive(Components.Label_Explane, false);
    }

    ////////////////////////// Override Func ///////////////////////////////

    public override void Open()
    {
        base.Open();
        // Back UI is hidden while open and shown again in Close_End.
        PublicUIMethod.HideBackUI();
        SetMultipleGatherDlg();
        
    }

    public override void Close()
    {        
        // Zooms out before base.Close while _selectFieldObj is still set.
        if (_bCam_ResourcesIsle)
        {
            SetCam_ResoucesIsle(false);
        }
        _field = Vector2.zero;
        base.Close();
    }   

    public override void Close_End()
    {        
        base.Close_End();
        PublicUIMethod.ShowBackUI();
    }
    

    public override void CloseProcess()
    {
        base.CloseProcess();

    }

    public override void Refresh()
    {
        base.Refresh();
        SetMultipleGatherDlg();
    }


    void InitGrid()
    {     
        // Template is renamed, given the row component and deactivated before the grid clones it
        // for rows.
        _grid._serializeInfo.item.name = "MultipleGatherGridItem";
        _grid._serializeInfo.item.AddComponent<MultipleGatherGridItem>();
        _grid._serializeInfo.item.SetActive(false);
        _grid.Init(listGridItem, _grid._serializeInfo.item);
    }

    void SetMultipleGatherDlg()
    {
        // Without a selected object nothing can be shown, so the dialog closes.
        if( null == _selectFieldObj )
        {
            Close();
            return;
        }
        // Every panel and action button is hidden first, so each call shows only those chosen for
        // the current state.
        SetActive(Components.GatherList, false);
        SetActive(Components.Enemy, false);
        SetActive(Components.EastIndiaCompany, false);
        SetActive(Components.Peace, false);
        // Relies on Button_Gather to Button_Scout being contiguous in Components; inserting
        // another member between them would hide it too.
        for(Components i = Components.Button_Gather; i <= Components.Button_Scout; ++i)
        {
            SetActive(i, false);
        }

        ResourceFleetInfoData ResourcesItem = ResourceFleetInfo.Find(_selectFieldObj.foBuild.ndtKind);
        FieldType ft = _selectFieldObj.foBuild.fieldType;
        _selectfieldResource = FieldMapManager.Get(ft).fManager.GetFieldResourceData(_selectFieldObj.foBuild.x , _selectFieldObj.foBuild.y);
        // Bonus tiles get bonus text and color for both the title and the amount.
        bool isBonus = _selectfieldResource.GetBonusRatio() > 0;
        if (isBonus)   // 보너스 점령지
        {                        
            // Rounded up, e.g. a ratio of 2550 gives 25.5, shown as 26.
            double bonusPercent = Math.Ceiling(_selectfieldResource.GetBonusRatio() / 100.0);
            string bonusText = string.Format(
                NTextManager.Instance.GetText(ResourcesItem.BonusName), bonusPercent);
            SetText(Components.Label_Title, PublicUIMethod.GetNGUIColorString(string.Format("[FFD24C]{0}{1}[-] {2}", PublicUIMethod.GetLevelString(), ResourcesItem.Level, bonusText), PublicUIMethod.COLOR_FIELD_RESOURCE_BONUS));
        }
        else
        {
            SetText(Components.Label_Title, PublicUIMethod.GetNGUIColorString(string.Format("[FFD24C]{0}{1}[-] {2}", PublicUIMethod.GetLevelString(), ResourcesItem.Level, NTextManager.Instance.GetText(ResourcesItem.Name)), PublicUIMethod.COLOR_FIELD_RESOURCE_NORMAL));
        }
        SetSprite(Components.Sprite_Resource, ExtensionMethods.GetSpriteName(_selectFieldObj.foBuild.resourceType));
        _field = new Vector2(_selectFieldObj.foBuild.x, _selectFieldObj.foBuild.y);
        // Collectors present over the lord limit, e.g. 3/5.
        SetText(Components.Label_TotalShip, string.Format("{0}/{1}", _selectfieldResource.GetCollectLordCount(), ResourcesItem.LimitLord));
        CalcRemainResourceCount(_selectfieldResource);

        if (_selectFieldObj.foBuild.fieldObjStatus == GameDefine.eFIELD_OBJECT_STATUS.PEACE)
        {
            SetActive( Components.Peace, true);
            SetActive( Components.Button_Gather, true);
        }
        else if (_selectFieldObj.foBuild.fieldObjStatus == GameDefine.eFIELD_OBJECT_STATUS.EAST_INDIA)
        {
            SetActive( Components.EastIndiaCompany, true);
            SetActive(Components.Button_Occupy, true);
        }
        else if (_selectFieldObj.foBuild.fieldObjStatus == GameDefine.eFIELD_OBJECT_STATUS.OCCUPIED)
        {
            // Collected by the player: list collectors and offer the action matching the player's
            // own fleet state, Go Home for RETURN and Gather for ACQUISITION or WAITING.
            if (_selectfieldResource.IsMyCollect())
            {
                SetActive( Components.GatherList, true);

                AddItem_GuildMember();

                switch (_selectfieldResource.GetFieldFleetBuilderByUserID( NrTSingleton<User>.Instance.UID).state)
                {
                    case GameLogic.Field.FleetState.RETURN:
                        SetActive(Components.Button_GoHome, true);
                        break;

                    case GameLogic.Field.FleetState.ACQUISITION:
                    case GameLogic.Field.FleetState.WAITING:
                        SetActive(Components.Button_Gather, true);
                        break;

                    default:
                        break;
                }
            }
            else if ((_selectfieldResource.State & GameLogic.Field.FieldResourceState.Collect) != 0)
            {
                /*정상 출발, 돌아오는것,채집중인 유저가 없지만 아직 생산 가능 
                 * 이 세가지 상황 뿐임
                */
                string tempname = _selectfieldResource.GetFirstUserGuild(FleetState.RETURN);
                // Guild of the first collector found in RETURN state is shown as the occupier; an
                // empty result clears the label.
                if (string.IsNullOrEmpty(tempname) == false )
                {
                    SetText(Components.Label_EnemyGuildName, tempname); //길드네임
                }
                else
                {
                    SetText(Components.Label_EnemyGuildName, string.Empty);
                }
                
                // Collection by another guild member allows joining; anyone else counts as an
                // enemy and only scouting is offered.
                if (_selectfieldResource.HasGuildMemberCollect(NrTSingleton<User>.Instance.UID))
                {
                    //길드원 누군가가 출발해 있을시
                    SetActive(Components.GatherList, true);
                    SetActive(Components.Button_Gather, true);
                    
                    AddItem_GuildMember();
                }
                else
                {
                    //적부대가 출발해 있을시  
                    SetActive(Components.Enemy, true);
                    SetActive(Components.Button_Scout, true);
                }
            }

        }
        

        Color resourceColor = isBonus ? PublicUIMethod.COLOR_FIELD_RESOURCE_BONUS : PublicUIMethod.COLOR_FIELD_RESOURCE_NORMAL;
        // Format keeps grouping separators and at least one digit, e.g. 1234567 shows as 1,234,567
        // and 0 as 0.
        SetText(Components.Label_Amount, PublicUIMethod.GetNGUIColorString(string.Format("{0:###,##0}", remainResourceCount), resourceColor));
    }


    public void SetCam_ResoucesIsle(bool bZoomIn)
    {
        if (bZoomIn)
        {
            // Nothing picked keeps the previous selection; with no selection at all the camera is
            // left alone.
            if (null != UIFormManager.Instance.GetPickedGameObject())
            {
                _selectFieldObj = UIFormManager.Instance.GetPickedGameObject().GetComponent<FieldObject>();
            }

            if (null == _selectFieldObj) return;

            _bCam_ResourcesIsle = true;

            // Saves the current zoom limit and value through the ref parameters so zoom-out can
            // restore them.
            PublicUIMethod.SetCamZoomIn_ForFieldIsle(_selectFieldObj, _selectFieldObj.transform.position, _offset, _zoomValue, ref _prevZoomMin, ref _prevZoomValue);
        }
        else
        {
            
            // Restores the values saved at zoom-in.
            PublicUIMethod.SetCamZoomOut_ForFieldIsle(_selectFieldObj, _offset, _prevZoomMin, _prevZoomValue);

            _bCam_ResourcesIsle = false;
        }
    }

    void CalcRemainResourceCount(FieldResource pFieldResource)
    {
        remainResourceCount = pFieldResource.GetRemainCount();

        // The clamp below runs only when fleetDict exists; with a null dictionary the raw count is
        // kept.
        if( null == pFieldResource.fleetDict ) return;

        // 채집량이 0보다 작아졌을 경우 0으로 고정
        if( remainResourceCount < 0)
        {
            remainResourceCount = 0;
        }
    }

    void AddItem_GuildMember()
    {
        listGridItem.Clear();
        // Grid rows are removed by the data manager's total count, so the grid and listGridItem
        // are both empty before refilling.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
        MultipleGatherGridItemInfo crt = null;
        if ( null != _selectfieldResource.fleetDict )
        {
            Dictionary<long, FieldFleetBuilder>.Enumerator iter = _selectfieldResource.fleetDict.GetEnumerator();

            while (iter.MoveNext())    // 길드원 수 만큼 루프
            {
                // Only fleets in RETURN state are listed.
                if (iter.Current.Value.state != FleetState.RETURN)
                    continue;

                crt = new MultipleGatherGridItemInfo(iter.Current.Value, _selectfieldResource);
                listGridItem.Add(crt);
            }
        }
        // Rows are inserted in one call after the list is built.
        _grid.InsertRange(0, listGridItem);
    }

    private void OnClick_Return()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    private void OnClick_Go_Resource()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        bool isShowAttackGroupMenuDlg = true;

        // Occupied tiles with a guild member present never open the fleet organization dialog: a
        // full tile shows a notice, otherwise a remaining-count request is sent.
        if (_selectFieldObj.foBuild.fieldObjStatus == GameDefine.eFIELD_OBJECT_STATUS.OCCUPIED)
        {
            var fieldType = _selectFieldObj.foBuild.fieldType;
            // Fresh resource data is read into a local that hides the field of the same name.
            FieldResource _selectfieldResource = FieldMapManager.Get(fieldType).fManager.GetFieldResourceData(_selectFieldObj.foBuild.x, _selectFieldObj.foBuild.y);
            if (_selectfieldResource.HasGuildMember())
            {
                ResourceFleetInfoData ResourcesItem = ResourceFleetInfo.Find(_selectFieldObj.foBuild.ndtKind);
                // Full when collectors reach the resource's lord limit, e.g. 5 of 5.
                if (ResourcesItem != null && _selectfieldResource.GetCollectLordCount() >= ResourcesItem.LimitLord)
                {
                    isShowAttackGroupMenuDlg = false;

                    MessageBoxDlg messageBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");

                    if(null != messageBoxDlg)
                    {
                        messageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_RESOURSE_SITE_FULL"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
                        messageBoxDlg.Open();
                    }
                }
                else
                {
                    isShowAttackGroupMenuDlg = false;
                    // The packet is built by a delegate handed to SendBytes along with its request
                    // and reply IDs.
                    Func<object> func = delegate ()
                    {
                        return GS_FIELD_RESOURCE_REMAIN_COUNT_REQ.CreateGS_FIELD_RESOURCE_REMAIN_COUNT_REQ(NFlatBufferBuilder.FBB, _selectFieldObj.foBuild.x, _selectFieldObj.foBuild.y);
                    };

                    NFlatBufferBuilder.SendBytes<GS_FIELD_RESOURCE_REMAIN_COUNT_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_RESOURCE_REMAIN_COUNT_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_RESOURCE_REMAIN_COUNT_ACK, func, false);
                }
            }
        }

        // Peace, East India and occupied tiles without a guild member go to fleet organization in
        // resource mode; its callback opens the resource version with the chosen side and data.
        if (isShowAttackGroupMenuDlg)
        {
            AttackOrganizationDlg.OpenUI((side, data) =>
            {
                AttackOrganizationDlg_Resource dlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Resource>("AttackOrganizationDlg", "UI Root", true);
                if (dlg != null)
                {
                    dlg.SetUI_Resource(data, side);
                }
            }
            , new AttackOrganizationData(eATTACK_MODE.RESOURCE)
            );
        }

        // Closes on every path, including after the notice or the request.
        Close();
    }

    // 돌아가기
    public void OnClick_Go_Home()
    {
        Int64 shipGroupID = 0;
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        var fieldType = _selectFieldObj.foBuild.fieldType;
        FieldResource _selectfieldResource =  FieldMapManager.Get(fieldType).fManager.GetFieldResourceData(_selectFieldObj.foBuild.x, _selectFieldObj.foBuild.y);
        // The player's own fleet on this tile supplies the group ID to withdraw.
        shipGroupID = _selectfieldResource.GetFieldFleetBuilderByUserID(NrTSingleton<User>.Instance.UID).fleetIId;

        // A non-positive ID sends nothing and leaves the dialog open.
        if (shipGroupID <= 0) return; //-- 무언가가 잘못되었음


        Func<object> func = delegate ()
        {
            return GS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ.CreateGS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ(NFlatBufferBuilder.FBB, shipGroupID);
        };
        NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_COMMAND_WITHDRAW_RESOURCE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_FIELD_COMMAND_WITHDRAW_RESOURCE_ACK, func, false);

        Close();
    }

    private bool CheckProtectShieldAndShowErrorMessage()
    {
        // Uses the globally current field object rather than _selectFieldObj.
        if (FieldObject.CurFieldObject.foBuild.cell.shield)
        {
            // A shielded cell blocks scouting unless it is under assault and still in resource
            // occupancy; blocked cases report error 6036 and return true.
            if (
                FieldObject.CurFieldObject.foBuild.cell.assault == false
            || FieldObject.CurFieldObject.foBuild.cell.occupancy != Field.Occupancy.RESOURCE     //방굴러감, 채집지상태
                )
            {
                //이섬은 현재 보호막상태 이기에 공격할 수 없습니다.
                ErrorNetworkHandler.OnError(6036);
                return true;
            }
        }

        return false;
    }
    private void CheckShieldAndExcuteFunc(Action fucn)
    {
        // Resource isles skip the prompt; elsewhere an active shield on the player's territory
        // makes the action wait for confirmation in a message box.
        if (FieldObject.CurFieldObject.occupancy != Field.Occupancy.RESOURCE_ISLE && NrTSingleton<Territory>.Instance.IsleStateShield() )
        {
            MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
            dlg.Set(
                NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
                NTextManager.Instance.GetText("UI_ITEM_PROTECT_CONFIRM_CLEAR_ALERT"),
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                () => { fucn(); }, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"));
        }
        else
        {
            fucn();
        }
    }

    public void OnClick_Scout()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        // Empire NPC targets must pass the stamina check before scouting.
        if (FieldObject.CurFieldObject.foBuild.IsEmpireNPC)
        {
            bool check = MessageBoxDlg.Check_Stamina_Scouting();

            if (check == false)
            {
                return;
            }
        }

        if (CheckProtectShieldAndShowErrorMessage())
        {
            return;
        }

        // The scout dialog opens and this dialog closes only after the shield prompt, if any, is
        // confirmed.
        CheckShieldAndExcuteFunc(() =>
        {
            UIFormManager.Instance.OpenUIForm<FieldScoutDlg>("FieldScoutDlg_2", "UI Root", true);
            UIFormManager.Instance.CloseUIForm<MultipleGatherDlg>("MultipleGatherDlg");
        });
    }
}
