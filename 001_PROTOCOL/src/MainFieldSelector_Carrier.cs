/*
 * Builds and drives the five-slot action menu that MainFieldSelectDlg shows when a carrier on the
 * field map is picked. Open caches the picked FieldObject, then SetButtonEvents chooses a layout
 * of labels, sprites and click handlers. The choice depends on whether the target is the user's
 * own carrier, whether the user has a guild and the target is a guild member, whether castle level
 * has reached ConstInfo.AirstrikeUnlockLevel, and whether the target title starts with "@".
 * Attack, strike and rally clicks run CheckProtectShieldAndShowErrorMessage, then
 * CheckShieldAndExcuteFunc, then an optional recon warning at castle level 5 or below. Only then
 * do the coroutines Step or Step_Rally open organization or assembly forms after a 0.2 second
 * delay. Handlers read the target from FieldObject.CurFieldObject, while the cached
 * _selectFieldObj feeds the air strike counter and OnClose, and m_isStrikeAttack carries the
 * strike choice from the click into Step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameLogic.Field;
using ValtaNix;
using Datas;
using System;
using DEFINE;
using FlatBuffers;
using FLATBUFFERS = PROTOCOL.FLATBUFFERS;
using ID = PROTOCOL.GAME.ID;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// Nothing is prepared until Open runs: every handler below is wired by SetButtonEvents, and most
/// of them act on FieldObject.CurFieldObject at the moment of the click.
/// </summary>
public class MainFieldSelector_Carrier : MainFieldSelectDlg.MainFieldSelector
{
    /// <summary>
    /// Set by Open from the picked game object and not cleared anywhere. It is read by the air
    /// strike counter delegate, by the strike limit check, and by OnClose to decide whether the
    /// own-carrier headup icon is turned back on.
    /// </summary>
    FieldObject _selectFieldObj;

    /// <summary>
    /// Set to true only in OnClickButtonGoStrikeAttack, after all its checks pass, and reset on
    /// every Open and by the attack. Step reads it after a delay to choose the strike layout over
    /// the carrier attack layout.
    /// </summary>
    private bool m_isStrikeAttack;
    /// <summary>
    /// Only forwards the dialog to the base selector; the menu is built later in Open.
    /// </summary>
    public MainFieldSelector_Carrier(MainFieldSelectDlg i_dlg)
        : base(i_dlg)
    {
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        // Menu1 gets Click_Button1 here, but the own-carrier layout and the guild layout with air
        // strikes unlocked call BindEvent on Button_Menu1 again with their own handlers.
        _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu1, Click_Button1);
    }

    public override void Open()
    {
        // The base Open runs first, so if no object is picked the selector closes after the base
        // setup and returns before _selectFieldObj or m_isStrikeAttack are touched.
        base.Open();

        if (null == UIFormManager.Instance.GetPickedGameObject())
        {
            Close();
            return;
        }

        // The cached component is what the air strike counter and OnClose read, so it must be set
        // before SetButtonEvents, whose counter delegate runs at once.
        _selectFieldObj = UIFormManager.Instance.GetPickedGameObject().GetComponent<FieldObject>();
        m_isStrikeAttack = false;
        // Sound follows the layout setup: a burning cell (cell.fire) plays the burn variant of the
        // castle select sound, any other cell plays the plain one.
        SetButtonEvents(_selectFieldObj);

        //사운드 출력
        if (_selectFieldObj.foBuild.cell.fire)
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_F_Castle_burn", AudioManager.ePlayType.FORCE);
        else
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_F_Castle", AudioManager.ePlayType.FORCE);
    }

    /// <summary>
    /// Does anything only when the main stage is "FieldStage". It turns the carrier headup icon on
    /// or off on the field object standing at the user's forward-deploy cell.
    /// </summary>
    public void CarrierHeadupUpdate(bool active = true)
    {
        if (GameMain.Instance.mainStage.Equals("FieldStage"))
        {
            Vector3 pos = Vector3.zero;
            // The forward-deploy Y value is kept in pos.z, so pos.x and pos.z hold the cell pair;
            // for a forward-deploy cell (12, 34) the lookup and the icon call both receive 12 and
            // 34.
            pos.x = NrTSingleton<Territory>.Instance.GetForwardDeployFieldPosX();
            pos.z = NrTSingleton<Territory>.Instance.GetForwardDeployFieldPosY();

            // The lookup always uses the map of default(FieldType), not the user's current field
            // type. When no object stands at that cell, nothing is shown or hidden.
            FieldObject forwardDeployField = FieldMapManager.Get(default(FieldType)).fManager.GetFieldObject((int)pos.x, (int)pos.z);
            if (null != forwardDeployField)
            {
                forwardDeployField.ShowCarrierHeadupIcon(active, (short)pos.x, (short)pos.z);
            }
        }
    }
    
    public override void OnClose()
    {
        // SetButtonEvents passes false to CarrierHeadupUpdate for the own-carrier layout. This
        // re-enables the icon on close, but only when the cached object's carrierID matches the
        // user's CARRIERID.
        base.OnClose();
        if (null != _selectFieldObj && _selectFieldObj.foBuild.carrierID == NrTSingleton<User>.Instance.CARRIERID)
        {
            CarrierHeadupUpdate(true);
        }  
    }

    // 공습불가 아이콘 표시
    private void SetAirStrikeButton(int menuIndex)
    {
        // The impossibility sprite replaces the strike icon only when both checks fail. The target
        // is out of the user's normal strike range and also out of range from the carrier, so
        // being in either range keeps the normal icon.
        if (false == NrTSingleton<User>.Instance.CheckStrikeRange(FieldObject.CurFieldObject.transform.position) &&
            false == NrTSingleton<User>.Instance.CheckStrikeRangeFromCarrier(FieldObject.CurFieldObject.transform.position))
        {
            // menuIndex offsets from Sprite_Menu1 to the strike slot. Callers pass 1 where strike
            // sits on Menu2 and 2 where it sits on Menu3, and the count label below uses the same
            // offset from Label_Count1.
            _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu1 + menuIndex, "icon_Airraid_Impossibility");
        }

        // 공습남은횟수/최대 표시
        // 매 프레임 UI 갱신을 해준다
        MainFieldSelectDlg.VoidDelegate func = delegate ()
        {
            // airstrike count label
            _dlg.SetActive(MainFieldSelectDlg.Components.Label_Count1 + menuIndex, false);

            // Because the label is hidden first, it stays hidden when _selectFieldObj is null.
            // Otherwise it shows whenever the air strike limit count is not full.
            if (_selectFieldObj != null)
            {
                _dlg.SetActive(MainFieldSelectDlg.Components.Label_Count1 + menuIndex, !_selectFieldObj.IsFullAirStrikeLimitCount());
                // Plain "remaining/limit" text, switched to NGUI color tags when nothing is left.
                // With a limit of 3 and 0 remaining, the label reads "[ff0000]0[-]/3", with the 0
                // in red.
                string color = "{0}/{1}";
                if (_selectFieldObj.GetPossibleAirStrikeCount() <= 0)
                {
                    color = "[ff0000]{0}[-]/{1}";
                }
                _dlg.GetControl<UILabel>(MainFieldSelectDlg.Components.Label_Count1 + menuIndex).text = string.Format(color, _selectFieldObj.GetPossibleAirStrikeCount(), ConstInfo.AirstrikeAttackLimitCount);
            }
        };

        // The delegate captures menuIndex and re-reads _selectFieldObj each time it runs, so the
        // counts it writes reflect the object's current values rather than those at setup.
        _dlg.UIUpdaterFunc = func;
        func(); // Event Bind후 이비 bind된 버튼에 대해서는 바로 수행한다
    }

    /// <summary>
    /// Chooses one of seven layouts. Each one fills res with up to five slot labels (string.Empty
    /// for an unused slot), binds handlers only to the slots it uses, and sets their sprites. The
    /// decision reads FieldObject.CurFieldObject, not the pFieldObject argument.
    /// </summary>
    void SetButtonEvents(FieldObject pFieldObject)
    {
        // (공)격, (공)습, 부(대) 연합공격
        // 공습 : InitData의 로드 레벨 이상일 경우 활성화
        string[] res = null;
        // Own carrier: the five management actions (repair, detail info, buff, retreat, fleet
        // support) fill every slot, and no attack option is offered.
        if (FieldObject.CurFieldObject.foBuild.carrierID == NrTSingleton<User>.Instance.CARRIERID)
        {
            res = new string[]
            {
                NTextManager.Instance.GetText("UI_CARRIER_UNIT_REPAIR"),
				NTextManager.Instance.GetText("UI_CARRIER_UNIT_INFO"),
                NTextManager.Instance.GetText("UI_BUILDING_CITY_BUFF"),
                NTextManager.Instance.GetText("UI_FIELD_MENU_ASSAULT_RETREAT"),
                NTextManager.Instance.GetText("UI_FIELD_MENU_CITY_SUPPORT_FLEET")
            };
            _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu1, OnClickButtonUnitRepair);
            _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonDetailInfo);
            _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonCarrierBuff);
            _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu4, OnClickButtonCarrierRetreat);
            _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClickButtonFleetSupport);

            _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu1, "icon_allrepair");
            _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_detail");
            _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_BaseBuff");
            _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu4, "icon_Retreat");
            _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_SupportShip");

            // Turns the headup icon off while this menu is open; OnClose turns it back on for the
            // user's own carrier.
            CarrierHeadupUpdate(false);

        }// 어머니함 공격일때 (지원함대, 길드원 정보보기)
        else if (NrTSingleton<User>.Instance.HasGuild())
        {
            // Membership is decided by finding the target's uid among the guild's members; a
            // non-null entry means the target belongs to the user's guild.
            bool isGuildMember = NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(FieldObject.CurFieldObject.foBuild.uid) != null;

            // 길드원 일 경우
            // 지원함대, 길드원 정보보기
            if (isGuildMember)
            {
                // A guild member gets only fleet support on Menu2 and lord detail info on Menu5.
                // Slots 1, 3 and 4 stay empty and unbound.
                res = new string[]
                {
                    string.Empty,
                    NTextManager.Instance.GetText("UI_REINFORCEMENT_BUTTON"),
                    string.Empty,
                    string.Empty,
                    NTextManager.Instance.GetText("UI_LORD_DETAIL_INFO")
                };

                _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonFleetSupport);
                _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClickButtonDetailinfo);

                _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_SupportShip");
                _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_CaptainInfo");
            }
            // 길드원이 아닐 경우
            else
            {
                // 공습불가 아이콘 표시
                if (NrTSingleton<Territory>.Instance.GetCastleLevel() < ConstInfo.AirstrikeUnlockLevel)
                {
                    // Below the unlock level the strike slot is left out. Attack moves to Menu2,
                    // followed by rally, scout and detail info, with Menu1 empty.
                    res = new string[]
                    {
                        string.Empty,
                        NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
                        NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK_RALLY"),
                        NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT"),
                        NTextManager.Instance.GetText("UI_LORD_DETAIL_INFO"),
                    };

                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonGoAttackCastle);
                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonRallyAttack);
                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu4, OnClickButtonGoRecon);
                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClickButtonDetailinfo);

                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");
                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_AssembleAttack");
                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu4, "icon_Scout");
                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_CaptainInfo");
                }
                else
                {
                    // At or above the unlock level all five slots are used, with attack on Menu1
                    // and strike on Menu2.
                    res = new string[]
                    {
                        NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
                        NTextManager.Instance.GetText("UI_FIELD_MENU_STRIKE"),
                        NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK_RALLY"),
                        NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT"),
                        NTextManager.Instance.GetText("UI_LORD_DETAIL_INFO"),
                    };

                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu1, OnClickButtonGoAttackCastle);
                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonGoStrikeAttack);
                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonRallyAttack);
                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu4, OnClickButtonGoRecon);
                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClickButtonDetailinfo);

                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu1, "icon_Attcak");
                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Airraid");
                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_AssembleAttack");
                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu4, "icon_Scout");
                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_CaptainInfo");

                    // Index 1 because the strike button is Menu2 in this layout.
                    SetAirStrikeButton(1);
                }
            }
        }// 길드가 없을 경우
        else
        {
            // 길드가 없어서 '지원함대 보내기' 버튼이 필요하진 않다고 간주
            // 'NPC의 어머니함 공격일 경우 (지원함대메뉴)'
            bool bExandFlag = false;

            // "@[NPC 어머니의 유령1]"
            if (FieldObject.CurFieldObject.foBuild.title.Substring(0, 1).Equals("@"))
            {
                // A title starting with "@" picks the shorter layouts below, which have no
                // detail-info slot.
                bExandFlag = true;
            }

            // 어머니함 NPC 하나를 제외한 나머지의 경우
            if (!bExandFlag)
            {
                // 공습불가 아이콘 표시
                if (NrTSingleton<Territory>.Instance.GetCastleLevel() < ConstInfo.AirstrikeUnlockLevel)
                {
                    // Without a guild there is no rally option. Attack is on Menu2, scout on
                    // Menu3, Menu4 is empty, and detail info is on Menu5.
                    res = new string[]
                    {
                        string.Empty,
                        NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
                        NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT"),
                        string.Empty,
                        NTextManager.Instance.GetText("UI_LORD_DETAIL_INFO"),
                    };

                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonGoAttackCastle);
                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonGoRecon);
                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClickButtonDetailinfo);

                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");
                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_Scout");
                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_CaptainInfo");
                }
                else
                {
                    // Strike takes Menu3 here, which pushes scout to Menu4.
                    res = new string[]
                    {
                        string.Empty,
                        NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
                        NTextManager.Instance.GetText("UI_FIELD_MENU_STRIKE"),
                        NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT"),
                        NTextManager.Instance.GetText("UI_LORD_DETAIL_INFO"),
                    };

                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonGoAttackCastle);
                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonGoStrikeAttack);
                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu4, OnClickButtonGoRecon);
                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClickButtonDetailinfo);

                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");
                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_Airraid");
                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu4, "icon_Scout");
                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_CaptainInfo");

                    // Index 2 because the strike button is Menu3 in this layout.
                    SetAirStrikeButton(2);
                }
            }
            else
            {
                // 공습불가 아이콘 표시
                if (NrTSingleton<Territory>.Instance.GetCastleLevel() < ConstInfo.AirstrikeUnlockLevel)
                {
                    // Only three entries, so at most three buttons are activated: one empty slot,
                    // then attack and scout.
                    res = new string[]
                    {
                        string.Empty,
                        NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
                        NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT")
                    };

                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonGoAttackCastle);
                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonGoRecon);
                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");
                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_Scout");
                }
                else
                {
                    // Four entries: one empty slot, then attack, strike on Menu3 and scout on
                    // Menu4.
                    res = new string[]
                    {
                        string.Empty,
                        NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
                        NTextManager.Instance.GetText("UI_FIELD_MENU_STRIKE"),
                        NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT")
                    };

                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonGoAttackCastle);
                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonGoStrikeAttack);
                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu4, OnClickButtonGoRecon);
                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");
                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_Airraid");
                    _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu4, "icon_Scout");

                    SetAirStrikeButton(2);
                }
            }
        }

        // All buttons are deactivated first (-1), then the first res.Length are activated with res
        // as labels. For the "@" layout below the unlock level that is 3 buttons.
        _dlg.SetButtonActive(false, -1);
        if (res != null) 
            _dlg.SetButtonActive(true, res.Length, res);
    }
	/// <summary>
	/// Fills FleetSupportDlg with the target's uid, cell x and y and default(FieldType), then opens
	/// it. If the form or FieldObject.CurFieldObject is missing, nothing opens, but the select
	/// dialog is still closed.
	/// </summary>
	public void OnClickButtonFleetSupport(GameObject pSender)
	{
        PublicSoundMethod.Play_SelectIcon();

        FleetSupportDlg pUI = UIFormManager.Instance.GetUIForm<FleetSupportDlg>("FleetSupportDlg", "UI Root");
		if(null != pUI) 
		{
			if(null != FieldObject.CurFieldObject)
			{
				pUI.TargetUID	   = FieldObject.CurFieldObject.foBuild.uid;
				pUI.TargetCellX	   = FieldObject.CurFieldObject.foBuild.x;
				pUI.TargetCellY	   = FieldObject.CurFieldObject.foBuild.y;
				pUI.TargetFieldType= default(FieldType);
				pUI.Open();
			}
		}

        UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
	}

    /// <summary>
    /// 어머니함 버튼 누른경우
    /// </summary>
    /// <param name="pSender"></param>
    public void OnClickButtonDetailInfo(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon();

        // This is Menu2 of the own-carrier layout: it opens the carrier detail form, then closes
        // through the selector's Close rather than CloseUIForm.
        UIFormManager.Instance.OpenUIForm<FieldCarrierDetailDlg>("CarrierFieldDetailDlg", "UI Root", true);

        Close();
    }

    public void OnClickButtonCarrierBuff(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon();

        // Works only on "FieldStage". The Unity object is cast to bool, so BaseBuffDlg opens only
        // when no live instance is found, and a second click does not open a duplicate.
        if(GameMain.Instance.mainStage.Equals("FieldStage"))
        {
            if(false == (bool)UIFormManager.Instance.FindUIForm<BaseBuffDlg>("BaseBuffDlg"))
            {
                UIFormManager.Instance.OpenUIForm<BaseBuffDlg>("BaseBuffDlg", "UI Root", true);
            }
        }
    }

    public void OnClickButtonCarrierRetreat(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon();
        // The confirmation box appears only while forward deploying. Confirm sends the retreat
        // request and cancel does nothing, and otherwise the click sends nothing.
        if(NrTSingleton<Territory>.Instance.IsForwardDeploying() == true)
        {
            string title = NTextManager.Instance.GetText("UI_COMMON_NOTICE");
            string content = NTextManager.Instance.GetText("UI_POPUP_WARN_FORWARD_DEPLOYABLE");
            string okBtnText = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK");
            string cancelBtnText = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL");

            MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
            messageBoxDlg.Set(title, content, okBtnText, () =>
            {
                SendCarrierRetreatReq();
            }, cancelBtnText, () => 
            {
            });
        }
        
        // The select dialog is closed right away, before the user answers any confirmation box.
        UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
    }

    private void SendCarrierRetreatReq()
    {
        // The builder lambda reads FieldObject.CurFieldObject and the user's position when it
        // runs, not when the click happened.
        NFlatBufferBuilder.SendBytes<FLATBUFFERS.GS_FIELD_COMMAND_BACKDOWN_REQ>(ID.ePACKET_ID.GS_FIELD_COMMAND_BACKDOWN_REQ, ID.ePACKET_ID.GS_FIELD_COMMAND_BACKDOWN_ACK, () =>
        {
            FieldType currentFieldType = NrTSingleton<User>.Instance.Field_Type;

            short targetX = FieldObject.CurFieldObject.foBuild.x, targetY = FieldObject.CurFieldObject.foBuild.y;
            // The start cell is the user's position in the user's current field type, and the
            // destination is the selected object's cell.
            short fromX = NrTSingleton<User>.Instance.Field_Pos_X(currentFieldType), fromY = NrTSingleton<User>.Instance.Field_Pos_Y(currentFieldType);

            // Paths are computed on the map of the user's current field type with carrier
            // occupancy, unlike CarrierHeadupUpdate, which uses default(FieldType).
            List<Offset<FLATBUFFERS.VECTOR2>> paths = FieldMapManager.Get(currentFieldType).GetPaths4Protocol(targetX, targetY, fromX, fromY, Field.Occupancy.CARRIER);

            // CreatePathsVector is evaluated as an argument before
            // CreateGS_FIELD_COMMAND_BACKDOWN_REQ runs. FlatBuffers requires this order, because a
            // nested vector must be finished before the table that refers to it is started.
            var GS_FIELD_COMMAND_BACKDOWN_REQ = FLATBUFFERS.GS_FIELD_COMMAND_BACKDOWN_REQ.CreateGS_FIELD_COMMAND_BACKDOWN_REQ(NFlatBufferBuilder.FBB,
                13,
                (byte)DEFINE.GameDefine.eFIELD_CARRIER_MOVE.ERC_FIELD_CARRIER_MOVE_BACK_FORWARD,
                targetX,                                                                        // int16 target_cell_x;             // 목적지 셀 X
                targetY,                                                                        // int16 target_cell_y;             // 목적지 셀 Y
                fromX,                                                                          // int16 from_cell_x;               // 출발 셀 X
                fromY,                                                                          // int16 from_cell_y;               // 출발 셀 Y
                FLATBUFFERS.GS_FIELD_COMMAND_BACKDOWN_REQ.CreatePathsVector(NFlatBufferBuilder.FBB, paths.ToArray()),
                NrTSingleton<User>.Instance.CARRIERID
            );
            return GS_FIELD_COMMAND_BACKDOWN_REQ;
        }, true);
    }

	public void OnClickButtonDetailinfo(GameObject pSender)
	{
        PublicSoundMethod.Play_SelectIcon();

        // NPC 장군이라면...
        if(NrTSingleton<User>.Instance.MasterLevel > 0 && FieldObject.CurFieldObject.foBuild.IsEmpireNPC)
        {
            // Only a request is sent: this handler opens no form itself and does not close the
            // selector.
            NFlatBufferBuilder.SendBytes<FLATBUFFERS.GS_AIINFO_REQ>(ID.ePACKET_ID.GS_AIINFO_REQ, ID.ePACKET_ID.GS_AIINFO_ACK, () =>
            {
                var GS_AIINFO_REQ = FLATBUFFERS.GS_AIINFO_REQ.CreateGS_AIINFO_REQ(NFlatBufferBuilder.FBB, FieldObject.CurFieldObject.foBuild.x,
                    FieldObject.CurFieldObject.foBuild.y);
                return GS_AIINFO_REQ;
            }, false);
        }
        // 다른유저의 장군
        else
        {
            NFlatBufferBuilder.SendBytes<FLATBUFFERS.GS_LORD_GET_REQ>(ID.ePACKET_ID.GS_LORD_GET_REQ, ID.ePACKET_ID.GS_LORD_GET_ACK, () =>
            {
                var GS_LORD_GET_REQ = FLATBUFFERS.GS_LORD_GET_REQ.CreateGS_LORD_GET_REQ(NFlatBufferBuilder.FBB, FieldObject.CurFieldObject.foBuild.uid);
                return GS_LORD_GET_REQ;
            }, false);
        }
	}

    public void OnClickButtonUnitRepair(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon();

        // Opens the repair form listing units in the ON_CARRIER_SHIP state, then closes the
        // selector whether or not the form was returned.
        RepairDlg repairDlg = UIFormManager.Instance.OpenUIForm<RepairDlg>("RepairDlg", "UI Root", true) as RepairDlg;
        if (repairDlg != null)
        {
            repairDlg.OpenRepairList(BaseGridDlg.ShowState.ON_CARRIER_SHIP);
        }

        Close();
    }

	void OnClickMasterBuffSupport(GameObject pSender)
	{
		// Sends a master list request for the target's uid through MasterLvDlg, with no click
		// sound and without closing the selector.
		MasterLvDlg.Send_Server_Master_List_Get(FieldObject.CurFieldObject.foBuild.uid);
	}
	public void OnClickButtonRallyAttack(GameObject pSender)
	{
        PublicSoundMethod.Play_SelectIcon();

        // Checks run in this order: guild membership, a fleet able to sortie, stamina (only
        // against empire NPCs), the target's protect shield, then the user's island shield. Any
        // failed check returns before the selector is closed.
        if (!NrTSingleton<User>.Instance.HasGuild())
		{
			//길드에 가입한 필요함
			ErrorNetworkHandler.OnError(6026);
			return;
		}

		if(!MessageBoxDlg.Check_CreateFleet())
		{
			//출전 자함 없음
			return;
		}

		if( FieldObject.CurFieldObject.foBuild.IsEmpireNPC )
		{
			if( !MessageBoxDlg.Check_Stamina_NPCRallying() )
				return;
		}

		if( CheckProtectShieldAndShowErrorMessage() )
		{
			return;
		}

		// Everything in the delegate runs only after the island shield check passes or the user
		// confirms. If the user cancels, the selector stays open.
		CheckShieldAndExcuteFunc(
			delegate()
			{
				// 5성 이하
				if( NrTSingleton<Territory>.Instance.GetCastleLevel() <= 5 )
				{
					// 대상에 대한 최근 정찰 결과 보고서 확인
					IMailTitle MyScoutTable = NrTSingleton<User>.Instance.mailBox.GetReconMail(FieldObject.CurFieldObject.foBuild.uid, 1800L, DEFINE.GameDefine.eMAIL_TYPE.MT_RECON);
					// A recon warning is shown only at castle level 5 or below when no matching
					// recon mail is found for the target. Choosing attack continues to
					// NextStep_Rally, and choosing scout opens the scout form instead.
					if( MyScoutTable == null )
					{
						MessageBoxDlg messageBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>( "MessageBoxDlg", "UI Root" );			
						messageBoxDlg.Set( NTextManager.Instance.GetText("UI_COMMON_WARNING")									// 경고
							, NTextManager.Instance.GetText("UI_SHIP_ORGANIZATION_ALERT_SCOUT")		// "선택한 성의 최근 24시간 이내에 정찰 기록이 없어 전투 결과가 좋지 않을 수 있습니다. 정찰하시겠습니까?"
							, NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK")					// 공격
							, NextStep_Rally															// 정찰보고 없음
                            , NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT")                  // 정찰
                            , () => { UIFormManager.Instance.OpenUIForm<FieldScoutDlg>("FieldScoutDlg_2", "UI Root", true); }


                            , MessageBoxDlg.DlgTypeFlag.YesButtonRed | MessageBoxDlg.DlgTypeFlag.NoButtonGray );

						// The message box is fetched with GetUIForm rather than opened, so it is
						// shown here only after Set has filled it.
						messageBoxDlg.Open();
                    }
					else
						NextStep_Rally();
				}
				else
					NextStep_Rally();

				// Closes the selector as soon as the warning is shown or the rally step is
				// started, so the user's answer comes after the menu is gone.
				UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
			}
		);
	}

    public void OnClickButtonGoRecon(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon();

        // The protect shield check comes first. After it, only EMPIRE or CARRIER occupancy can be
        // scouted, and other targets return silently with the selector still open.
        if( CheckProtectShieldAndShowErrorMessage() )
		{
			return;
		}

        if((FieldObject.CurFieldObject.occupancy) != (Field.Occupancy.EMPIRE) && (FieldObject.CurFieldObject.occupancy) != (Field.Occupancy.CARRIER))
        {
            return;
        }

        CheckShieldAndExcuteFunc(
            delegate ()
            {
                // The scout form opens and the selector closes only inside the delegate, so
                // cancelling the island shield confirmation leaves the selector open.
                UIFormManager.Instance.OpenUIForm<FieldScoutDlg>("FieldScoutDlg_2", "UI Root", true);
                UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
            }
        );

    }

	public void OnClickButtonGoAttackCastle(GameObject pSender)
	{
        PublicSoundMethod.Play_SelectIcon();

        // Unlike rally, a plain attack needs no guild and no stamina check: only the fleet check
        // and the protect shield check.
        if( !MessageBoxDlg.Check_CreateFleet() )
		{
			//출전 자함 없음
			return;
		}
		if( CheckProtectShieldAndShowErrorMessage() )
		{
			return;
		}

		// Cleared here because an earlier strike click may have left it true, and Step would then
		// open the strike layout instead of the carrier attack layout.
		m_isStrikeAttack = false;
		CheckShieldAndExcuteFunc(
			delegate()
			{
				// 5성 이하
				if( NrTSingleton<Territory>.Instance.GetCastleLevel() <= 5 )
				{

					IMailTitle MyScoutTable = NrTSingleton<User>.Instance.mailBox.GetReconMail(FieldObject.CurFieldObject.foBuild.uid, 1800L, DEFINE.GameDefine.eMAIL_TYPE.MT_RECON);
					if( MyScoutTable == null )
					{
						MessageBoxDlg messageBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>( "MessageBoxDlg", "UI Root" );			
						messageBoxDlg.Set( NTextManager.Instance.GetText("UI_COMMON_WARNING")									// 경고
							, NTextManager.Instance.GetText("UI_SHIP_ORGANIZATION_ALERT_SCOUT")		// "선택한 성의 최근 24시간 이내에 정찰 기록이 없어 전투 결과가 좋지 않을 수 있습니다. 정찰하시겠습니까?"
							, NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK")					// 공격
							, NextStep															// 정찰보고 없음
                            , NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT")                  // 정찰
                            , () => { UIFormManager.Instance.OpenUIForm<FieldScoutDlg>("FieldScoutDlg_2", "UI Root", true); }


                            , MessageBoxDlg.DlgTypeFlag.YesButtonRed | MessageBoxDlg.DlgTypeFlag.NoButtonGray );

						messageBoxDlg.Open();
                    }
					else
						NextStep();
				}
				else
					NextStep();

				// Reports the click to the tutorial system using the dialog's name and the pressed
				// button's name, after the attack flow has been started or the warning shown.
				NrTSingleton<TutorialManager>.Instance.OnClear( TutorialStep.TutorialStep_Type.DLGCLICK, _dlg.name, pSender.name );
				UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
			}
		);
	}

    public void OnClickButtonHelp(GameObject pSender)
    {
        // Opens the question form in tutorial mode only when User.IsChina() is true; otherwise the
        // click does nothing.
        if (User.IsChina())
        {
            PKQuestionDlg info = UIFormManager.Instance.GetUIForm<PKQuestionDlg>();
            if (null != info)
            {
                info.Change_UI(DEFINE.GameDefine.ePKQUESTION_TYPE.ePKQUESTION_TYPE_TUTORIAL);
                info.Open();
            }
        }
    }

    public void OnClickButtonGoStrikeAttack(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon();

        // Checks run in this order: protect shield, available aircraft, strike range, remaining
        // strike count. The flag is set only after all of them pass.
        if (CheckProtectShieldAndShowErrorMessage())
        {
            return;
        }

        // Aircraft are counted from both departure sides of the carrier-strike organization. For
        // example, 0 attack squadrons plus 2 defence squadrons gives 2, which passes; only a total
        // of 0 shows the no-aircraft alarm.
        OrganizationInfoData res = OrganizationInfo.Find(eATTACK_MODE.ATTK_FROM_CARRIER);
        int squadron = NrTSingleton<User>.Instance.GetOrganSquadronList(DEFINE.GameDefine.eDEPARTURE_SIDE.ATTACK, res).Count
                + NrTSingleton<User>.Instance.GetOrganSquadronList(DEFINE.GameDefine.eDEPARTURE_SIDE.DEFENCE, res).Count;

        if (squadron <= 0)
        {
            PopUpAlarmDlg _pop = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            _pop.Set(NTextManager.Instance.GetText("UI_MESSAGE_CANNOT_ATTACK_NO_AIRCRAFT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE);
            return;
        }

        // 공습불가 아이콘 표시
        // 일반 공습과 공습 발진지 공습의 사거리가 추가 되었으므로 추가 검사되야 할 항목들
        if(false == NrTSingleton<User>.Instance.CheckStrikeRange(FieldObject.CurFieldObject.transform.position) &&
            false == NrTSingleton<User>.Instance.CheckStrikeRangeFromCarrier(FieldObject.CurFieldObject.transform.position))
        {
            PopUpAlarmDlg pop = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>( "PopUpAlarmDlg", "UI Root", true );
            pop.Set( NTextManager.Instance.GetText("UI_MESSAGE_OUT_OF_RANGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE );
            return;
        }

        // 공습 횟수 제한
        if (_selectFieldObj != null)
        {
            // The count check is skipped when _selectFieldObj is null, so the strike then proceeds
            // without a limit check.
            if (_selectFieldObj.GetPossibleAirStrikeCount() <= 0)
            {
                MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                string content = string.Format(NTextManager.Instance.GetText("UI_STRIKE_TOCITY_POPUP_COOLTIME"), _selectFieldObj.GetResetAirStrikeLimitTime());
                messageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), content,
                    NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                    null,
                    null,
                    null);

                // Each update rewrites the text with the current reset time and closes the box
                // once a strike becomes available again, so no separate dismissal is needed.
                messageBoxDlg.SetContentsUpdater(delegate (UILabel labelContents)
                {
                    if (labelContents != null)
                    {
                        labelContents.text = string.Format(NTextManager.Instance.GetText("UI_STRIKE_TOCITY_POPUP_COOLTIME"), _selectFieldObj.GetResetAirStrikeLimitTime());
                        //CoolTime 이 0이되면 messagebox duplicates때문에 그냥 닫자
                        if (_selectFieldObj.GetPossibleAirStrikeCount() > 0)
                        {
                            messageBoxDlg.Close();
                        }
                    }
                });
                return;
            }
        }     

        // Set before the island shield confirmation. It stays true while that box is pending and
        // until the next Open or plain attack click clears it.
        m_isStrikeAttack = true;

        CheckShieldAndExcuteFunc(
            delegate ()
            {
                // 5성 이하
                if (NrTSingleton<Territory>.Instance.GetCastleLevel() <= 5)
                {

                    // The recon warning works as in the attack flow, but its confirm button is
                    // labelled as a strike, and confirming still goes to NextStep, where the flag
                    // selects the strike layout.
                    IMailTitle MyScoutTable = NrTSingleton<User>.Instance.mailBox.GetReconMail(FieldObject.CurFieldObject.foBuild.uid, 1800L, DEFINE.GameDefine.eMAIL_TYPE.MT_RECON);
                    if (MyScoutTable == null)
                    {
                        MessageBoxDlg messageBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
                        messageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING")                                    // 경고
                            , NTextManager.Instance.GetText("UI_SHIP_ORGANIZATION_ALERT_SCOUT")     // "선택한 성의 최근 24시간 이내에 정찰 기록이 없어 전투 결과가 좋지 않을 수 있습니다. 정찰하시겠습니까?"
                            , NTextManager.Instance.GetText("UI_FIELD_MENU_STRIKE")                    // 공습
                            , NextStep                                                          // 정찰보고 없음
                            , NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT")                  // 정찰
                            , () => { UIFormManager.Instance.OpenUIForm<FieldScoutDlg>("FieldScoutDlg_2", "UI Root", true); }


                            , MessageBoxDlg.DlgTypeFlag.YesButtonRed | MessageBoxDlg.DlgTypeFlag.NoButtonGray);

                        messageBoxDlg.Open();
                    }
                    else
                        NextStep();
                }
                else
                    NextStep();

                NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _dlg.name, pSender.name);
                UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
            }
        );
    }

    /// <summary>
    /// 보호막 체크하고 에러메시지 표시하기
    /// </summary>
    bool CheckProtectShieldAndShowErrorMessage()
	{
		// Blocks only shielded cells. A shielded cell passes when it is in assault mode and its
		// occupancy is EMPIRE; for example, a shielded EMPIRE cell with assault false is blocked,
		// and error 6036 is shown.
		if( FieldObject.CurFieldObject.foBuild.cell.shield )
		{
			if( !FieldObject.CurFieldObject.foBuild.cell.assault || FieldObject.CurFieldObject.foBuild.cell.occupancy != Field.Occupancy.EMPIRE )
			{
				//6036 보호막 상태에서는 정찰, 공격, 연합 공격, 부대 집결을 할 수 없습니다.
				ErrorNetworkHandler.OnError( 6036 );
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Asks before acting when the user's island is shielded and the target is not Storage
	/// occupancy. Confirm runs the action and cancel drops it. In every other case the action runs
	/// at once.
	/// </summary>
	void CheckShieldAndExcuteFunc( System.Action fucn )
	{
		// Reads the field object's occupancy, while CheckProtectShieldAndShowErrorMessage reads
		// the occupancy of the object's cell.
		if( FieldObject.CurFieldObject.occupancy != Field.Occupancy.Storage && NrTSingleton<Territory>.Instance.IsleStateShield() )
		{
			MessageBoxDlg messageBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			messageBox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
				NTextManager.Instance.GetText("UI_ITEM_PROTECT_CONFIRM_CLEAR_ALERT"),
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
				delegate() { fucn(); },
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"),
				null,
				MessageBoxDlg.DlgTypeFlag.NoButtonBlue);
		}
		else
		{
			fucn();
		}
	}



	void NextStep()
	{
		// Runs the attack step through GameMain; callers close the selector right after, so Step
		// must not rely on the menu still being open.
		GameMain.Instance.UpdateCoroutine(Step());
	}

	void NextStep_Rally()
	{
		// Runs the rally step through GameMain, under the same rule as NextStep.
		GameMain.Instance.UpdateCoroutine(Step_Rally());
	}

	IEnumerator Step()
	{
		// After the 0.2 second delay the target is read again. If FieldObject.CurFieldObject has
		// become null, no form is opened.
		yield return YieldInstructionCache.WaitForSeconds(0.2f);
		if (null == FieldObject.CurFieldObject)
		{
			yield break;
		}

        /// 갑판 비운 캐리어
        if (m_isStrikeAttack)
        {
            // The strike path opens the organization form with ATTK_FROM_CARRIER and sets it up as
            // a carrier strike for the side chosen in the callback.
            AttackOrganizationDlg.OpenUI(delegate (DEFINE.GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
            {
                AttackOrganizationDlg_Strike formDlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Strike>("AttackOrganizationDlg", "UI Root", true);
                if (formDlg != null)
                {
                    formDlg.SetUI_StrikeCarrier(data, side);
                }
            },
              new AttackOrganizationData(eATTACK_MODE.ATTK_FROM_CARRIER));
        }
        else if (FieldObject.CurFieldObject.foBuild.IsEmpireNPC)
		{
            /// 갑판 비우고 공격
            AttackOrganizationDlg.OpenUI(delegate (DEFINE.GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
            {
                // Non-strike attacks open the carrier organization form with ATTK_CARRIER, and
                // this branch and the next do the same whether or not the target is an empire NPC.
                AttackOrganizationDlg_Carrier formDlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Carrier>("AttackOrganizationDlg", "UI Root", true);
                if (formDlg != null)
                {
                    formDlg.SetUI_Carrier(data, side);
                }
            },
            new AttackOrganizationData(eATTACK_MODE.ATTK_CARRIER));
			
		}
        else
        {
            AttackOrganizationDlg.OpenUI(delegate (DEFINE.GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
            {
                AttackOrganizationDlg_Carrier formDlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Carrier>("AttackOrganizationDlg", "UI Root", true);
                if (formDlg != null)
                {
                    formDlg.SetUI_Carrier(data, side);
                }
            },
            new AttackOrganizationData(eATTACK_MODE.ATTK_CARRIER));
        }

    }

	IEnumerator Step_Rally()
	{
		// Uses the same 0.2 second delay and null check on the current target as Step.
		yield return YieldInstructionCache.WaitForSeconds(0.2f);
		if (null == FieldObject.CurFieldObject)
		{
			yield break;
		}

		if(FieldObject.CurFieldObject.foBuild.IsEmpireNPC)
		{
			//부대집결의 경우 다른 공격과는 다르게 자함 출진여부와 상관없이 무조건 열어야 하며
			//선택된 지역의 레이드 정보를 받아와서 TimeDlg로 전달해줄 필요가 있음.

			AssembleTimeDlg Uiform = UIFormManager.Instance.GetUIForm<AssembleTimeDlg>( "AssembleTimeDlg", "UI Root" );
			// The form is fetched without opening it, so targetinfo (true plus the NPC target's
			// level) is set before Open.
			Uiform.targetinfo = new AssembleTimeDlg.TargetInfo( true, FieldObject.CurFieldObject.foBuild.level );
			Uiform.Open();
		}
		else
		{
			// For any other target the assembly form opens directly, with no target info set here.
			UIFormManager.Instance.OpenUIForm<AssembleTimeDlg>("AssembleTimeDlg", "UI Root", true);
		}
	}


}

/* end of file */
