/*
 * Draws one monster row of the attack list and handles its four buttons: details, auto-select
 * checkbox, attack, and the in-battle overlay. Each row is judged against the local user's
 * KillMonsterLevel, which grays the attack button, pre-checks auto-select and gates the checkbox.
 * The attack button runs a chain of guards (no concurrent return move, stamina, fleet, level,
 * event tickets) before it opens AttackOrganizationDlg, whose callback passes the chosen side and
 * the row's check state on to the monster variant of that dialog.
 */
using Datas;
using System;
using UnityEngine;
using ValtaNix;

public class GridItem_AttackList : InfinityGridItem
{
    private enum Components
    {
        DuringBattle = 0,
        Label_DuringBattle,
        Attact_btn_bg,
        Label_Contetns01,					
        Label_KindInfo01,
        Label_Attact,
        Label_AutoBattle,
        Label_Attact_Stamina,
        Sprite_Check,
        Detail,						
        Checkbox,
        BTN,			
    }

    GridItem_AttackList_Info _info;

    public GridItem_AttackList_Info Info
    {
        get
        {
            return this._info;
        }
    }

    /// <summary>
    /// Cached in BindEvents; its name identifies the tutorial step cleared on attack.
    /// </summary>
    public UIButton m_uiButtonBTN;

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        BindEvent<UIButton>(Components.Detail, new EventDelegate.Callback(this.Click_Detail));
        BindEvent<UIButton>(Components.Checkbox, new EventDelegate.Callback(this.Click_CheckBox));
        BindEvent<UIButton>(Components.BTN, new EventDelegate.Callback(this.Click_BTN));
        BindEvent<UIButton>(Components.DuringBattle, new EventDelegate.Callback(this.Click_DuringBattle));

        m_uiButtonBTN = this.GetControl<UIButton>(Components.BTN);
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        _info = obj[1] as GridItem_AttackList_Info;
        if(_info == null)
            return;
        
        MonsterInfoData mondata = MonsterInfo.Find(_info.Kind);
        if (mondata != null)
        {
            // The label reads "Lv.<level> <name>" with the localized monster name.
            SetText(Components.Label_Contetns01, string.Format("Lv.{0} {1}", mondata.Level, NTextManager.Instance.GetText(mondata.Name)));
        }

        MonsterFleetInfoData flData = MonsterFleetInfo.Find(_info.Kind);
        if (flData != null)
        {
            // Counts only positive ship kinds, so kinds 3, 0 and 5 give 2 warships.
            int shipKindFilter = 0;
            for (int i = 0; i < flData.ShipKindLength; ++i)
            {
                if (flData.GetShipKind(i) > 0)
                    ++shipKindFilter;
            }
            SetText(Components.Label_KindInfo01, string.Format("{0} : {1}", NTextManager.Instance.GetText("UI_TITLE_WARSHIP"), shipKindFilter));
        }

        // Grays the attack button when the monster is more than one level past the highest kill;
        // with KillMonsterLevel 4, level 6 is gray and level 5 is not.
        if (mondata != null && NrTSingleton<User>.Instance.KillMonsterLevel + 1 < mondata.Level)
        {
            UISprite attackBtnSprite = this.GetControl<UISprite>(Components.Attact_btn_bg);
            attackBtnSprite.gray = true;
        }

        // For example, with KillMonsterLevel 4 and the constant 3, a level 4 monster is checked
        // and a level 5 one is not; with the constant at 10, level 5 is checked too. This only
        // ever sets Check to true.
        if (mondata != null && ((NrTSingleton<User>.Instance.KillMonsterLevel >= mondata.Level) ||   // 이미 죽여서 처음 아니거나 처음조건이 꺼져있거나 처음조건이 켜져있더라도 사냥조건2단계 이하일때!
            (((Datas.ConstInfo.BattleDoesnotRequiredFirstkillLevel >= mondata.Level) && (NrTSingleton<User>.Instance.KillMonsterLevel + 1 >= mondata.Level)))))
        {
            _info.Check = true;						
        }
        SetText(Components.Label_Attact, NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"));	
        SetText(Components.Label_AutoBattle, NTextManager.Instance.GetText("UI_MONSTER_INFO_AUTO_SELECT"));			
        SetText(Components.Label_Attact_Stamina, string.Format("{0}", Datas.ConstInfo.StaminaSailingForMonsterAttack)); 			
        SetActive(Components.Sprite_Check, _info.Check);			
        SetActive(Components.DuringBattle, _info.IsBattle);
    }

    void Click_Detail()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        var dlg = UIFormManager.Instance.OpenUIForm<Popup_Monster_Detail>("popup_Monster_Detail", "UI Root", true);			
        if (dlg != null)
        {
            dlg.SetMonster(_info.Kind);
        }
    }

    /// <summary>
    /// The name label is redrawn before the toggle check.
    /// </summary>
    void Click_CheckBox()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        MonsterInfoData mondata = MonsterInfo.Find(_info.Kind);
        if (mondata != null)
        {
            SetText(Components.Label_Contetns01, string.Format("Lv.{0} {1}", mondata.Level, NTextManager.Instance.GetText(mondata.Name)));
        }
        if (mondata == null)
            return;
        // With the constant at 3 and KillMonsterLevel 4, clicking a level 5 row shows the
        // first-kill popup with 5 instead of toggling, while a level 4 row toggles.
        if ((Datas.ConstInfo.BattleDoesnotRequiredFirstkillLevel < mondata.Level) &&		// 자동선택 조건이 켜져있고
            (NrTSingleton<User>.Instance.KillMonsterLevel < mondata.Level))						// 아직 처음 죽이는 몹이 아니라면!
        {
            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            alarmDlg.Set(string.Format(NTextManager.Instance.GetText("UI_FIELD_MESSAGE_MONSTER_FIRSTKILL_FORMAT"), mondata.Level), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
        }
        else
        {
            _info.Check = !_info.Check;
            SetActive(Components.Sprite_Check, _info.Check);
        }
    }

    /// <summary>
    /// Only informs the player; the row stays unchanged.
    /// </summary>
    void Click_DuringBattle()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
        alarmDlg.Set(NTextManager.Instance.GetText("ERROR_UI_MONSTER_OCCUPATION"), "Round_Alarm",  UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
    }

    /// <summary>
    /// Guards run in order, and each failure returns before the organization dialog opens; the
    /// stamina, fleet and level failures also reset the current tutorial guide.
    /// </summary>
    void Click_BTN()
    {
        // Blocked when the row's Kind equals KillMonsterLevel + 1 while IsAlreadyManualBattle
        // finds a return move under way.
        if (_info.Kind == NrTSingleton<User>.Instance.KillMonsterLevel + 1 && IsAlreadyManualBattle())
        {
            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            alarmDlg.Set(string.Format(NTextManager.Instance.GetText("ERROR_MULTIPLE_MANUALBATTLE"), NrTSingleton<User>.Instance.KillMonsterLevel + 1), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            return;
        }

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

        //스테미너 체크
        if (MessageBoxDlg.Check_Stamina_MonsterAttack() != true)
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            return;
        }

        if (!MessageBoxDlg.Check_CreateFleet())
        {
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            return;
        }

        MonsterInfoData monsterInfo = MonsterInfo.Find(this._info.Kind);
        if(monsterInfo == null)
            return;

        //강제진행 레벨체크
        if (monsterInfo.Level > NrTSingleton<User>.Instance.KillMonsterLevel + 1)
        {
            // The message reports monsterInfo.Level - 1, the kill level the player must reach
            // first.
            PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            alarmDlg.Set(string.Format(NTextManager.Instance.GetText("UI_FIELD_MESSAGE_MONSTER_CONDITION_FORMAT"), monsterInfo.Level - 1), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            return;
        }

        // Event monsters cost tickets: a shortfall shows a popup, and otherwise a confirm box must
        // be accepted before the organization dialog opens.
        if (monsterInfo.EventItemKind > 0 && monsterInfo.EventItemCount > 0)
        {
            ItemInfoData itemInfo = ItemInfo.Find(monsterInfo.EventItemKind);
            if (itemInfo != null && NrTSingleton<Inventory>.Instance.GetItemKindNum(monsterInfo.EventItemKind) < monsterInfo.EventItemCount)
            {
                // Shortfall shown to the player: needing 3 tickets while holding 1 reports 2.
                int count = monsterInfo.EventItemCount - NrTSingleton<Inventory>.Instance.GetItemKindNum(monsterInfo.EventItemKind);
                PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                alarmDlg.Set(string.Format(NTextManager.Instance.GetText("UI_EVENT_MONSTER_MESSAGE_ENOUGHTICKET"), NTextManager.Instance.GetText(itemInfo.Name), count), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                return;
            }
            string monsterName = string.Format("{0}{1} {2}", PublicUIMethod.GetLevelString(), monsterInfo.Level, NTextManager.Instance.GetText(monsterInfo.Name));
            MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
            dlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE")
                , string.Format(NTextManager.Instance.GetText("UI_EVENT_MONSTER_MESSAGE_CONSUMETICEKT"), monsterName, NTextManager.Instance.GetText(itemInfo.Name), monsterInfo.EventItemCount, NrTSingleton<Inventory>.Instance.GetItemKindNum(monsterInfo.EventItemKind))
                , NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), delegate ()
                {
                    NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, "Button_Attack");

                    AttackOrganizationDlg.OpenUI(delegate (DEFINE.GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
                    {
                        var monsterDlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Monster>("AttackOrganizationDlg", "UI Root", true);
                        if (monsterDlg != null)
                        {
                            // This path passes _info.Kind as the monster argument.
                            monsterDlg.SetUI_Monster(side, _info.Kind, monsterInfo.Level, _info.Check, data);
                        }
                    }, new AttackOrganizationData(Datas.eATTACK_MODE.BATTLE));
                }
                , NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), delegate ()
                {
                }, MessageBoxDlg.DlgTypeFlag.None);
            return;
        }

        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, "MonsterInfo_Dlg", m_uiButtonBTN.name);
        AttackOrganizationDlg.OpenUI(delegate (DEFINE.GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data)
        {
            var dlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Monster>("AttackOrganizationDlg", "UI Root", true);
            if (dlg != null)
            {
                // This path passes _info.Index as the monster argument, along with the row's
                // auto-select flag.
                dlg.SetUI_Monster(side, _info.Index, monsterInfo.Level, _info.Check, data);
            }
        }, new AttackOrganizationData(Datas.eATTACK_MODE.BATTLE));
    }

    /// <summary>
    /// Scans the territory's field work entries, skipping nulls, for a MOVE command owned by the
    /// local user. It returns true at the first such entry whose move type is BACK_CAMP or
    /// BACK_CAMP_HELPDEFENCE.
    /// </summary>
    bool IsAlreadyManualBattle()
    {
        var itr = NrTSingleton<Territory>.Instance.FieldWorkDic.GetEnumerator();

        while (itr.MoveNext())
        {
            var item = itr.Current.Value;
            if (item == null)
                continue;

            if (item.userID != NrTSingleton<User>.Instance.UID || item.commandType != (int)TB_COMMAND.MOVE)
                continue;

            if (item.moveType == (int)TB_MOVE.BACK_CAMP || item.moveType == (int)TB_MOVE.BACK_CAMP_HELPDEFENCE)
                return true;
        }

        return false;
    }
}
