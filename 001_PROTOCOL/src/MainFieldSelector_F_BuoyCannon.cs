/*
 * Builds the context menu that appears when a guild buoy or a cannon is picked on the field map,
 * and turns each menu button into a game action. Open reads the picked GameObject, caches its
 * FieldObject, fills the menu slots through the shared MainFieldSelectDlg and plays a selection
 * sound. The buoy selector chooses its buttons from the buoy's owner uid and level. Its handlers
 * put attacks and scouting behind guild, fleet, stamina and shield checks, then open the next
 * dialog or send an info request. The cannon selector offers only a detail button and shows the
 * tower's range effect while the menu is open. The handlers read coordinates from the static
 * FieldObject.CurFieldObject, not from the cached field.
 */
using PROTOCOL;
using PROTOCOL.GAME.ID;
using Datas;
using GameLogic.Field;
using ValtaNix;
using System;
using System.Collections;
using UnityEngine;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;

///////////////////////////////
/// < 곶자리 선택기          >
/// < class        : 
///                  1. MainFieldSelector_Buoy   <곶자리 선택>
///                  2. MainFieldSelector_Cannon <대포   선택>
/// < date         : 2015-10-09 >
///////////////////////////////

#region class MainFieldSelector_Buoy

public class MainFieldSelector_Buoy : MainFieldSelectDlg.MainFieldSelector
{
    /// <summary>
    /// Set in Open from the picked GameObject; SetButtonEvents reads its foBuild uid and level to
    /// choose the menu layout.
    /// </summary>
    private FieldObject _selectFieldObj;

    /// <summary>
    /// 생성.
    /// </summary>
    public MainFieldSelector_Buoy(MainFieldSelectDlg i_dlg)
        : base(i_dlg)
    {
    }

    /// <summary>
    /// 각종 이벤트 핸들러 바인드.
    /// </summary>
    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    /// <summary>
    /// 필드에서 곶자리 선택시 호출.
    /// </summary>
    public override void Open()
    {
        base.Open();

        _selectFieldObj = UIFormManager.Instance.GetPickedGameObject().GetComponent<FieldObject>();
        SetButtonEvents(_selectFieldObj);
        
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_F_Castle", AudioManager.ePlayType.FORCE, 0, 0, 1.0f);
    }

    #region ▶ 버튼

    private void SetButtonEvents(FieldObject pFieldObject)
    {
        // Each branch assigns a five-entry array whose index i labels Button_Menu(i+1), and in
        // every branch the slots bound to a handler are exactly the ones given a non-empty label.
        string[] tButtonName = null;

        // 길드 곶자리.  
        if (_selectFieldObj.foBuild.uid == NrTSingleton<User>.Instance.GUILDID || _selectFieldObj.foBuild.uid <= 999)
        {
            // 내 길드의 곶자리인 경우.
            if (_selectFieldObj.foBuild.uid == NrTSingleton<User>.Instance.GUILDID)
            {
                // 곶자리 자리. 상세정보.
                if (_selectFieldObj.foBuild.level == 0)
                {
                    tButtonName = new string[5]
                    {
                        "", "", "", "", NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO")                        
                    };

                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClickButtonDetailinfo);					
					_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_detail");
                }
                else
                {
                    tButtonName = new string[5]
                    {
                        "", NTextManager.Instance.GetText("UI_FIELD_MENU_CITY_SUPPORT_FLEET"), "", "", NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO")
                    };

                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickButtonFleetSupport);
                    _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClickButtonDetailinfo);					
					_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_SupportShip");
					_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_detail");
                }
            }
        }
        // 길드 곶자리가 아니면.(점령)
        else
        {
            // This covers buoys owned by another guild whose uid is above 999. At level 0 they get
            // attack, rally attack and detail in slots 2, 3 and 5; higher levels add scout in slot
            // 4.
            if (_selectFieldObj.foBuild.level == 0)
            {
                tButtonName = new string[5]
                {
                    "", NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"), NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK_RALLY"), "", NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO")
                };

                _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickAttack);
                _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonRallyAttack);
                _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClickButtonDetailinfo);				
				_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");
				_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_AssembleAttack");
				_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_detail");
            }
            else
            {
                // 공격, 동맹 공격. 정찰, 상세 정보.
                tButtonName = new string[5]
                {
                    "", NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"), NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK_RALLY"), NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT"), NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO")
                };

                _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu2, OnClickAttack);
                _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu3, OnClickButtonRallyAttack);
                _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu4, OnClickButtonGoRecon);
                _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClickButtonDetailinfo);
                
				_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu2, "icon_Attcak");
				_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu3, "icon_AssembleAttack");
				_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu4, "icon_Scout");
				_dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_detail");
            }
        }

        // The buttons are switched off before the labels are applied. When no branch set
        // tButtonName, this reset is the only call made.
        _dlg.SetButtonActive(false);
        
        if (null != tButtonName)
        {
            _dlg.SetButtonActive(true, tButtonName.Length, tButtonName);
        }
    }

    /// <summary>
    /// 동맹 공격 버튼 클릭.
    /// </summary>
    public void OnClickButtonRallyAttack(GameObject pSender)
    {
        // The checks run in order, and any failure stops the rally. First guild membership, where
        // error 6026 goes through ErrorNetworkHandler. Then fleet creation, then stamina only when
        // the target is an empire NPC. The shield check comes last, inside
        // CheckShieldAndExcuteFunc.
        PublicSoundMethod.Play_SelectIcon();

        // 길드에 가입되어 있지 않으면 Alert팝업 출력 후 종료.
        if (false == NrTSingleton<User>.Instance.HasGuild())
        {
            ErrorNetworkHandler.OnError(6026);
            return;
        }

		if (false == MessageBoxDlg.Check_CreateFleet())
			return;

        // NPC해적단일때 스테미나 체크
        if (FieldObject.CurFieldObject.foBuild.IsEmpireNPC== true && false == MessageBoxDlg.Check_Stamina_NPCRallying())
            return;

        CheckShieldAndExcuteFunc(() => 
        {
            // 캐슬 레벨이 5이하이면 알림.
            if (NrTSingleton<Territory>.Instance.GetCastleLevel() <= 5)
            {                
                // Looks up a recon mail of the forced-search result type for the target's cell,
                // passing 1800L as the third argument. Null means none was found.
                IMailTitle reconMail = NrTSingleton<User>.Instance.mailBox.GetReconMail(FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y, 1800L, DEFINE.GameDefine.eMAIL_TYPE.MAIL_FORCED_SEARCH_RESULT);
                // 정찰되어있지않는 상태
                if (reconMail == null)
                {
                    MessageBoxDlg dlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg");

                    dlg.Set(
                        NTextManager.Instance.GetText("UI_COMMON_WARNING"),
                        NTextManager.Instance.GetText("UI_SHIP_ORGANIZATION_ALERT_SCOUT"),
                        NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"),
                        delegate { NextStep_Rally(); },
                        NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT"),
                        delegate { UIFormManager.Instance.OpenUIForm<FieldScoutDlg>("FieldScoutDlg_2", "UI Root", true); },
                        MessageBoxDlg.DlgTypeFlag.NoButtonGray | MessageBoxDlg.DlgTypeFlag.YesButtonRed
                        );

                    dlg.Open();
                }
                else
                {
                    // 공격 수행.
                    NextStep_Rally();
                }
            }
            else
            {
                // 공격 수행.
                NextStep_Rally();
            }

            // Runs after either branch, so when the warning dialog is shown the selection menu is
            // already closed while the player is still choosing. If the shield prompt is
            // cancelled, this lambda never runs and the menu stays open.
            UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
        });
    }

    /// <summary>
    /// 정찰 버튼 클릭 >> 정찰 정보 컨트롤 호출 Dlg
    /// </summary>
    public void OnClickButtonGoRecon(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon();

        // 미점령
        if (FieldObject.CurFieldObject.occupancy != Field.Occupancy.HOLD)
        {
            return;
        }

        CheckShieldAndExcuteFunc(() => 
        {
            UIFormManager.Instance.OpenUIForm<FieldScoutDlg>("FieldScoutDlg_2", "UI Root", true);            
            UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");            
        });
    }

    /// <summary>
    /// 지원함대 refference : 연맹도시 지원함대.
    /// </summary>
    public void OnClickButtonFleetSupport(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon();

        // The target is the current object's uid and cell, with the field type fixed to LUNCHWAR
        // and isNotShowArmy set. The selection menu is closed even when FleetSupportDlg is not
        // found or there is no current field object.
        FleetSupportDlg dlg = UIFormManager.Instance.GetUIForm<FleetSupportDlg>("FleetSupportDlg");
        if (null != dlg && null != FieldObject.CurFieldObject)
        {
            dlg.TargetUID = FieldObject.CurFieldObject.foBuild.uid;
            dlg.TargetCellX = FieldObject.CurFieldObject.foBuild.x;
            dlg.TargetCellY = FieldObject.CurFieldObject.foBuild.y;
            dlg.TargetFieldType = FieldType.LUNCHWAR;
            dlg.isNotShowArmy = true;
            dlg.Open();
        }

        UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
    }

    /// <summary>
    /// refference : 연맹도시 버프.
    /// </summary>
    public void OnClickGuildBuff(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon();
        // Opens the fort buff dialog only when the field map for the object's own field type still
        // holds an object at that cell. Unlike the other handlers, it leaves the selection menu
        // open.
        GuildFortBuffDlg dlg = UIFormManager.Instance.GetUIForm<GuildFortBuffDlg>("GuildFortBuffDlg");
        if (null != dlg)
        {
            FieldType fieldType = FieldObject.CurFieldObject.foBuild.fieldType;
            FieldObject selectobj = FieldMapManager.Get(fieldType).fManager.GetFieldObject(FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y);
            if (null != selectobj)
            {
                dlg.SetGuildFortLevel(FieldObject.CurFieldObject.foBuild.level, FieldObject.CurFieldObject.foBuild.x, FieldObject.CurFieldObject.foBuild.y);
                dlg.Open();
            }
        }
    }

    /// <summary>
    /// 곶 자리 상세정보 버튼.
    /// </summary>
    public void OnClickButtonDetailinfo(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon();

        // Building the request is wrapped in a Func handed to SendBytes instead of being done
        // here. The Func writes the current object's x and y into the shared
        // NFlatBufferBuilder.FBB, and the same packet id is passed for both id arguments.
        Func<object> tFunc = () =>
        {
            return GS_GUILD_BUILD_BUOY_INFO_REQ.CreateGS_GUILD_BUILD_BUOY_INFO_REQ(
                NFlatBufferBuilder.FBB,
                FieldObject.CurFieldObject.foBuild.x,
                FieldObject.CurFieldObject.foBuild.y);
        };

        NFlatBufferBuilder.SendBytes<GS_GUILD_BUILD_BUOY_INFO_REQ>(
            ePACKET_ID.GS_GUILD_BUILD_BUOY_INFO_REQ, ePACKET_ID.GS_GUILD_BUILD_BUOY_INFO_REQ,
            tFunc);

        UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
    }

    /// <summary>
    /// 공격 버튼.
    /// </summary>
    public void OnClickAttack(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon();

        // Only the fleet check applies here; unlike the rally, there is no guild, stamina or
        // shield check.
        if (false == MessageBoxDlg.Check_CreateFleet())
            return;

        // OpenUI receives a callback that, given side and data, opens the guild-object
        // organization form and hands it the current field object. The initial data uses
        // TYPE_GUILD_OBJECT mode, and the selection menu is closed once OpenUI returns.
        AttackOrganizationDlg.OpenUI(
            (side, data) =>
            {
                AttackOrganizationDlg_GuildObject tOrganDlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_GuildObject>("AttackOrganizationDlg", "UI Root", true);            
                if (tOrganDlg)
                {                    
                    tOrganDlg.SetUI_GuildObject(FieldObject.CurFieldObject, data, side);
                }
            },
            new AttackOrganizationData(Datas.eATTACK_MODE.TYPE_GUILD_OBJECT)
            );

        UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
    }

    #endregion

    /// <summary>
    /// 보호막 이벤트 체크 후 점령 또는 반환.
    /// </summary>
    private void CheckShieldAndExcuteFunc(Action fucn)
    {
        // 보호막 체크.
        if (FieldObject.CurFieldObject.occupancy != Field.Occupancy.MAX &&
            NrTSingleton<Territory>.Instance.IsleStateShield())
        {
            // The prompt appears only when the target's occupancy is not MAX and the territory
            // reports a shield state. Confirming runs the action. Cancel passes null, so nothing
            // follows, and anything the action would have closed stays open.
            MessageBoxDlg tDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);

            tDlg.Set(
                NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
                NTextManager.Instance.GetText("UI_ITEM_PROTECT_CONFIRM_CLEAR_ALERT"),
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), () => { fucn(); },
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"),null,
                MessageBoxDlg.DlgTypeFlag.NoButtonBlue
            );
        }
        else
        {
            // With no shield to confirm, the action runs at once.
            fucn();
        }
    }

    /// <summary>
    /// 동맹 공격의 다음 단계.
    /// </summary>
    private void NextStep_Rally()
    {
        // Step_Rally is driven by GameMain.Instance.UpdateCoroutine rather than run inline.
        GameMain.Instance.UpdateCoroutine(Step_Rally());
    }

    private IEnumerator Step_Rally()
    {
		// Waits 0.2 seconds first, which is why the target is checked again afterwards. If
		// CurFieldObject is null by then, the rally ends without any message.
		yield return YieldInstructionCache.WaitForSeconds(0.2f);

		if( null == FieldObject.CurFieldObject ) yield break;
		
		// NPC 해적단이면 결투시간 선택.
		if( FieldObject.CurFieldObject.foBuild.IsEmpireNPC )
		{
			// For an empire NPC, the dialog is fetched, given a TargetInfo carrying true and the
			// NPC's level, and then opened. Other targets open the dialog with no target info set
			// here.
			AssembleTimeDlg dlg = UIFormManager.Instance.GetUIForm<AssembleTimeDlg>("AssembleTimeDlg");
			dlg.targetinfo = new AssembleTimeDlg.TargetInfo( true, FieldObject.CurFieldObject.foBuild.level );
			dlg.Open();
		}
		else
		{
			// 동맹 공격 결투 딜레이 창 오픈 > 대상 유저 정보 창 오픈 > 동맹 공격 결투 창 오픈. <--. 구성 완료 후.
			UIFormManager.Instance.OpenUIForm<AssembleTimeDlg>("AssembleTimeDlg", "UI Root", true);
		}
    }
}

#endregion

#region class MainFieldSelector_Cannon

/// <summary>
/// Cannon selector: caches the picked cannon object so its range effect can be shown on Open and
/// hidden again when the menu closes.
/// </summary>
public class MainFieldSelector_Cannon : MainFieldSelectDlg.MainFieldSelector
{
    private FieldObject _selectFieldObj;

    /// <summary>
    /// 생성.
    /// </summary>
    public MainFieldSelector_Cannon(MainFieldSelectDlg i_dlg) : base(i_dlg)
    {

    }

    /// <summary>
    /// 각종 이벤트 핸들러 바인드.
    /// </summary>
    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    /// <summary>
    /// 필드에서 대포 선택시 호출.
    /// </summary>
    public override void Open()
    {
        base.Open();

        _selectFieldObj = UIFormManager.Instance.GetPickedGameObject().GetComponent<FieldObject>();
        SetButtonEvents(_selectFieldObj);
        SetVisibleCannonRange(true);

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_F_Castle", AudioManager.ePlayType.FORCE, 0, 0, 1.0f);
    }

    /// <summary>
    /// Close and OnClose both hide the range effect, Close after the base call and OnClose before
    /// it, so the effect is turned off on either path.
    /// </summary>
    public override void Close()
    {
        base.Close();

        SetVisibleCannonRange(false);
    }

    public override void OnClose()
    {
        SetVisibleCannonRange(false);

        base.OnClose();
    }

    #region ▶ 버튼

    private void SetButtonEvents(FieldObject pFieldObject)
    {
        // Cannons always get the same layout, with detail info in slot 5 only. The null check
        // below is therefore always true here.
        string[] tButtonName = null;
        // 상세 정보.
        tButtonName = new string[5]
        {
            "", "", "", "", NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO")
        };

        _dlg.BindEvent<UIButton>(MainFieldSelectDlg.Components.Button_Menu5, OnClickButtonDetailinfo);
        _dlg.SetSprite(MainFieldSelectDlg.Components.Sprite_Menu5, "icon_detail");

        _dlg.SetButtonActive(false);

        if (null != tButtonName)
        {
            _dlg.SetButtonActive(true, tButtonName.Length, tButtonName);
        }
    }
    /// <summary>
    /// Finds a CannonTowerController anywhere under the cached object and toggles its effect. With
    /// no cached object or no controller, it does nothing.
    /// </summary>
    public void SetVisibleCannonRange(bool visible)
    {
        if (_selectFieldObj != null)
        {
            CannonTowerController tc = _selectFieldObj.GetComponentInChildren<CannonTowerController>();
            if (tc != null)
            {
                tc.OnEffect(visible);
            }
        }
    }
    
    // 정보버튼
    public void OnClickButtonDetailinfo(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon();

        // Follows the same request flow as the buoy detail button, but sends the cannon info
        // packet. The coordinates again come from CurFieldObject, not from the cached
        // _selectFieldObj.
        Func<object> tFunc = () =>
        {
            return GS_GUILD_BUILD_CANNON_INFO_REQ.CreateGS_GUILD_BUILD_CANNON_INFO_REQ(
                NFlatBufferBuilder.FBB,
                FieldObject.CurFieldObject.foBuild.x,
                FieldObject.CurFieldObject.foBuild.y);
        };

        NFlatBufferBuilder.SendBytes<GS_GUILD_BUILD_CANNON_INFO_REQ>(
            ePACKET_ID.GS_GUILD_BUILD_CANNON_INFO_REQ, ePACKET_ID.GS_GUILD_BUILD_CANNON_INFO_REQ,
            tFunc);
   
        UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
    }

    #endregion
}

#endregion
