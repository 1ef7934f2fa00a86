/*
 * Shows one battle-report mail as a dialog and handles the actions offered on it. After
 * BindUIControls has captured the layout origins, SetBattleMail stores the mail's title and
 * contents and fills the dialog in order: the opposing panel, the lock state, the own-side panel,
 * the resource rows, the header and the phase results. Both panels run before the phase results
 * because they write the destroyed-aircraft strings that SetPhaseResult formats. SetBattleMail
 * also stores the report's flat data and a playback speed on the user's mail box, where
 * SceneChange later reads the data to start a replay. The button handlers read the stored title
 * and contents to replay, open buff or detail views, jump to map cells, lock, delete, claim
 * attachments, or share the report to guild chat.
 */
using Datas;
using DEFINE;
using FlatBuffers;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UserProfile;
using eMAIL_TYPE = DEFINE.GameDefine.eMAIL_TYPE;
using eMAIL_CATEGORY = DEFINE.GameDefine.eMAIL_CATEGORY;
using eBATTLE_TYPE = DEFINE.GameDefine.eBATTLE_TYPE;
using eRESOURCE_TYPE = DEFINE.GameDefine.eRESOURCE_TYPE;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// A UIForm whose controls are looked up through the Components enum. Most handlers cast the stored
/// title and contents to the battle mail types, so the class relies on SetBattleMail having run
/// first.
/// </summary>
public class Mail_BattleReportDlg : UIForm
{
    /// <summary>
    /// Keys for the child controls bound by BindControl&lt;Components&gt;. Every GetControl,
    /// GetGameObject, SetText, SetActive and SetSprite call in this class looks a control up by one
    /// of these members. Indices 01 and 02 are the own-side panel and the opposing panel. In the
    /// resource rows, _00 is the viewer's own amount and _01 is the side total.
    /// </summary>
    public enum Components
    {
        Label_MainTitle,
        Button_x,
        Sprite_Victory,
        Sprite_Lose,
        Button_Wastebasket,
        Button_Share,
        Button_Lock,
        Button_Unlock,
        Button_Battle_AIR,
        Sprite_AIR_Victory,
        Sprite_AIR_Defeat,
        Sprite_AIR_Skip,
        Sprite_AIR_Draw,
        Label_BattleAIR_Victory,
        Label_BattleAIR_Draw,
        Label_BattleAIR_Defeat,
        Button_Battle_SEA,
        Sprite_SEA_Victory,
        Sprite_SEA_Defeat,
        Sprite_SEA_Skip,
        Sprite_SEA_Draw,
        Button_Battle_LANDING,
        Sprite_LANDING_Victory,
        Sprite_LANDING_Defeat,
        Sprite_LANDING_Skip,
        Sprite_LANDING_Draw,
        Button_Battle_Exception,
        Button_Battle_STRIKE,
        Sprite_STRIKE_Victory,
        Sprite_STRIKE_Defeat,
        Button_Battle_RAID,
        Sprite_RAID_Victory,
        Sprite_RAID_Defeat,
        Label_Lord_Level_01,
        Label_Lord_Name_01,
        Label_Carrier_Name_01,
        Label_Carrier_Durability_01,
        Label_Fighting_Power_01,
        Label_Coordinate_Battle_01,
        Sprite_Mail_Lord_01,
        Texture_Mail_Lord_01,
        Button_Coordinate_01,
        Label_Lord_Level_02,
        Label_Lord_Name_02,
        Label_Carrier_Name_02,
        Label_Carrier_Durability_02,
        Label_Fighting_Power_02,
        Label_Coordinate_Battle_02,
        Sprite_Mail_Lord_02,
        Texture_Mail_Lord_02,
        Button_Coordinate_02,
        Label_Ship_Title,
        Label_Ship_State,
        Label_Ship_Figure_Our,
        Label_Ship_Figure_Enemy,
        Label_Ground_Title,
        Label_Ground_State,
        Label_Ground_Figure_Our,
        Label_Ground_Figure_Enemy,
        Label_Combat_Title,
        Label_Combat_State,
        Label_Combat_Figure_Our,
        Label_Combat_Figure_Enemy,
        Label_Resources_Title,
        Label_Resources_Number_01_00,
        Label_Resources_Number_01_01,
        Label_Resources_Number_02_00,
        Label_Resources_Number_02_01,
        Label_Resources_Number_03_00,
        Label_Resources_Number_03_01,
        Label_Resources_Number_04_00,
        Label_Resources_Number_04_01,
        Booty,
        Sprite_Booty_Icon_01,
        Label_Booty_Name_01,
        Buttons,
        Button_Replay,
        Button_BuffInfo,
        Button_Detail,
        Sprite_Replay_Bg,
        Sprite_Box_01,
        Label_Replay_Name,
        Back_Collider
    }

    /// <summary>
    /// Background sprite behind the report body. SetMailTopInfo sets its height either to
    /// _backBoxOrignHeight or to 93 less than that, depending on whether the booty row is shown.
    /// </summary>
    private UISprite backBox;

    /// <summary>
    /// Local y of the food amount label, captured once in BindUIControls before any layout shift.
    /// Open and SetResourceInfo always compute the label's position from this value and never from
    /// its current position, so repeated fills never add up their offsets.
    /// </summary>
    private float _foodOrignY1;

    /// <summary>
    /// Captured origin y of the iron amount label. It is handled exactly like the food origin.
    /// </summary>
    private float _ironOrignY2;

    /// <summary>
    /// Captured origin y of the oil amount label. It is handled exactly like the food origin.
    /// </summary>
    private float _oilOrignY3;

    /// <summary>
    /// Captured origin y of the silver amount label. It is handled exactly like the food origin.
    /// </summary>
    private float _silverOrignY4;

    /// <summary>
    /// Height of backBox as authored, read in BindUIControls. SetMailTopInfo restores it, or
    /// subtracts 93 from it, on every fill.
    /// </summary>
    private int _backBoxOrignHeight;

    /// <summary>
    /// True when the report has more than two participants in total. SetUserInfo sets it,
    /// SetBattleMail clears it at the start of each fill, and while it is true Click_Replay returns
    /// before starting a replay.
    /// </summary>
    private bool _isRally;

    /// <summary>
    /// Set only by the claim-attachments choice in the delete prompt of Click_Wastebasket. Nothing
    /// in this class clears it, so once set it stays true for this dialog instance.
    /// </summary>
    private bool _bDeleteMailAfterAppending;

    private Vector2 _Pos0 = Vector2.zero;

    /// <summary>
    /// Map cell of the own-side leader, written by SetUserInfo. Click_Coordinate_01 moves to it,
    /// with y used as the field z coordinate.
    /// </summary>
    private Vector2 _Pos1 = Vector2.zero;

    /// <summary>
    /// Map cell of the opposing leader, written by SetEnemyInfo or SetEnemyInfo_Gap.
    /// Click_Coordinate_02 moves to it. If neither method runs for the current mail, it keeps its
    /// earlier value.
    /// </summary>
    private Vector2 _Pos2 = Vector2.zero;

    private Vector2 _Pos3 = Vector2.zero;

    private Vector2 _Pos4 = Vector2.zero;

    /// <summary>
    /// Own side's destroyed-aircraft count as text, written by SetUserInfo. SetPhaseResult shows it
    /// in the air-phase label when the viewer is the defender. It is empty until the first fill.
    /// </summary>
    private string ourRemoveAircraftCount = string.Empty;

    /// <summary>
    /// Opposing side's destroyed-aircraft count as text. SetEnemyInfo writes the real count, while
    /// SetEnemyInfo_Gap writes the localized question-mark text instead. SetPhaseResult shows it
    /// when the viewer is the attacker.
    /// </summary>
    private string enemyRemoveAircaftCount = string.Empty;

    /// <summary>
    /// Stored as the interface type. SetBattleMail assigns MailTitle_Battle here, and most methods
    /// cast it back with 'as' and use the result directly.
    /// </summary>
    private IMailTitle _title
    {
        get;
        set;
    }

    /// <summary>
    /// Stored as the interface type. SetBattleMail assigns MailContents_Battle here, and the
    /// replay, detail and buff handlers cast it back.
    /// </summary>
    private IMailContents _contents
    {
        get;
        set;
    }

    /// <summary>
    /// Read-only view of _bDeleteMailAfterAppending, so that code outside this class can delete the
    /// mail once the requested attachments have been received.
    /// </summary>
    public bool DeleteMailAfterAppending
    {
        get { return _bDeleteMailAfterAppending; }
    }

    /// <summary>
    /// Binds the controls, then records the resting y of the four first-column resource labels and
    /// the box height. This must run before Open or SetResourceInfo, because both write positions
    /// computed from these values.
    /// </summary>
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
        _foodOrignY1 = GetGameObject(Components.Label_Resources_Number_01_00).transform.localPosition.y;
        _ironOrignY2 = GetGameObject(Components.Label_Resources_Number_02_00).transform.localPosition.y;
        _oilOrignY3 = GetGameObject(Components.Label_Resources_Number_03_00).transform.localPosition.y;
        _silverOrignY4 = GetGameObject(Components.Label_Resources_Number_04_00).transform.localPosition.y;
        backBox = GetControl<UISprite>(Components.Sprite_Box_01);
        _backBoxOrignHeight = backBox.height;
    }

    /// <summary>
    /// Both the Lock and the Unlock button route to Click_Lock, which toggles the state. The back
    /// collider closes the dialog when the empty space around it is clicked.
    /// </summary>
    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_x, Click_Exit);
        BindEvent<UIButton>(Components.Button_Replay, Click_Replay);
        BindEvent<UIButton>(Components.Button_BuffInfo, Click_Buff);
        BindEvent<UIButton>(Components.Button_Detail, Click_Detail);
        BindEvent<UIButton>(Components.Button_Coordinate_01, Click_Coordinate_01);
        BindEvent<UIButton>(Components.Button_Coordinate_02, Click_Coordinate_02);
        BindEvent<UIButton>(Components.Button_Wastebasket, Click_Wastebasket);
        BindEvent<UIButton>(Components.Button_Share, Click_Share);
        BindEvent<UIButton>(Components.Button_Unlock, Click_Lock);
        BindEvent<UIButton>(Components.Button_Lock, Click_Lock);
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
    }

    private void OnClick_EmptySpace()
    {
        Close();
    }

    /// <summary>
    /// After the base open, moves each first-column resource label back to its captured y. This
    /// undoes the 15-unit downward shift that SetResourceInfo may have applied for an earlier mail,
    /// so a reused dialog starts from the authored layout.
    /// </summary>
    public override void Open()
    {
        base.Open();
        Vector3 foodPos = GetGameObject(Components.Label_Resources_Number_01_00).transform.localPosition;
        foodPos.y = _foodOrignY1;
        GetGameObject(Components.Label_Resources_Number_01_00).transform.localPosition = foodPos;
        Vector3 ironPos = GetGameObject(Components.Label_Resources_Number_02_00).transform.localPosition;
        ironPos.y = _ironOrignY2;
        GetGameObject(Components.Label_Resources_Number_02_00).transform.localPosition = ironPos;
        Vector3 oilPos = GetGameObject(Components.Label_Resources_Number_03_00).transform.localPosition;
        oilPos.y = _oilOrignY3;
        GetGameObject(Components.Label_Resources_Number_03_00).transform.localPosition = oilPos;
        Vector3 silverPos = GetGameObject(Components.Label_Resources_Number_04_00).transform.localPosition;
        silverPos.y = _silverOrignY4;
        GetGameObject(Components.Label_Resources_Number_04_00).transform.localPosition = silverPos;
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
    }

    /// <summary>
    /// Starts a battle replay, but only for a supported battle type with a real battle id and a
    /// fight that was not a perfect victory. When the fight was a perfect victory, an alarm is
    /// shown instead. For an unsupported battle type, a confirm message box is shown instead.
    /// </summary>
    public void Click_Replay(GameObject pSender)
    {
        // The watch request is sent before any guard below. It therefore goes out even when the
        // rally or investigation checks return without replaying.
        ReplayWatchQuestComplete();

        if (_isRally)
            return;

        // Investigation mails never replay. SetBattleMail also greys the replay button for these
        // two mail types.
        if (_title.mailType == eMAIL_TYPE.Invest || _title.mailType == eMAIL_TYPE.DefInvest)
            return;

        // StrikeDefense mails need special handling: isStrike changes the perfect-victory test and
        // is passed to the replay as ReplayManager.IsStrike.
        bool isStrike = _title.mailType == eMAIL_TYPE.StrikeDefense;

        // Both tutorial steps are reported on every replay click that gets this far, with the
        // dialog and button object names as context.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.REPLAY_RESOURCE, base.gameObject.name, pSender.name);
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.REPLAY_EMPIRE, base.gameObject.name, pSender.name);

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        MailContents_Battle mailContents_Battle = _contents as MailContents_Battle;
        MailTitle_Battle mailTitle_Battle = _title as MailTitle_Battle;

        // Only the battle types listed here can be replayed. Any other type, such as scouting,
        // transport or supply, falls to the default branch and shows the not-supported message.
        switch ((eBATTLE_TYPE)mailTitle_Battle.titleInfo.BattleType)
        {
            case eBATTLE_TYPE.PlayerCarrier:
            case eBATTLE_TYPE.PlayerCarrierDef:
            case eBATTLE_TYPE.ResourceOccupy:
            case eBATTLE_TYPE.ResourceDefense:
            case eBATTLE_TYPE.TradeCityOccupy:
            case eBATTLE_TYPE.TradeCityDefense:
            case eBATTLE_TYPE.AssaultCarrier:
            case eBATTLE_TYPE.AssaultCarrier2:
            case eBATTLE_TYPE.GuildWarHQ:
            case eBATTLE_TYPE.GuildWarHQDef:
            case eBATTLE_TYPE.TradeCityAirstrike:
            case eBATTLE_TYPE.TradeCityAirstrikeDefense:
            case eBATTLE_TYPE.TradeCityAirstrike_2:
            case eBATTLE_TYPE.TradeCityAirstrikeDefense_2:
            case eBATTLE_TYPE.AssaultCarrierAirstrike:
            case eBATTLE_TYPE.AssaultCarrierAirstrikeDefense:
            case eBATTLE_TYPE.AssaultCarrierAirstrike_2:
            case eBATTLE_TYPE.AssaultCarrierAirstrikeDefense_2:
            case eBATTLE_TYPE.GuildWarCarrierAirstrike:
            case eBATTLE_TYPE.GuildWarCarrierAirstrikeDefense:
            case eBATTLE_TYPE.GuildWarCarrierAirstrike_2:
            case eBATTLE_TYPE.GuildWarCarrierAirstrikeDefense_2:
                if (mailContents_Battle != null)
                {
                    // A battle id of 0 means there is no recorded battle, so the method leaves the
                    // switch silently.
                    if (mailContents_Battle.battleInfo.BattleID == 0)
                    {
                        break;
                    }

                    // Adds up LostBattlePower for each side. For example, attacker losses of 300
                    // and 0 give 300, and defender losses of 0 give 0.
                    long totalVanquishCount = 0L;
                    long totalBeVanquisedCount = 0L;

                    var attackerUsers = mailContents_Battle.FindUsers(true);
                    for (int i = 0; i < attackerUsers.Count; i++)
                        totalVanquishCount += attackerUsers[i].LostBattlePower;

                    var defenderUsers = mailContents_Battle.FindUsers(false);
                    for (int i = 0; i < defenderUsers.Count; i++)
                        totalBeVanquisedCount += defenderUsers[i].LostBattlePower;

                    // A fight counts as a perfect victory when neither side lost any battle power.
                    // For AssaultCarrier types it also counts when the first defender had no
                    // ships. For strike mails it also counts when the first defender had no
                    // squadrons. Both of these checks read Defenders[0], so they need at least one
                    // defender.
                    bool isPerfectVic = false;

                    if (totalVanquishCount == 0 && totalBeVanquisedCount == 0)
                    {
                        isPerfectVic = true;
                    }
                    else if (mailTitle_Battle.titleInfo.BattleType == (int)eBATTLE_TYPE.AssaultCarrier ||
                             mailTitle_Battle.titleInfo.BattleType == (int)eBATTLE_TYPE.AssaultCarrier2)
                    {
                        JsonBattle.BATTLE_RESULT leader = mailContents_Battle.battleInfo.Defenders[0];

                        if (leader.Ship.Count <= 0)
                        {
                            isPerfectVic = true;
                        }
                    }
                    else if (isStrike)
                    {
                        JsonBattle.BATTLE_RESULT leader = mailContents_Battle.battleInfo.Defenders[0];

                        if (leader.Squadrons.Count <= 0)
                        {
                            isPerfectVic = true;
                        }
                    }

                    // A perfect victory shows an alarm instead of a replay and leaves the switch
                    // before SceneChange starts.
                    if (isPerfectVic == true)
                    {
                        PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
                        if (popUpAlarmDlg != null)
                        {
                            popUpAlarmDlg.Set(NTextManager.Instance.GetText("UI_MESSAGE_PERPECT_VICTORY"), "Round_Alarm");
                        }

                        break;
                    }

                    // SceneChange runs as a coroutine on this component, so StopAllCoroutines in
                    // Click_Detail can cancel it before it loads the replay scene.
                    StartCoroutine(SceneChange(isStrike));
                }
                break;
            default:
                {
                    // Gets the shared message box instead of opening it through OpenUIForm, sets a
                    // single confirm button, then opens it explicitly.
                    MessageBoxDlg messageBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
                    messageBoxDlg.Set(string.Empty, NTextManager.Instance.GetText("UI_MAIL_NO_SUPPORT_REPLAY"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null);
                    messageBoxDlg.Open();
                }
                break;
        }
    }

    /// <summary>
    /// Opens the buff dialog for this report. The third argument is true only for Invest and
    /// DefInvest mails, and the viewer's side comes from IsAttacker.
    /// </summary>
    private void Click_Buff()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);

        MailContents_Battle mail = _contents as MailContents_Battle;
        MailTitle_Battle battle = _title as MailTitle_Battle;

        if (battle.mailType == eMAIL_TYPE.Invest || battle.mailType == eMAIL_TYPE.DefInvest)
        {
            UIFormManager.Instance.GetUIForm<MailBattleDetailBuffNDlg>("MailBattleDetailBuffNDlg_2", "UI Root").Open(mail, battle.IsAttacker(), true);
        }
        else
        {
            UIFormManager.Instance.GetUIForm<MailBattleDetailBuffNDlg>("MailBattleDetailBuffNDlg_2", "UI Root").Open(mail, battle.IsAttacker(), false);
        }
    }

    /// <summary>
    /// Stops every coroutine on this component, including an earlier detail routine or a pending
    /// SceneChange, before starting a new detail routine.
    /// </summary>
    private void Click_Detail()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        StopAllCoroutines();
        StartCoroutine(Click_DetailRoutine());
    }

    /// <summary>
    /// Shows the loading spinner, waits one frame so it can appear, then opens the detail dialog
    /// with the same investigation flag as Click_Buff. After another frame it hides the spinner. If
    /// the detail dialog cannot be opened, only the spinner is shown and hidden.
    /// </summary>
    private IEnumerator Click_DetailRoutine()
    {
        var contents = _contents as MailContents_Battle;
        var title = _title as MailTitle_Battle;

        PublicUIMethod.ShowLoadingSpin(true);
        yield return null;

        Mail_BattleDetailDlg dlg = UIFormManager.Instance.OpenUIForm<Mail_BattleDetailDlg>("Mail_BattleDetailDlg", "UI Root");
        if (dlg != null)
        {
            if (title.mailType == eMAIL_TYPE.Invest || title.mailType == eMAIL_TYPE.DefInvest)
            {
                dlg.SetBattleDetail(contents, title.IsAttacker(), true);
            }
            else
            {
                dlg.SetBattleDetail(contents, title.IsAttacker(), false);
            }
        }

        yield return null;

        PublicUIMethod.ShowLoadingSpin(false);
    }

    private void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    /// <summary>
    /// Moves to the own leader's cell stored by SetUserInfo.
    /// </summary>
    private void Click_Coordinate_01()
    {
        MoveToTarget(_Pos1);
    }

    /// <summary>
    /// Moves to the opposing leader's cell stored by the enemy-info methods.
    /// </summary>
    private void Click_Coordinate_02()
    {
        MoveToTarget(_Pos2);
    }

    /// <summary>
    /// Handles deletion in three cases. With attachments, the prompt offers either deleting or
    /// claiming first. A kept (locked) mail needs a confirmation first. Any other mail is deleted
    /// at once.
    /// </summary>
    private void Click_Wastebasket()
    {
        if (this._title.hasAppendings)
        {
            // Yes deletes straight away. The second button requests the attachments and sets the
            // delete-after-claim flag; it does not delete here.
            PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("UI_MAIL_DELETE_GIFT_CONFIRM_MESSAGE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), Send_Server_DeleteMail,
                NTextManager.Instance.GetText("UI_FACEBOOK_BUTTON_GET_GIFT"), () =>
                {
                    Send_Server_GetMailAppendings();
                    _bDeleteMailAfterAppending = true;
                }, MessageBoxDlg.DlgTypeFlag.TwoButton);
        }
        else if (this._title.IsKeep)
        {
            // A kept mail is never deleted without the yes/no confirmation in PopupDeleteBox.
            this.PopupDeleteBox();
        }
        else
        {
            Send_Server_DeleteMail();
        }
    }

    /// <summary>
    /// Shares the report to guild chat after a confirmation. Mails outside the BATTLE_SUPPLY
    /// category return silently after the click sound.
    /// </summary>
    private void Click_Share()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (_title.category != eMAIL_CATEGORY.BATTLE_SUPPLY) return;

        // A player without a guild gets a one-button box whose action opens the guild list instead
        // of sharing.
        if (false == NrTSingleton<User>.Instance.HasGuild())
        {
            PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_MAIL_SHARE_FAIL_TITLE"), NTextManager.Instance.GetText("UI_MAIL_SHARE_FAIL_NOT_JOIN_GUILD"), NTextManager.Instance.GetText("UI_GUILD_CHAT_JOIN_GUILD"), Click_FindGuildList, null, null, MessageBoxDlg.DlgTypeFlag.OneButton);
            return;
        }

        PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), NTextManager.Instance.GetText("UI_MAIL_SHARE_CONFIRM_MESSAGE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), SendChat_ShareMail, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), null, MessageBoxDlg.DlgTypeFlag.TwoButton);
    }

    /// <summary>
    /// Flips the lock buttons straight away from the current IsKeep value, then asks the server for
    /// the opposite state. This method does not change _title.IsKeep, so the request lambda
    /// computes the same value whenever it runs.
    /// </summary>
    private void Click_Lock()
    {
        SetLockButton(!_title.IsKeep);

        FlatBufferBuilder _fbb = NFlatBufferBuilder.FBB;

        NFlatBufferBuilder.SendBytes<GS_MAIL_KEEP_SET_REQ>(ePACKET_ID.GS_MAIL_KEEP_SET_REQ, ePACKET_ID.GS_MAIL_KEEP_SET_ACK, () =>
        {
            return GS_MAIL_KEEP_SET_REQ.CreateGS_MAIL_KEEP_SET_REQ(_fbb, _title.mailID, !_title.IsKeep);
        }, false);
    }

    /// <summary>
    /// Plays the guild sound and opens the guild list. It is the action of the no-guild box in
    /// Click_Share.
    /// </summary>
    private void Click_FindGuildList()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_bottom_guild", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        PublicMethod.Find_GuildList();
    }

    /// <summary>
    /// 쪽지 삭제
    /// </summary>
    private void Send_Server_DeleteMail()
    {
        // The delete request takes a list, so a single mail id is wrapped in a one-element list.
        // The category enum is narrowed to a byte. The dialog closes right after the request
        // without waiting for its result.
        List<long> mailIDList = new List<long>();
        mailIDList.Add(this._title.mailID);
        HttpMail.Instance.RequestMailDeleteGet((byte)this._title.category, mailIDList);
        this.Close();
    }

    /// <summary>
    /// Requests the attachments of this mail only. The id goes into a one-element vector because
    /// the packet carries a list of mail ids. Nothing is sent when the mail has no attachments.
    /// </summary>
    private void Send_Server_GetMailAppendings()
    {
        if (_title.hasAppendings == true)
        {
            NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_MAIL_APPENDING_GET_REQ>(
                ePACKET_ID.GS_MAIL_APPENDING_GET_REQ, ePACKET_ID.GS_MAIL_APPENDING_GET_ACK,
                () =>
                {
                    long[] gArray = new long[] { _title.mailID };
                    VectorOffset _mailID_Vector = PROTOCOL.FLATBUFFERS.GS_MAIL_APPENDING_GET_REQ.CreateMailIDVector(NFlatBufferBuilder.FBB, gArray);

                    return PROTOCOL.FLATBUFFERS.GS_MAIL_APPENDING_GET_REQ.CreateGS_MAIL_APPENDING_GET_REQ(NFlatBufferBuilder.FBB, _mailID_Vector);
                }, false);
        }
    }

    private void SendChat_ShareMail()
    {
        // 거의 발생할 확률이 없지만 그래도 체크.
        if (NrTSingleton<User>.Instance.GUILDID == 0) return;

        StringBuilder shareMailBuilder = new StringBuilder();

        // Holds the battle id when the title is a battle title, and stays 0 otherwise.
        long moSeonUnserial = 0;

        MailTitle_Battle battleTitle = this._title as MailTitle_Battle;

        if (battleTitle != null)
        {
            moSeonUnserial = battleTitle.titleInfo.BattleID;
        }

        MailTitle_Recon reconTitle = this._title as MailTitle_Recon;

        // lordLevel is written as a last field only when it ends up above 0. isEntImageShow always
        // becomes a 0 or 1 field.
        bool isEntImageShow = false;
        int lordLevel = 0;

        // Each of the first four fields ends in '&', so the chat part appended later starts
        // directly after the battle id.
        shareMailBuilder.AppendFormat("{0}&", _title.mailID);                           // mailID  
        shareMailBuilder.AppendFormat("{0}&", (int)this._title.category);               // category
        shareMailBuilder.AppendFormat("{0}&", (int)this._title.mailType);               // mailType
        shareMailBuilder.AppendFormat("{0}&", moSeonUnserial);                          // moSeonUnserial

        StringBuilder chatSB = new StringBuilder();

        // Only these five mail types fill the chat part. For any other type, or a battle type not
        // listed below, chatSB stays empty and the string ends in "battleId&&0".
        switch (this._title.mailType)
        {
            case eMAIL_TYPE.Battle:
            case eMAIL_TYPE.DefendBattle:
            case eMAIL_TYPE.StrikeDefense:
            case eMAIL_TYPE.Invest:
            case eMAIL_TYPE.DefInvest:
                {
                    if (battleTitle != null)
                    {
                        string body = string.Empty;

                        switch ((eBATTLE_TYPE)battleTitle.titleInfo.BattleType)
                        {
                            // 거점전
                            case eBATTLE_TYPE.PlayerCarrier:
                            case eBATTLE_TYPE.AssaultCarrier:
                                {
                                    // The text key is placed in the parameter as it is, without
                                    // being localized here. The chat part is the key, an '&', and
                                    // then a name.
                                    body = battleTitle.titleInfo.IsWin ? "UI_MAIL_SHARE_ATTACK_SUCCESS_CHAT" : "UI_MAIL_SHARE_ATTACK_FAIL_CHAT";

                                    chatSB.AppendFormat("{0}&", body);

                                    // A name starting with '@' is sent as it is, and the lord
                                    // level is recorded. Any other name is merged with the guild
                                    // name, and lordLevel stays 0, so no level field is added.
                                    if (battleTitle.titleInfo.LordName.IndexOf('@') == 0)
                                    {
                                        lordLevel = Convert.ToInt32(battleTitle.titleInfo.LordLevel);
                                        chatSB.Append(battleTitle.titleInfo.LordName);
                                    }
                                    else
                                    {
                                        chatSB.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(battleTitle.titleInfo.GuildName, battleTitle.titleInfo.LordName));
                                    }
                                }
                                break;
                            case eBATTLE_TYPE.PlayerCarrierDef:
                            case eBATTLE_TYPE.AssaultCarrier2:
                                {
                                    body = battleTitle.titleInfo.IsWin ? "UI_MAIL_SHARE_DEFEND_SUCCESS_CHAT" : "UI_MAIL_SHARE_DEFEND_FAIL_CHAT";

                                    chatSB.AppendFormat("{0}&", body);

                                    if (battleTitle.titleInfo.LordName.IndexOf('@') == 0)
                                    {
                                        lordLevel = Convert.ToInt32(battleTitle.titleInfo.LordLevel);
                                        chatSB.Append(battleTitle.titleInfo.LordName);
                                    }
                                    else
                                    {
                                        chatSB.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(battleTitle.titleInfo.GuildName, battleTitle.titleInfo.LordName));
                                    }
                                }
                                break;
                            // 특산지 점령전
                            case eBATTLE_TYPE.TradeCityOccupy:
                                {
                                    // For trade city battles the image flag is set and the city
                                    // name comes from the table. A single space is sent when the
                                    // city kind is not found, so the name field is never empty.
                                    isEntImageShow = true;

                                    body = battleTitle.titleInfo.IsWin ? "UI_MAIL_SHARE_OCCUPY_SUCCESS_CHAT" : "UI_MAIL_SHARE_OCCUPY_FAIL_CHAT";

                                    chatSB.AppendFormat("{0}&", body);
                                    TradecityInfoData tradecityTable = TradecityInfo.Find(battleTitle.titleInfo.TradeCityKind);
                                    if (tradecityTable != null)
                                    {
                                        chatSB.Append(tradecityTable.Name);
                                    }
                                    else
                                    {
                                        chatSB.Append(" ");
                                    }
                                }
                                break;
                            // 특산지 방어전
                            case eBATTLE_TYPE.TradeCityDefense:
                                {
                                    isEntImageShow = true;

                                    body = battleTitle.titleInfo.IsWin ? "UI_MAIL_SHARE_DEFEND_SUCCESS_CHAT" : "UI_MAIL_SHARE_DEFEND_FAIL_CHAT";

                                    chatSB.AppendFormat("{0}&", body);
                                    TradecityInfoData tradecityTable = TradecityInfo.Find(battleTitle.titleInfo.TradeCityKind);
                                    if (tradecityTable != null)
                                    {
                                        chatSB.Append(tradecityTable.Name);
                                    }
                                    else
                                    {
                                        chatSB.Append(" ");
                                    }
                                }
                                break;
                            // 연맹 본진전
                            case eBATTLE_TYPE.GuildWarHQ:
                                {
                                    // The image flag is set. When the name does not start with
                                    // '@', the text key below is sent as the name instead of the
                                    // lord's name.
                                    isEntImageShow = true;
                                    body = battleTitle.titleInfo.IsWin ? "UI_MAIL_SHARE_ATTACK_SUCCESS_CHAT" : "UI_MAIL_SHARE_ATTACK_FAIL_CHAT";

                                    chatSB.AppendFormat("{0}&", body);

                                    if (battleTitle.titleInfo.LordName.IndexOf('@') == 0)
                                    {
                                        chatSB.Append(battleTitle.titleInfo.LordName);
                                    }
                                    else
                                    {
                                        chatSB.AppendFormat("{0}", "BUILDING_GUILD_KIND_1401_NAME");
                                    }
                                }
                                break;
                            // 연맹 본진 방어
                            case eBATTLE_TYPE.GuildWarHQDef:
                                {
                                    isEntImageShow = true;
                                    body = battleTitle.titleInfo.IsWin ? "UI_MAIL_SHARE_DEFEND_SUCCESS_CHAT" : "UI_MAIL_SHARE_DEFEND_FAIL_CHAT";

                                    chatSB.AppendFormat("{0}&", body);

                                    if (battleTitle.titleInfo.LordName.IndexOf('@') == 0)
                                    {
                                        chatSB.Append(battleTitle.titleInfo.LordName);
                                    }
                                    else
                                    {
                                        chatSB.AppendFormat("{0}", "BUILDING_GUILD_KIND_1401_NAME");
                                    }
                                }
                                break;
                            // 정찰
                            case eBATTLE_TYPE.PlayerCarrierConnect:
                                {
                                    // Scouting always sends the scout key, whatever IsWin says.
                                    // The name rule is the same as for carrier battles, but no
                                    // level is recorded here.
                                    chatSB.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");

                                    if (battleTitle.titleInfo.LordName.IndexOf('@') == 0)
                                    {
                                        chatSB.Append(battleTitle.titleInfo.LordName);
                                    }
                                    else
                                    {
                                        chatSB.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(battleTitle.titleInfo.GuildName, battleTitle.titleInfo.LordName));
                                    }
                                }
                                break;
                            // 정찰
                            case eBATTLE_TYPE.AssaultCarrierConnect:
                                {
                                    chatSB.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");

                                    if (battleTitle.titleInfo.LordName.IndexOf('@') == 0)
                                    {
                                        chatSB.Append(battleTitle.titleInfo.LordName);
                                    }
                                    else
                                    {
                                        chatSB.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(battleTitle.titleInfo.GuildName, battleTitle.titleInfo.LordName));
                                    }
                                }
                                break;
                            // 본진 정찰
                            case eBATTLE_TYPE.GuildWarHQConnect:
                                {
                                    chatSB.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");
                                    // Unlike the other cases, this name is localized here: the
                                    // building name key is built from TradeCityKind and then
                                    // merged with the guild name.
                                    chatSB.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(battleTitle.titleInfo.GuildName, NTextManager.Instance.GetText(string.Format("BUILDING_GUILD_KIND_{0}_NAME", battleTitle.titleInfo.TradeCityKind))));
                                }
                                break;
                            // 자원점령
                            case eBATTLE_TYPE.ResourceOccupy:
                                {
                                    isEntImageShow = false;
                                    // Resource battles record the resource level in the optional
                                    // last field and send the resource type name in place of a
                                    // player name.
                                    lordLevel = Convert.ToInt32(battleTitle.titleInfo.ResourceLevel);

                                    body = battleTitle.titleInfo.IsWin ? "UI_MAIL_SHARE_ATTACK_SUCCESS_CHAT" : "UI_MAIL_SHARE_ATTACK_FAIL_CHAT";

                                    chatSB.AppendFormat("{0}&", body);
                                    chatSB.AppendFormat("{0}", ((eRESOURCE_TYPE)battleTitle.titleInfo.ResourceType).GetResourceTypeName());
                                }
                                break;
                            // 자원방어
                            case eBATTLE_TYPE.ResourceDefense:
                                {
                                    isEntImageShow = false;
                                    lordLevel = Convert.ToInt32(battleTitle.titleInfo.ResourceLevel);

                                    body = battleTitle.titleInfo.IsWin ? "UI_MAIL_SHARE_DEFEND_SUCCESS_CHAT" : "UI_MAIL_SHARE_DEFEND_FAIL_CHAT";

                                    chatSB.AppendFormat("{0}&", body);
                                    chatSB.AppendFormat("{0}", ((eRESOURCE_TYPE)battleTitle.titleInfo.ResourceType).GetResourceTypeName());
                                }
                                break;
                            // 수송
                            case eBATTLE_TYPE.Transport:
                                {
                                    // Transport and supply also send the scout key and the merged
                                    // or '@' name, without a level.
                                    chatSB.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");

                                    if (battleTitle.titleInfo.LordName.IndexOf('@') == 0)
                                    {
                                        chatSB.Append(battleTitle.titleInfo.LordName);
                                    }
                                    else
                                    {
                                        chatSB.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(battleTitle.titleInfo.GuildName, battleTitle.titleInfo.LordName));
                                    }
                                }
                                break;
                            // 수송
                            case eBATTLE_TYPE.Supply:
                                {
                                    chatSB.AppendFormat("{0}&", "UI_MAIL_SHARE_SCOUT_SUCCESS_CHAT");

                                    if (battleTitle.titleInfo.LordName.IndexOf('@') == 0)
                                    {
                                        chatSB.Append(battleTitle.titleInfo.LordName);
                                    }
                                    else
                                    {
                                        chatSB.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(battleTitle.titleInfo.GuildName, battleTitle.titleInfo.LordName));
                                    }
                                }
                                break;
                            // 공습
                            case eBATTLE_TYPE.TradeCityAirstrike:
                            case eBATTLE_TYPE.TradeCityAirstrike_2:
                            case eBATTLE_TYPE.AssaultCarrierAirstrike:
                            case eBATTLE_TYPE.AssaultCarrierAirstrike_2:
                            case eBATTLE_TYPE.GuildWarCarrierAirstrike:
                            case eBATTLE_TYPE.GuildWarCarrierAirstrike_2:
                                {
                                    // An airstrike on a known trade city sends the city name with
                                    // the image flag set. When no city entry is found, the flag is
                                    // cleared and the sender falls back to the lord-name rule,
                                    // which records the level for '@' names.
                                    isEntImageShow = true;

                                    body = battleTitle.titleInfo.IsWin ? "UI_MAIL_SHARE_AIRSTRIKE_SUCCESS_CHAT" : "UI_MAIL_SHARE_AIRSTRIKE_FAIL_CHAT";

                                    chatSB.AppendFormat("{0}&", body);

                                    TradecityInfoData tradecityTable = TradecityInfo.Find(battleTitle.titleInfo.TradeCityKind);
                                    if (tradecityTable != null)
                                    {
                                        chatSB.Append(tradecityTable.Name);
                                    }
                                    else
                                    {
                                        isEntImageShow = false;

                                        if (battleTitle.titleInfo.LordName.IndexOf('@') == 0)
                                        {
                                            lordLevel = Convert.ToInt32(battleTitle.titleInfo.LordLevel);
                                            chatSB.Append(battleTitle.titleInfo.LordName);
                                        }
                                        else
                                        {
                                            chatSB.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(battleTitle.titleInfo.GuildName, battleTitle.titleInfo.LordName));
                                        }
                                    }
                                }
                                break;
                            // 공습 방어
                            case eBATTLE_TYPE.TradeCityAirstrikeDefense:
                            case eBATTLE_TYPE.TradeCityAirstrikeDefense_2:
                            case eBATTLE_TYPE.AssaultCarrierAirstrikeDefense:
                            case eBATTLE_TYPE.AssaultCarrierAirstrikeDefense_2:
                            case eBATTLE_TYPE.GuildWarCarrierAirstrikeDefense:
                            case eBATTLE_TYPE.GuildWarCarrierAirstrikeDefense_2:
                                {
                                    // Airstrike defenses follow the same rule as airstrike
                                    // attacks, using the defend keys.
                                    isEntImageShow = true;

                                    body = battleTitle.titleInfo.IsWin ? "UI_MAIL_SHARE_AIRSTRIKE_DEFEND_SUCCESS_CHAT" : "UI_MAIL_SHARE_AIRSTRIKE_DEFEND_FAIL_CHAT";

                                    chatSB.AppendFormat("{0}&", body);

                                    TradecityInfoData tradecityTable = TradecityInfo.Find(battleTitle.titleInfo.TradeCityKind);
                                    if (tradecityTable != null)
                                    {
                                        chatSB.Append(tradecityTable.Name);
                                    }
                                    else
                                    {
                                        isEntImageShow = false;

                                        if (battleTitle.titleInfo.LordName.IndexOf('@') == 0)
                                        {
                                            lordLevel = Convert.ToInt32(battleTitle.titleInfo.LordLevel);
                                            chatSB.Append(battleTitle.titleInfo.LordName);
                                        }
                                        else
                                        {
                                            chatSB.AppendFormat("{0}", PublicUIMethod.MergeGuildAndLordName(battleTitle.titleInfo.GuildName, battleTitle.titleInfo.LordName));
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }

                break;
        }

        // Adds the image flag as 1 or 0 and, when it is positive, the level after the chat part.
        // The level is positive only for '@' leaders, resource battles and airstrikes without a
        // known city.
        int isEntImageInt = isEntImageShow ? 1 : 0;
        shareMailBuilder.Append(chatSB.ToString());
        shareMailBuilder.AppendFormat("&{0}", isEntImageInt);
        if (lordLevel > 0)
            shareMailBuilder.AppendFormat("&{0}", lordLevel);

        FlatBufferBuilder _fbb = NFlatBufferBuilder.FBB;

        // The message vector is empty: everything a receiver gets is in the parameter vector,
        // together with the chat type byte.
        NFlatBufferBuilder.SendBytes<GS_CHAT_GUILD_SEND_REQ>(ePACKET_ID.GS_CHAT_GUILD_SEND_REQ, ePACKET_ID.GS_CHAT_GUILD_SEND_ACK, () =>
        {
            {
                byte[] _message_array = TKString.StringBytes(string.Empty);
                VectorOffset _message_Vector = GS_CHAT_GUILD_SEND_REQ.CreateMessageVector(_fbb, _message_array);

                // 연맹쪽지 공유
                byte chatTypeMailLink = 9;

                byte[] _param_array = TKString.StringBytes(shareMailBuilder.ToString());
                VectorOffset _param_Vector = GS_CHAT_GUILD_SEND_REQ.CreateParamVector(_fbb, _param_array);

                return GS_CHAT_GUILD_SEND_REQ.CreateGS_CHAT_GUILD_SEND_REQ(_fbb, chatTypeMailLink, _message_Vector, _param_Vector);
            }
        }, false);
    }

    /// <summary>
    /// Asks for a yes/no confirmation before deleting. If the message box form cannot be found,
    /// nothing happens and the mail is kept.
    /// </summary>
    private void PopupDeleteBox()
    {
        MessageBoxDlg messageBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");

        if (messageBoxDlg != null)
        {
            messageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("UI_MAIL_CONFIRM_DELETE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), Send_Server_DeleteMail, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null);
            messageBoxDlg.Open();
        }
    }

    /// <summary>
    /// 해당하는 포지션으로 이동하기
    /// </summary>
    private void MoveToTarget(Vector2 position)
    {
        if (NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(position.x, 0, position.y)))
        {
            Close();
            UIFormManager.Instance.CloseUIForm<MailListDlg>("MailListDlg");
        }
    }

    /// <summary>
    /// Fills the whole dialog for one report. title must not be null because it is read without a
    /// check. contents is later read through contents.flatBattleData, so it must not be null
    /// either.
    /// </summary>
    public void SetBattleMail(MailContents_Battle contents, MailTitle_Battle title)
    {
        if (contents != null && title != null)
        {
            _title = title;
            _contents = contents;
        }

        _title = title;
        _contents = contents;

        // The dialog is reused between mails, so the rally flag and the replay button are reset
        // first. The switch below and SetUserInfo may then disable the button again.
        _isRally = false;
        SetReplayButtonEnable(true);

        // StrikeDefense and Battle mails get the full opposing figures. Investigation mails get
        // the masked version and a grey replay button. Other mail types leave the opposing panel,
        // _Pos2 and the opposing aircraft text as they were.
        switch (title.mailType)
        {
            case eMAIL_TYPE.StrikeDefense:
            case eMAIL_TYPE.Battle:
                SetEnemyInfo(contents);
                break;
            case eMAIL_TYPE.Invest:
            case eMAIL_TYPE.DefInvest:
                SetReplayButtonEnable(false);
                SetEnemyInfo_Gap(contents);
                break;
        }

        if (contents != null && title != null)
        {
            _title = title;
            _contents = contents;
        }

        // The lock buttons follow the stored keep flag. SetUserInfo must run before
        // SetMailTopInfo, because it fills the own aircraft text used by the phase results and may
        // set _isRally.
        SetLockButton(_title.IsKeep);
        SetUserInfo(contents);
        SetResourceInfo(contents);
        SetMailTopInfo(_title as MailTitle_Battle, _contents as MailContents_Battle);

        // Exactly one of the victory and lose sprites is active, according to the title's IsWin
        // flag.
        if (title.titleInfo.IsWin)
        {
            SetActive(Components.Sprite_Victory, true);
            SetActive(Components.Sprite_Lose, false);
        }
        else
        {
            SetActive(Components.Sprite_Victory, false);
            SetActive(Components.Sprite_Lose, true);
        }

        SetText(Components.Label_Ship_Title, NTextManager.Instance.GetText("UI_TITLE_WARSHIP"));
        SetText(Components.Label_Ground_Title, NTextManager.Instance.GetText("UI_TITLE_ARMY"));
        SetText(Components.Label_Combat_Title, NTextManager.Instance.GetText("UI_TITLE_SQUADRON"));
        SetText(Components.Label_Ship_State, NTextManager.Instance.GetText("UI_BATTLEREPORT_TITLE_STATUS_SHIP"));
        SetText(Components.Label_Ground_State, NTextManager.Instance.GetText("UI_BATTLEREPORT_TITLE_STATUS_ARMY"));
        SetText(Components.Label_Combat_State, NTextManager.Instance.GetText("UI_BATTLEREPORT_TITLE_STATUS_AIRCRAFT"));

        // SceneChange reads the stored report from the mail box when a replay starts. Playback
        // speed goes back to 1 on every fill.
        NrTSingleton<User>.Instance.mailBox.CurrentFlatBattleData = contents.flatBattleData;
        NrTSingleton<User>.Instance.mailBox.Speed = 1f;

        // While the current tutorial guide has kind 46 or 47, the playback speed is 1.5 instead.
        if (NrTSingleton<TutorialManager>.Instance.CurrentGuide != null) 
        {
            if (NrTSingleton<TutorialManager>.Instance.CurrentGuide.Kind == 47 || NrTSingleton<TutorialManager>.Instance.CurrentGuide.Kind == 46) 
            {
                NrTSingleton<User>.Instance.mailBox.Speed = 1.5f;
            }
        }
    }

    /// <summary>
    /// Changes only the look of the replay button: grey sprite and grey label, or normal sprite and
    /// white label. Clicks still reach Click_Replay, which applies its own guards.
    /// </summary>
    private void SetReplayButtonEnable(bool enable)
    {
        if (enable)
        {
            GetControl<UISprite>(Components.Sprite_Replay_Bg).gray = false;
            GetControl<UILabel>(Components.Label_Replay_Name).color = Color.white;
        }
        else
        {
            GetControl<UISprite>(Components.Sprite_Replay_Bg).gray = true;
            GetControl<UILabel>(Components.Label_Replay_Name).color = Color.gray;
        }
    }

    /// <summary>
    /// Fills the own-side panel from the leader and all users of the viewer's side. Nothing is done
    /// for null contents, so the panel keeps its previous values.
    /// </summary>
    private void SetUserInfo(MailContents_Battle battleContents)
    {
        if (battleContents == null)
            return;

        // The carrier labels stay hidden unless the leader has a carrier that is found in the
        // carrier table.
        SetActive(Components.Label_Carrier_Name_01, false);
        SetActive(Components.Label_Carrier_Durability_01, false);

        MailTitle_Battle title = _title as MailTitle_Battle;
        bool isAttacker = title.IsAttacker();
        JsonBattle.BATTLE_RESULT leader = battleContents.LeaderInfo(isAttacker);

        var killInfo = battleContents.battleInfo.AttKillCount;
        var leaderList = battleContents.battleInfo.Attackers;

        if (isAttacker)
        {
            killInfo = battleContents.battleInfo.AttKillCount;
            leaderList = battleContents.battleInfo.Attackers;
        }
        else
        {
            killInfo = battleContents.battleInfo.DefKillCount;
            leaderList = battleContents.battleInfo.Defenders;
        }

        // More than two participants in total counts as a rally. For example, 2 attackers and 1
        // defender give 3, which blocks replay and greys the button.
        if (battleContents.battleInfo.Attackers.Count + battleContents.battleInfo.Defenders.Count > 2)
        {
            _isRally = true;
            SetReplayButtonEnable(false);
        }

        int totalShipCount = 0;
        int deadShipCount = 0;
        int liveShipCount = 0;
        int removeAircrafCount = 0;
        int liveAircrafCount = 0;
        long lostBattlePower = 0L;

        List<JsonBattle.BATTLE_RESULT> users = battleContents.FindUsers(isAttacker);

        int unitAircraft = 0;

        // Counts ships, aircraft and lost power over every user on this side. Aircraft with
        // durability 0 or less count as destroyed. For example, squadrons of 3 and 2 aircraft with
        // one of them destroyed give 5 aircraft, 1 destroyed and 4 alive.
        for (int i = 0; i < users.Count; i++)
        {
            totalShipCount += users[i].Ship.Count;

            for (int squad = 0; squad < users[i].Squadrons.Count; ++squad)
            {
                unitAircraft += users[i].Squadrons[squad].Aircrafts.Count;

                for (int plane = 0; plane < users[i].Squadrons[squad].Aircrafts.Count; ++plane)
                    if (users[i].Squadrons[squad].Aircrafts[plane].Durability <= 0)
                        removeAircrafCount++;
            }
            
            lostBattlePower += users[i].LostBattlePower;
        }

        liveAircrafCount += (unitAircraft - removeAircrafCount);

        // Dead ships come from the side's kill record, not from the ship lists. For example, 10
        // ships with 3 dead show as "3 / 7".
        deadShipCount = killInfo.DeadShipCount;
        liveShipCount = totalShipCount - killInfo.DeadShipCount;
        ourRemoveAircraftCount = removeAircrafCount.ToString();
        
        // The leader name is passed through AiNameInfo.Parse, merged with the guild name, and then
        // put into the localized name form.
        string lordName = Datas.AiNameInfo.Parse(leader.LordName);
        string lordNameText = string.Format(NTextManager.Instance.GetText("UI_BATTLE_REPORT_USER_NAME_FORM"), PublicUIMethod.MergeGuildAndLordName(leader.GuildName, lordName));

        string lordLevel = PublicUIMethod.GetLevelString(leader.LordLevel);

        SetText(Components.Label_Lord_Level_01, lordLevel);
        SetText(Components.Label_Lord_Name_01, lordNameText);
        SetText(Components.Label_Coordinate_Battle_01, String.Format("{0}:{1}", leader.CellX, leader.CellY));

        _Pos1.x = leader.CellX;
        _Pos1.y = leader.CellY;

        // A carrier UID of 0 or less, or a kind missing from the table, leaves the carrier labels
        // hidden.
        if (leader.Carrier.UID > 0)
        {
            CarrierInfoData tableData = CarrierInfo.Find(leader.Carrier.Kind);

            if (tableData != null)
            {
                SetActive(Components.Label_Carrier_Name_01, true);
                SetActive(Components.Label_Carrier_Durability_01, true);
                SetText(Components.Label_Carrier_Name_01, string.Format("{0} {1}", PublicUIMethod.GetTierString(tableData.Level), NTextManager.Instance.GetText(tableData.Name)));
                SetText(Components.Label_Carrier_Durability_01, string.Format(NTextManager.Instance.GetText("UI_BATTLE_REPORT_CARRIER_DURABILITY"), leader.Carrier.CurDurability, leader.Carrier.MaxRepairDurability));
            }
        }

        SetText(Components.Label_Ship_Figure_Our, string.Format("{0} / {1}", deadShipCount, liveShipCount));
        // Ground figures are dead, injured, and survived plus cave, so "5 / 2 / 30" can mean 20
        // survivors and 10 in caves.
        SetText(Components.Label_Ground_Figure_Our, string.Format("{0} / {1} / {2}", killInfo.DeadSoldierCount, killInfo.InjuriedCount, killInfo.SurvivedCount + killInfo.CaveCount));
        SetText(Components.Label_Combat_Figure_Our, string.Format("{0} / {1}", removeAircrafCount, liveAircrafCount));
        SetText(Components.Label_Fighting_Power_01, PublicUIMethod.ThousandSeparateString(lostBattlePower));
        SetProfileImage_01(leader);
    }

    /// <summary>
    /// Picks the leader picture in this order: empire flag for an id of 0 or less, boss image for
    /// '@' names, the table sprite when there is no profile path, and otherwise a downloaded
    /// texture. The texture widget is hidden first and is shown again only when a download
    /// succeeds.
    /// </summary>
    private void SetProfileImage_01(JsonBattle.BATTLE_RESULT info)
    {
        SetActive(Components.Texture_Mail_Lord_01, false);

        if (info.ID <= 0)
        {
            SetSprite(Components.Sprite_Mail_Lord_01, PublicUIMethod.GetEmpireFlagImage());
        }
        else if (info.LordName.IndexOf('@') == 0)
        {
            SetSprite(Components.Sprite_Mail_Lord_01, PublicUIMethod.GetEmpireBossImage());
        }
        else if (info.ProfilePath == string.Empty)
        {
            SetSprite(Components.Sprite_Mail_Lord_01, Common.GetSmallImageName2(info.LordImage));
        }
        else
        {
            // The download runs asynchronously. On success the texture replaces the sprite. On
            // error the sprite falls back to the table image.
            ProfileImageManager.DownloadProfileImage(info.ProfilePath, (tex) =>
            {
                GetControl<UITexture>(Components.Texture_Mail_Lord_01).mainTexture = tex;
                SetActive(Components.Sprite_Mail_Lord_01, false);
                SetActive(Components.Texture_Mail_Lord_01, true);
            },
            (errorStr, errorCode) =>
            {
                SetSprite(Components.Sprite_Mail_Lord_01, Common.GetSmallImageName2(info.LordImage));
            });
        }
    }

    /// <summary>
    /// Fills the opposing panel for investigation mails. Name, level, coordinates, carrier and lost
    /// power are real values, while the ship, ground and aircraft figures are shown as question
    /// marks.
    /// </summary>
    private void SetEnemyInfo_Gap(MailContents_Battle battleContents)
    {
        MailTitle_Battle title = this._title as MailTitle_Battle;
        bool isAttacker = title.IsAttacker();

        SetActive(Components.Label_Carrier_Name_02, false);
        SetActive(Components.Label_Carrier_Durability_02, false);

        JsonBattle.BATTLE_RESULT leader = battleContents.LeaderInfo(!isAttacker);

        // When the opposing leader has an id of 0 or less, the method returns here. The name,
        // coordinates, figures and picture then keep their earlier values, and _Pos2 is not
        // updated.
        if (leader.ID <= 0)
            return;

        var killInfo = battleContents.battleInfo.AttKillCount;
        var leaderList = battleContents.battleInfo.Attackers;

        if (isAttacker == false)
        {
            killInfo = battleContents.battleInfo.AttKillCount;
            leaderList = battleContents.battleInfo.Attackers;
        }
        else
        {
            killInfo = battleContents.battleInfo.DefKillCount;
            leaderList = battleContents.battleInfo.Defenders;
        }

        int totalShipCount = 0;
        int deadShipCount = 0;
        int liveShipCount = 0;
        long lostBattlePower = 0L;

        var users = battleContents.FindUsers(!isAttacker);

        for (int i = 0; i < users.Count; i++)
        {
            totalShipCount += users[i].Ship.Count;
            lostBattlePower += users[i].LostBattlePower;
        }

        deadShipCount = killInfo.DeadShipCount;
        liveShipCount = totalShipCount - killInfo.DeadShipCount;
        // The air-phase text for an attacker shows this masked value instead of a real
        // destroyed-aircraft count.
        enemyRemoveAircaftCount = NTextManager.Instance.GetText("UI_QUESTION_MARK");

        string lordName = Datas.AiNameInfo.Parse(leader.LordName);
        string lordNameText = string.Format(NTextManager.Instance.GetText("UI_BATTLE_REPORT_USER_NAME_FORM"), PublicUIMethod.MergeGuildAndLordName(leader.GuildName, lordName));

        string lordLevel = PublicUIMethod.GetLevelString(leader.LordLevel);

        SetText(Components.Label_Lord_Level_02, lordLevel);
        SetText(Components.Label_Lord_Name_02, lordNameText);
        SetText(Components.Label_Coordinate_Battle_02, String.Format("{0}:{1}", leader.CellX, leader.CellY));

        _Pos2.x = leader.CellX;
        _Pos2.y = leader.CellY;

        if (leader.Carrier.UID > 0)
        {
            CarrierInfoData tableData = CarrierInfo.Find(leader.Carrier.Kind);

            if (tableData != null)
            {
                SetActive(Components.Label_Carrier_Name_02, true);
                SetText(Components.Label_Carrier_Name_02, string.Format("{0} {1}", PublicUIMethod.GetTierString(tableData.Level), NTextManager.Instance.GetText(tableData.Name)));
                SetActive(Components.Label_Carrier_Durability_02, true);
                SetText(Components.Label_Carrier_Durability_02, string.Format(NTextManager.Instance.GetText("UI_BATTLE_REPORT_CARRIER_DURABILITY"), leader.Carrier.CurDurability, leader.Carrier.MaxRepairDurability));
            }
        }

        SetText(Components.Label_Ship_Figure_Enemy, string.Format("{0} / {1}", NTextManager.Instance.GetText("UI_QUESTION_MARK"), NTextManager.Instance.GetText("UI_QUESTION_MARK")));
        SetText(Components.Label_Ground_Figure_Enemy, string.Format("{0} / {1} / {2}", NTextManager.Instance.GetText("UI_QUESTION_MARK"), NTextManager.Instance.GetText("UI_QUESTION_MARK"), NTextManager.Instance.GetText("UI_QUESTION_MARK")));
        SetText(Components.Label_Combat_Figure_Enemy, string.Format("{0} / {1}", NTextManager.Instance.GetText("UI_QUESTION_MARK"), NTextManager.Instance.GetText("UI_QUESTION_MARK")));
        SetText(Components.Label_Fighting_Power_02, PublicUIMethod.ThousandSeparateString(lostBattlePower));

        SetProfileImage_02(leader);
    }

    /// <summary>
    /// Fills the opposing panel with real figures, counted exactly as SetUserInfo counts them but
    /// for the other side's users, leader and kill record.
    /// </summary>
    private void SetEnemyInfo(MailContents_Battle battleContents)
    {
        MailTitle_Battle title = this._title as MailTitle_Battle;
        bool isAttacker = title.IsAttacker();

        SetActive(Components.Label_Carrier_Name_02, false);
        SetActive(Components.Label_Carrier_Durability_02, false);

        JsonBattle.BATTLE_RESULT leader = battleContents.LeaderInfo(!isAttacker);

        var killInfo = battleContents.battleInfo.AttKillCount;
        var leaderList = battleContents.battleInfo.Attackers;

        // The kill record always belongs to the side the viewer is not on: AttKillCount when the
        // viewer defends, DefKillCount when the viewer attacks.
        if (isAttacker == false)
        {
            killInfo = battleContents.battleInfo.AttKillCount;
            leaderList = battleContents.battleInfo.Attackers;
        }
        else
        {
            killInfo = battleContents.battleInfo.DefKillCount;
            leaderList = battleContents.battleInfo.Defenders;
        }

        int totalShipCount = 0;
        int deadShipCount = 0;
        int liveShipCount = 0;
        int removeAircrafCount = 0;
        int liveAircrafCount = 0;
        long lostBattlePower = 0L;

        var users = battleContents.FindUsers(!isAttacker);

        int unitAircraft = 0;

        for (int i = 0; i < users.Count; i++)
        {
            totalShipCount += users[i].Ship.Count;

            for (int squad = 0; squad < users[i].Squadrons.Count; ++squad)
            {
                unitAircraft += users[i].Squadrons[squad].Aircrafts.Count;

                for (int plane = 0; plane < users[i].Squadrons[squad].Aircrafts.Count; ++plane)
                    if (users[i].Squadrons[squad].Aircrafts[plane].Durability <= 0)
                        removeAircrafCount++;
            }

            lostBattlePower += users[i].LostBattlePower;
        }

        liveAircrafCount += (unitAircraft - removeAircrafCount);

        deadShipCount = killInfo.DeadShipCount;
        liveShipCount = totalShipCount - killInfo.DeadShipCount;
        // Stored for SetPhaseResult, which shows this count in the air-phase label when the viewer
        // is the attacker.
        enemyRemoveAircaftCount = removeAircrafCount.ToString();

        string lordName = string.Empty;
        string lordLevel = string.Empty;

        // A leader with no id and no name gets the localized guard name. The level is still taken
        // from the record.
        if (leader.ID <= 0 && string.IsNullOrEmpty(leader.LordName))
        {
            lordName = NTextManager.Instance.GetText("EMPIRE_GUARD");
            lordLevel = PublicUIMethod.GetLevelString(leader.LordLevel);
        }
        else
        {
            string parsedLordName = Datas.AiNameInfo.Parse(leader.LordName);
            lordName = string.Format(NTextManager.Instance.GetText("UI_BATTLE_REPORT_USER_NAME_FORM"), PublicUIMethod.MergeGuildAndLordName(leader.GuildName, parsedLordName));
            lordLevel = PublicUIMethod.GetLevelString(leader.LordLevel);
        }

        SetText(Components.Label_Lord_Level_02, lordLevel);
        SetText(Components.Label_Lord_Name_02, lordName);
        SetText(Components.Label_Coordinate_Battle_02, String.Format("{0}:{1}", leader.CellX, leader.CellY));

        _Pos2.x = leader.CellX;
        _Pos2.y = leader.CellY;

        if (leader.Carrier.UID > 0)
        {
            CarrierInfoData tableData = CarrierInfo.Find(leader.Carrier.Kind);

            if (tableData != null)
            {
                SetActive(Components.Label_Carrier_Name_02, true);
                SetActive(Components.Label_Carrier_Durability_02, true);
                SetText(Components.Label_Carrier_Name_02, string.Format("{0} {1}", PublicUIMethod.GetTierString(tableData.Level), NTextManager.Instance.GetText(tableData.Name)));
                SetText(Components.Label_Carrier_Durability_02, string.Format(NTextManager.Instance.GetText("UI_BATTLE_REPORT_CARRIER_DURABILITY"), leader.Carrier.CurDurability, leader.Carrier.MaxRepairDurability));
            }
        }

        SetText(Components.Label_Ship_Figure_Enemy, string.Format("{0} / {1}", deadShipCount, liveShipCount));
        SetText(Components.Label_Ground_Figure_Enemy, string.Format("{0} / {1} / {2}", killInfo.DeadSoldierCount, killInfo.InjuriedCount, killInfo.SurvivedCount + killInfo.CaveCount));
        SetText(Components.Label_Combat_Figure_Enemy, string.Format("{0} / {1}", removeAircrafCount, liveAircrafCount));
        SetText(Components.Label_Fighting_Power_02, PublicUIMethod.ThousandSeparateString(lostBattlePower));

        SetProfileImage_02(leader);
    }

    /// <summary>
    /// Uses the same picture order as SetProfileImage_01 for the opposing panel. In addition, a
    /// successful download with a null texture changes nothing, so the widgets stay as they were.
    /// </summary>
    private void SetProfileImage_02(JsonBattle.BATTLE_RESULT info)
    {
        SetActive(Components.Texture_Mail_Lord_02, false);

        if (info.ID <= 0)
        {
            SetSprite(Components.Sprite_Mail_Lord_02, PublicUIMethod.GetEmpireFlagImage());
        }
        else if (info.LordName.IndexOf('@') == 0)
        {
            SetSprite(Components.Sprite_Mail_Lord_02, PublicUIMethod.GetEmpireBossImage());
        }
        else if (info.ProfilePath == string.Empty)
        {
            SetSprite(Components.Sprite_Mail_Lord_02, Common.GetSmallImageName2(info.LordImage));
        }
        else
        {
            ProfileImageManager.DownloadProfileImage(info.ProfilePath, (tex) =>
            {

                if (tex == null)
                    return;

                GetControl<UITexture>(Components.Texture_Mail_Lord_02).mainTexture = tex;
                SetActive(Components.Sprite_Mail_Lord_02, false);
                SetActive(Components.Texture_Mail_Lord_02, true);
            },
            (errorStr, errorCode) =>
            {
                SetSprite(Components.Sprite_Mail_Lord_02, Common.GetSmallImageName2(info.LordImage));
            });
        }
    }

    /// <summary>
    /// Shows the viewer's own resource change, and for a multi-user attack also the side total.
    /// UserInfo looks the viewer up by the current user UID, and its Asset is read without a check.
    /// </summary>
    private void SetResourceInfo(MailContents_Battle contents)
    {
        MailTitle_Battle title = _title as MailTitle_Battle;
        bool isAttacker = title.IsAttacker();

        JsonBattle.BATTLE_RESULT mine = contents.UserInfo(isAttacker, NrTSingleton<User>.Instance.UID);
        JsonBattle.BATTLE_ASSET total = contents.TotalAsset(isAttacker);
        JsonBattle.BATTLE_ASSET my = mine.Asset;

        // A lone attacker sees the obtained-resources title, several attackers see the total
        // title, and a defender always sees the lost-resources title.
        if (isAttacker)
        {
            if (contents.FindUsers(isAttacker).Count == 1)
                SetText(Components.Label_Resources_Title, NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_GET_RESOURCE"));
            else
                SetText(Components.Label_Resources_Title, NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_TOTAL_GET_RESOURCE"));
        }
        else
        {
            SetText(Components.Label_Resources_Title, NTextManager.Instance.GetText("UI_MAIL_BATTLE_REPORT_LOST_RESOURCE"));
        }

        // The first column always shows the viewer's own amounts as unitized strings wrapped in a
        // color tag.
        SetText(Components.Label_Resources_Number_01_00, string.Format("[FFD116]{0:+##;-##;0}[-]", PublicUIMethod.GetUnitizedString(my.Food)));
        SetText(Components.Label_Resources_Number_02_00, string.Format("[FFD116]{0:+##;-##;0}[-]", PublicUIMethod.GetUnitizedString(my.Iron)));
        SetText(Components.Label_Resources_Number_03_00, string.Format("[FFD116]{0:+##;-##;0}[-]", PublicUIMethod.GetUnitizedString(my.Oil)));
        SetText(Components.Label_Resources_Number_04_00, string.Format("[FFD116]{0:+##;-##;0}[-]", PublicUIMethod.GetUnitizedString(my.Silver)));

        // A single attacker or any defender has no totals column. Those labels are hidden and each
        // own-amount label is placed 15 units below its captured origin, so an origin y of 40
        // becomes 25.
        if (contents.FindUsers(isAttacker).Count == 1 || isAttacker == false)
        {
            SetActive(Components.Label_Resources_Number_01_01, false);
            SetActive(Components.Label_Resources_Number_02_01, false);
            SetActive(Components.Label_Resources_Number_03_01, false);
            SetActive(Components.Label_Resources_Number_04_01, false);

            Vector3 foodPos = GetGameObject(Components.Label_Resources_Number_01_00).transform.localPosition;
            foodPos.y = _foodOrignY1 - 15;
            GetGameObject(Components.Label_Resources_Number_01_00).transform.localPosition = foodPos;

            Vector3 ironPos = GetGameObject(Components.Label_Resources_Number_02_00).transform.localPosition;
            ironPos.y = _ironOrignY2 - 15;
            GetGameObject(Components.Label_Resources_Number_02_00).transform.localPosition = ironPos;

            Vector3 oilPos = GetGameObject(Components.Label_Resources_Number_03_00).transform.localPosition;
            oilPos.y = _oilOrignY3 - 15;
            GetGameObject(Components.Label_Resources_Number_03_00).transform.localPosition = oilPos;

            Vector3 silverPos = GetGameObject(Components.Label_Resources_Number_04_00).transform.localPosition;
            silverPos.y = _silverOrignY4 - 15;
            GetGameObject(Components.Label_Resources_Number_04_00).transform.localPosition = silverPos;
        }
        else if (isAttacker)
        {
            Vector3 foodPos = GetGameObject(Components.Label_Resources_Number_01_00).transform.localPosition;
            foodPos.y = _foodOrignY1;
            GetGameObject(Components.Label_Resources_Number_01_00).transform.localPosition = foodPos;

            Vector3 ironPos = GetGameObject(Components.Label_Resources_Number_02_00).transform.localPosition;
            ironPos.y = _ironOrignY2;
            GetGameObject(Components.Label_Resources_Number_02_00).transform.localPosition = ironPos;

            Vector3 oilPos = GetGameObject(Components.Label_Resources_Number_03_00).transform.localPosition;
            oilPos.y = _oilOrignY3;
            GetGameObject(Components.Label_Resources_Number_03_00).transform.localPosition = oilPos;

            Vector3 silverPos = GetGameObject(Components.Label_Resources_Number_04_00).transform.localPosition;
            silverPos.y = _silverOrignY4;
            GetGameObject(Components.Label_Resources_Number_04_00).transform.localPosition = silverPos;

            SetActive(Components.Label_Resources_Number_01_01, true);
            SetActive(Components.Label_Resources_Number_02_01, true);
            SetActive(Components.Label_Resources_Number_03_01, true);
            SetActive(Components.Label_Resources_Number_04_01, true);

            SetText(Components.Label_Resources_Number_01_01, string.Format("[ffffff]/{0:+##;-##;0}[-]", PublicUIMethod.GetUnitizedString(total.Food)));
            SetText(Components.Label_Resources_Number_02_01, string.Format("[ffffff]/{0:+##;-##;0}[-]", PublicUIMethod.GetUnitizedString(total.Iron)));
            SetText(Components.Label_Resources_Number_03_01, string.Format("[ffffff]/{0:+##;-##;0}[-]", PublicUIMethod.GetUnitizedString(total.Oil)));
            SetText(Components.Label_Resources_Number_04_01, string.Format("[ffffff]/{0:+##;-##;0}[-]", PublicUIMethod.GetUnitizedString(total.Silver)));
        }
    }

    /// <summary>
    /// Sends an empty replay-watch packet. It is called at the start of every replay click, before
    /// any replay guard runs.
    /// </summary>
    private void ReplayWatchQuestComplete()
    {
        FlatBufferBuilder _fbb = NFlatBufferBuilder.FBB;

        NFlatBufferBuilder.SendBytes<GS_BATTLE_REPLAY_WATCH_REQ>(
            ePACKET_ID.GS_BATTLE_REPLAY_WATCH_REQ, ePACKET_ID.GS_BATTLE_REPLAY_WATCH_ACK, () =>
            {
                {
                    GS_BATTLE_REPLAY_WATCH_REQ.StartGS_BATTLE_REPLAY_WATCH_REQ(_fbb);
                    return GS_BATTLE_REPLAY_WATCH_REQ.EndGS_BATTLE_REPLAY_WATCH_REQ(_fbb);
                }
            }, true);
    }

    /// <summary>
    /// Starts the replay only for a stored report whose base version is 2. Otherwise it shows the
    /// not-supported alarm and ends without yielding.
    /// </summary>
    private IEnumerator SceneChange(bool isStrike)
    {
        PROTOCOL.FLATBUFFERS.GS_MAIL_BATTLE_REPORT flatReport = NrTSingleton<User>.Instance.mailBox.CurrentFlatBattleData;

        if (flatReport == null || flatReport.Base.Version != 2)
        {
            PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
            if (popUpAlarmDlg != null)
            {
                popUpAlarmDlg.Set(NTextManager.Instance.GetText("UI_MAIL_NO_SUPPORT_REPLAY"), "Round_Alarm");
            }
        }
        else
        {
            // Hides the main UI and shows the replay tip, then waits two frames before handing the
            // report over and loading the replay scene.
            PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
            BattleReplayGameTip.SetActive(true);
            yield return null;

            yield return null;

            // SceneBack is registered as the close callback so that leaving the replay returns to
            // the game. The report and the strike flag are set before the scene starts loading.
            ReplayManager.CloseReplay = SceneBack;
            ReplayManager.Report = flatReport;
            ReplayManager.IsStrike = isStrike;
            FieldMapManager.PrepareReplay();
            SceneManager.LoadSceneAsync("ReplayScene");
            UIFormManager.Instance.HideShowingDlg(false);
        }
    }

    /// <summary>
    /// Returns from a replay. It hides the replay camera, re-enables the game camera as the input
    /// fall-through, loads the empty game scene, and changes the stage to the current state's type.
    /// It then closes the replay UI, shows the hidden dialogs again and clears the callback.
    /// </summary>
    private void SceneBack()
    {
        if (ReplayManager.Instance.camera != null)
        {
            ReplayManager.Instance.camera.gameObject.SetActive(false);
        }

        if (GameCameraController.Instance)
        {
            GameCameraController.Instance.SetActiveCameraObject(true);
            UICamera.fallThrough = GameCameraController.Instance.gameObject;
        }

        AsyncOperation oper = SceneManager.LoadSceneAsync("GameSceneEmpty");
        GameMain.Instance.ChangeStage(GameMain.Instance.GetCurCoState().GetType());
        ReplayManager.Instance.CloseReplayUI();
        UIFormManager.Instance.ShowHidingDlg(false);
        ReplayManager.CloseReplay = null;

        // The replay tip stays visible until the empty scene has finished loading.
        oper.completed += (AsyncOperation arg) =>
        {
            BattleReplayGameTip.SetActive(false);
        };
    }

    /// <summary>
    /// Exactly one of the two buttons is visible: Lock when the mail is kept, Unlock when it is
    /// not.
    /// </summary>
    private void SetLockButton(bool isKeep)
    {
        SetActive(Components.Button_Lock, isKeep);
        SetActive(Components.Button_Unlock, !isKeep);
    }

    /// <summary>
    /// Switches the phase buttons and their victory and defeat sprites on or off. The skip and draw
    /// sprites are not included; SetPhaseResult sets those only in its three-phase branch.
    /// </summary>
    private void SetActiveAllResultButton(bool active)
    {
        SetActive(Components.Button_Battle_AIR, active);
        SetActive(Components.Sprite_AIR_Victory, active);
        SetActive(Components.Sprite_AIR_Defeat, active);

        SetActive(Components.Button_Battle_SEA, active);
        SetActive(Components.Sprite_SEA_Victory, active);
        SetActive(Components.Sprite_SEA_Defeat, active);

        SetActive(Components.Button_Battle_LANDING, active);
        SetActive(Components.Sprite_LANDING_Victory, active);
        SetActive(Components.Sprite_LANDING_Defeat, active);

        SetActive(Components.Button_Battle_Exception, active);

        SetActive(Components.Button_Battle_STRIKE, active);
        SetActive(Components.Sprite_STRIKE_Victory, active);
        SetActive(Components.Sprite_STRIKE_Defeat, active);

        SetActive(Components.Button_Battle_RAID, active);
        SetActive(Components.Sprite_RAID_Victory, active);
        SetActive(Components.Sprite_RAID_Defeat, active);
    }

    /// <summary>
    /// Sets the main title, the phase results and the booty row for the report. The _2 airstrike
    /// types are marked so that the phase results switch to the raid layout.
    /// </summary>
    private void SetMailTopInfo(MailTitle_Battle title, MailContents_Battle battle)
    {
        string cell = string.Empty;
        string body = string.Empty;
        string result = string.Empty;
        // StrikeDefense and Invest mails show the single strike result instead of the three
        // phases, unless the raid layout applies.
        bool showAssaultResult = title.mailType == eMAIL_TYPE.StrikeDefense || title.mailType == eMAIL_TYPE.Invest;
        bool isAirstrikeBattle = false;

        // Everything is hidden first, so that only the layout chosen in SetPhaseResult stays
        // active.
        SetActiveAllResultButton(false);

        switch ((eBATTLE_TYPE)title.titleInfo.BattleType)
        {
            // 거점전
            case eBATTLE_TYPE.PlayerCarrier:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_HEADQUATER");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_OFFENSE");
                break;
            case eBATTLE_TYPE.PlayerCarrierDef:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_HEADQUATER");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_DEFENSE");
                break;
            // 거점 공습전
            case eBATTLE_TYPE.AssaultCarrierAirstrike:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_HEADQUATER");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_AIRSTRIKIE_OFFENSE");
                break;
            case eBATTLE_TYPE.AssaultCarrierAirstrikeDefense:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_HEADQUATER");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_AIRSTRIKIE_DEFENSE");
                break;
            case eBATTLE_TYPE.AssaultCarrierAirstrike_2:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_HEADQUATER");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_AIRSTRIKIE_OFFENSE");
                isAirstrikeBattle = true;
                break;
            case eBATTLE_TYPE.AssaultCarrierAirstrikeDefense_2:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_HEADQUATER");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_AIRSTRIKIE_DEFENSE");
                isAirstrikeBattle = true;
                break;

            // 자원전
            case eBATTLE_TYPE.ResourceOccupy:
                {
                    string resourceType = ((eRESOURCE_TYPE)title.titleInfo.ResourceType).GetResourceTypeName();
                    cell = string.Format(NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_RESOURCE_ISLAND"), title.titleInfo.ResourceLevel, resourceType);
                    body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_OFFENSE");
                }
                break;
            case eBATTLE_TYPE.ResourceDefense:
                {
                    string resourceType = ((eRESOURCE_TYPE)title.titleInfo.ResourceType).GetResourceTypeName();
                    cell = string.Format(NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_RESOURCE_ISLAND"), title.titleInfo.ResourceLevel, resourceType);
                    body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_DEFENSE");
                }
                break;

            // 점령관련
            case eBATTLE_TYPE.TradeCityOccupy:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_CITY");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_OFFENSE");
                break;
            case eBATTLE_TYPE.TradeCityDefense:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_CITY");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_DEFENSE");
                break;

            //공습 각각..
            case eBATTLE_TYPE.TradeCityAirstrike:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_CITY");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_AIRSTRIKIE_OFFENSE");
                break;
            case eBATTLE_TYPE.TradeCityAirstrikeDefense:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_CITY");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_AIRSTRIKIE_DEFENSE");
                break;

            //공습타입 2
            case eBATTLE_TYPE.TradeCityAirstrike_2:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_CITY");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_AIRSTRIKIE_OFFENSE");
                isAirstrikeBattle = true;
                break;
            case eBATTLE_TYPE.TradeCityAirstrikeDefense_2:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_CITY");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_AIRSTRIKIE_DEFENSE");
                isAirstrikeBattle = true;
                break;

            // 연맹 관련 본진
            case eBATTLE_TYPE.GuildWarHQ:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_UNION_BASE");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_OFFENSE");
                break;
            case eBATTLE_TYPE.GuildWarHQDef:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_UNION_BASE");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_DEFENSE");
                break;

            // 모선 관련
            case eBATTLE_TYPE.AssaultCarrier:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_CARRIER");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_OFFENSE");
                break;
            case eBATTLE_TYPE.AssaultCarrier2:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_CARRIER");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_DEFENSE");
                break;

            // 모선 공습 관련
            case eBATTLE_TYPE.GuildWarCarrierAirstrike:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_CARRIER");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_AIRSTRIKIE_OFFENSE");
                break;
            case eBATTLE_TYPE.GuildWarCarrierAirstrikeDefense:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_CARRIER");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_AIRSTRIKIE_DEFENSE");
                break;

            // 공습 타입 2
            case eBATTLE_TYPE.GuildWarCarrierAirstrike_2:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_CARRIER");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_AIRSTRIKIE_OFFENSE");
                isAirstrikeBattle = true;
                break;
            case eBATTLE_TYPE.GuildWarCarrierAirstrikeDefense_2:
                cell = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_CARRIER");
                body = NTextManager.Instance.GetText("UI_BATTLE_REPORT_TITLE_AIRSTRIKIE_DEFENSE");
                isAirstrikeBattle = true;
                break;
        }

        if (title.titleInfo.IsWin)
        {
            result = NTextManager.Instance.GetText("UI_BATTLE_VICTORY");
        }
        else
        {
            result = NTextManager.Instance.GetText("UI_BATTLE_DEFEAT");
        }

        SetText(Components.Label_MainTitle, title.title);

        // showAssaultResult is passed as isAirstrike and isAirstrikeBattle as isRaid. The raid
        // layout takes priority over the strike layout.
        SetPhaseResult(title, showAssaultResult, isAirstrikeBattle);

        // Reports whose lord name counts as empire show the booty row at full box height. Other
        // reports hide the row and make the box 93 units shorter.
        if (AiNameInfo.IsEmpire(title.titleInfo.LordName))
        {
            bool hasArmadaReward = false;
            backBox.height = _backBoxOrignHeight;
            int[] rewards = title.titleInfo.BattleReward;

            if (rewards != null)
            {
                // The first reward whose item entry exists and has type 1 fills the booty row, and
                // the loop stops there. Rewards whose ids are not in the table are skipped.
                for (int i = 0; i < rewards.Length; i++)
                {
                    ItemInfoData itemData = ItemInfo.Find(rewards[i]);
                    if (itemData == null)
                        continue;

                    if (itemData.Type == 1)
                    {
                        hasArmadaReward = true;
                        SetActive(Components.Booty, true);
                        SetText(Components.Label_Booty_Name_01, string.Format(NTextManager.GetLText("UI_BATTLE_REPORT_NOTICE_GET_ARMADA_REWARD"), NTextManager.GetLText(itemData.Name)));
                        SetSprite(Components.Sprite_Booty_Icon_01, itemData.IconAtlas, itemData.Icon);
                        GetControl<UISprite>(Components.Sprite_Booty_Icon_01).color = Color.white;
                        break;
                    }
                }
            }

            // Without a matching reward, the not-obtained text is set on the booty label, and the
            // row's earlier icon is left unchanged.
            if (!hasArmadaReward)
            {
                SetText(Components.Label_Booty_Name_01, NTextManager.GetLText("UI_BATTLE_REPORT_NOTICE_GET_FAIL_ARMADA_REWARD"));
            }
        }
        else
        {
            SetActive(Components.Booty, false);
            backBox.height = _backBoxOrignHeight - 93;
        }
    }

    /// <summary>
    /// Picks one of three layouts: raid, strike, or the air, sea and landing phases. In the
    /// single-result layouts the outcome comes from IsWin. In the three-phase layout it comes from
    /// the per-phase values.
    /// </summary>
    private void SetPhaseResult(MailTitle_Battle title, bool isAirstrike, bool isRaid)
    {
        if (isRaid)
        {
            SetActive(Components.Button_Battle_Exception, true);
            SetActive(Components.Button_Battle_RAID, true);
            if (title.titleInfo.IsWin)
            {
                SetActive(Components.Sprite_RAID_Victory, true);
            }
            else
            {
                SetActive(Components.Sprite_RAID_Defeat, true);
            }
        }
        else if (isAirstrike)
        {
            SetActive(Components.Button_Battle_Exception, true);
            SetActive(Components.Button_Battle_STRIKE, true);
            if (title.titleInfo.IsWin)
            {
                SetActive(Components.Sprite_STRIKE_Victory, true);
            }
            else
            {
                SetActive(Components.Sprite_STRIKE_Defeat, true);
            }
        }
        else
        {
            SetActive(Components.Button_Battle_AIR, true);
            SetActive(Components.Button_Battle_SEA, true);
            SetActive(Components.Button_Battle_LANDING, true);

            // For an attacker, phase value 0 shows skip, 1 victory, 2 defeat and 3 draw; draw
            // exists only for the air phase. For example, Phase2Win of 1 shows a sea victory to
            // the attacker, and the defender branch shows the same value as a sea defeat.
            if (title.IsAttacker())
            {
                if (title.titleInfo.Phase1Win != 0)
                {
                    // When the air phase took place, the attacker's air labels show the opposing
                    // destroyed-aircraft text, which may be the question-mark text for
                    // investigation mails.
                    string verification = string.Format(NTextManager.Instance.GetText("BATTLE_REPORT_AIRCRAFT_KILL"), enemyRemoveAircaftCount);
                    SetText(Components.Label_BattleAIR_Victory, verification);
                    SetText(Components.Label_BattleAIR_Defeat, verification);
                    SetText(Components.Label_BattleAIR_Draw, verification);
                }

                SetActive(Components.Sprite_AIR_Skip, (title.titleInfo.Phase1Win == 0));
                SetActive(Components.Sprite_SEA_Skip, (title.titleInfo.Phase2Win == 0));
                SetActive(Components.Sprite_LANDING_Skip, (title.titleInfo.Phase3Win == 0));
                SetActive(Components.Sprite_AIR_Victory, (title.titleInfo.Phase1Win == 1));
                SetActive(Components.Sprite_SEA_Victory, (title.titleInfo.Phase2Win == 1));
                SetActive(Components.Sprite_LANDING_Victory, (title.titleInfo.Phase3Win == 1));
                SetActive(Components.Sprite_AIR_Defeat, (title.titleInfo.Phase1Win == 2));
                SetActive(Components.Sprite_SEA_Defeat, (title.titleInfo.Phase2Win == 2));
                SetActive(Components.Sprite_LANDING_Defeat, (title.titleInfo.Phase3Win == 2));
                SetActive(Components.Sprite_AIR_Draw, (title.titleInfo.Phase1Win == 3));
            }
            else
            {
                // The defender branch swaps values 1 and 2 and shows the own side's
                // destroyed-aircraft count in the air labels.
                if (title.titleInfo.Phase1Win != 0)
                {
                    string verification = string.Format(NTextManager.Instance.GetText("BATTLE_REPORT_AIRCRAFT_KILL"), ourRemoveAircraftCount);
                    SetText(Components.Label_BattleAIR_Victory, verification);
                    SetText(Components.Label_BattleAIR_Defeat, verification);
                    SetText(Components.Label_BattleAIR_Draw, verification);
                }

                SetActive(Components.Sprite_AIR_Skip, (title.titleInfo.Phase1Win == 0));
                SetActive(Components.Sprite_SEA_Skip, (title.titleInfo.Phase2Win == 0));
                SetActive(Components.Sprite_LANDING_Skip, (title.titleInfo.Phase3Win == 0));
                SetActive(Components.Sprite_AIR_Victory, (title.titleInfo.Phase1Win == 2));
                SetActive(Components.Sprite_SEA_Victory, (title.titleInfo.Phase2Win == 2));
                SetActive(Components.Sprite_LANDING_Victory, (title.titleInfo.Phase3Win == 2));
                SetActive(Components.Sprite_AIR_Defeat, (title.titleInfo.Phase1Win == 1));
                SetActive(Components.Sprite_SEA_Defeat, (title.titleInfo.Phase2Win == 1));
                SetActive(Components.Sprite_LANDING_Defeat, (title.titleInfo.Phase3Win == 1));
                SetActive(Components.Sprite_AIR_Draw, (title.titleInfo.Phase1Win == 3));
            }
        }
    }
}
