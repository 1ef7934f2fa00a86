/*
 * Turns failure codes into reactions the player sees. Connection-level failures enter through
 * OnNetworkError, which lets only one through at a time using an interlocked flag.
 * NetworkErrorHandler maps that one failure to a localized message, an optional blocking dialog
 * and an ERROR_ACTION such as exit or relogin. The flag reopens only after ErrorAction has run, so
 * while a dialog waits for its button any further network failure is dropped rather than stored.
 * Request results from the server go through the OnError overloads instead, which pick a titled
 * message box, a short alarm popup, a case-specific dialog or nothing; ParamDefault carries extra
 * numbers and an optional callback into them.
 */
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using ERROR_CODE = PROTOCOL.FLATBUFFERS.ERROR_CODE;
using System;
using System.Collections;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// Everything here is static, so the gate flag, the scratch builder and DEFAULTPARAM are shared by
/// every caller in the process.
/// </summary>
public static class ErrorNetworkHandler
{
    /// <summary>
    /// Read-only record of one network failure. type decides which enum result is read as in
    /// NetworkErrorHandler, and err is read only by the CLIENT_DEFINED_ERROR case.
    /// </summary>
    public struct ErrorEvent
    {
        public readonly DEFINE.NETWORK_ERROR_TYPE type;
        /// <summary>
        /// Raw integer code, cast later without a range check, so a value outside the enum falls to
        /// the default branch of whichever switch reads it.
        /// </summary>
        public readonly int result;
        public readonly string err;

        /// <summary>
        /// Copies the three arguments as given; err may be empty, which is the default
        /// OnNetworkError passes.
        /// </summary>
        public ErrorEvent(DEFINE.NETWORK_ERROR_TYPE typeParam, int resultParam, string errParam)
        {
            type = typeParam;
            result = resultParam;
            err = errParam;
        }
    }

    /// <summary>
    /// Shared scratch builder for formatted messages. Each user sets Length to 0 before appending,
    /// because otherwise the previous message's text would still be at the front. The 128 is only a
    /// starting capacity.
    /// </summary>
    static private StringBuilder localstr = new StringBuilder(128);
    static private Queue m_errEvent = new Queue();
    /// <summary>
    /// Gate flag: 0 means no network failure is being handled, 1 means one is in progress. It is
    /// set only by the CompareExchange in OnNetworkError and cleared only by the parameterless
    /// OnNetworkError. A path that returned without clearing it would leave every later network
    /// failure ignored.
    /// </summary>
    static private int m_wait = 0;

    /// <summary>
    /// Shared ParamDefault. The two guild-join cases in OnError(int, IParams) read errorValue1 and
    /// errorValue2 from this instance, not from the param argument, so the caller has to fill it
    /// before reporting those results.
    /// </summary>
    static public ParamDefault DEFAULTPARAM = new ParamDefault();

    /// <summary>
    /// Reaction chosen by NetworkErrorHandler. ErrorAction maps each value to one call; RELOGIN and
    /// CLIENT_RELOGIN reach the same LogoutAndRestartGame call there.
    /// </summary>
    private enum ERROR_ACTION
    {
        NONE,       // do nothing
        EXIT,       // end game and exit
        RELOGIN,    // logout from server and restart game
        LOGOUT,     // logout from server
        GOTO_DOWNLOAD_URL,  // close game and go to download url by default browser
        CLIENT_RELOGIN, // logout from server, restart game, and communicate with client
        GOTO_LOGIN_SCENE,   // 로그인씬으로 이동(서버와 연결 후)
    }

    /// <summary>
    /// Runs once before the class is first used, so the queue is wrapped before any method can
    /// reach it.
    /// </summary>
    static ErrorNetworkHandler()
    {
        // Queue.Synchronized returns a wrapper whose members lock internally. Replacing the field
        // with it means every later access through m_errEvent goes through that wrapper.
        m_errEvent = Queue.Synchronized(m_errEvent);
    }

    /// <summary>
    /// Entry point for connection-level failures. err defaults to empty and matters only for
    /// CLIENT_DEFINED_ERROR.
    /// </summary>
    static public void OnNetworkError(DEFINE.NETWORK_ERROR_TYPE type, int result, string err = "")
    {
        ErrorEvent newValue = new ErrorEvent(type, result, err);
        // CompareExchange changes m_wait from 0 to 1 atomically and returns the old value, so only
        // a caller that saw 0 handles its event. Example: two failures arrive back to back. The
        // first sees 0, sets 1 and is handled. The second sees 1, and its event is simply
        // discarded until the first one's ErrorAction reopens the gate.
        if(System.Threading.Interlocked.CompareExchange(ref m_wait, 1, 0 ) == 0)
            NetworkErrorHandler(newValue);
    }

    /// <summary>
    /// Reopens the gate with an atomic write of 0 so the next OnNetworkError can claim it. It is
    /// called at the end of ErrorAction and on each early return in NetworkErrorHandler.
    /// </summary>
    static private void OnNetworkError()
    {
        Interlocked.Exchange(ref m_wait, 0);
    }

    /// <summary>
    /// Performs the chosen reaction and only then reopens the gate. This order means a new failure
    /// cannot start handling while this one's exit, logout or browser launch is still being issued.
    /// Values not listed fall to default and exit the game.
    /// </summary>
    static private void ErrorAction(ERROR_ACTION errorAction)
    {
        // Each branch makes exactly one call; NONE makes none, so for NONE the method only
        // releases the gate.
        switch (errorAction)
        {
            case ERROR_ACTION.NONE:
                break;
            case ERROR_ACTION.EXIT:
                PublicMethod.GameExit();
                break;
            case ERROR_ACTION.RELOGIN:
                PublicMethod.LogoutAndRestartGame();
                break;
            case ERROR_ACTION.LOGOUT:
                PublicMethod.LogoutGame();
                break;
            // GOTO_LOGIN_SCENE maps to OnlyGameLogout, which is a different call from the
            // LogoutGame used for LOGOUT.
            case ERROR_ACTION.GOTO_LOGIN_SCENE:
                PublicMethod.OnlyGameLogout();
                break;
            // Opens the default browser at a link read from the text table. The game itself is not
            // closed here, and the gate still reopens below.
            case ERROR_ACTION.GOTO_DOWNLOAD_URL:
                GWPlugin.SetBrowserUrl(NTextManager.GetLText("UI_BUTTON_CLIENT_PATCH_GOOGLE_LINK"));
                break;
            case ERROR_ACTION.CLIENT_RELOGIN:
                PublicMethod.LogoutAndRestartGame();
                break;
            default:
                PublicMethod.GameExit();
                break;
        }

        OnNetworkError();
    }

    /// <summary>
    /// Maps one ErrorEvent to a message, a dialog mode and an ERROR_ACTION. It then either shows a
    /// blocking dialog whose button runs the action, or runs the action at once. It never claims
    /// m_wait itself but releases it on every path, so it expects to be entered through
    /// OnNetworkError after the gate was taken.
    /// </summary>
    public static void NetworkErrorHandler(ErrorEvent errorEvent)
    {
        // Defaults are no dialog and EXIT. Each case below overwrites only what it needs, so a
        // case that sets just a message keeps the other defaults.
        MSG_BOX_SHOW msgbox = MSG_BOX_SHOW.FLASE;
        ERROR_ACTION errorAction = ERROR_ACTION.EXIT;
        string errorMessage = string.Empty;
        // title and buttonText are text keys resolved only when the dialog is built, while
        // cancalText is already resolved text.
        string title = "ERROR_SYSTEM_COMMON";
        string buttonText = "UI_COMMON_CONFIRM_CHECK";
        string cancalText = ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK");
        // Only PROTOCOL_VERSION_INVALID clears this, which keeps a second button for declining the
        // download.
        bool isFoceEnd = true;

        // target relogin을 방지하기 위해 여기서 false
        NrTSingleton<CAutoRelogin>.Instance.SetActivity(false);

        // Auto relogin has already been switched off above, before any branch, so it stays off
        // even for the ignored codes. BASE results are read as NETWORK_ERROR and every other type
        // as a flatbuffers ERROR_CODE. The same integer can therefore lead to different cases
        // depending on type.
        if (errorEvent.type == DEFINE.NETWORK_ERROR_TYPE.BASE)
        {
            NETWORK_ERROR result = (NETWORK_ERROR)errorEvent.result;
            switch (result)
            {
                // NONE is ignored: the gate is released and nothing else happens. Auto relogin
                // has still been switched off above.
                case NETWORK_ERROR.NONE:
                    OnNetworkError();
                    return;
                // The transport failures below all use DEBUG_TRUE, which the check after the
                // switches treats like FLASE: no dialog, and the relogin runs at once.
                case NETWORK_ERROR.RECEIVE_FAIL:
                    errorMessage = NTextManager.GetLText("ERROR_RECEIVE_FAIL");
                    msgbox = MSG_BOX_SHOW.DEBUG_TRUE;
                    errorAction = ERROR_ACTION.RELOGIN;
                    break;
                case NETWORK_ERROR.SOCKET_ERROR:
                    errorMessage = NTextManager.GetLText("ERROR_SOCKET_ERROR");
                    msgbox = MSG_BOX_SHOW.DEBUG_TRUE;
                    errorAction = ERROR_ACTION.RELOGIN;
                    break;
                case NETWORK_ERROR.RECEIVE_TIEMOUT:
                    errorMessage = NTextManager.GetLText("ERROR_RECEIVE_TIMEOUT");
                    msgbox = MSG_BOX_SHOW.DEBUG_TRUE;
                    errorAction = ERROR_ACTION.RELOGIN;
                    break;
                case NETWORK_ERROR.DISCONNECTED:
                    errorMessage = NTextManager.GetLText("ERROR_DISCONNECTED");
                    msgbox = MSG_BOX_SHOW.DEBUG_TRUE;
                    errorAction = ERROR_ACTION.RELOGIN;
                    break;
                // The only NETWORK_ERROR case that picks CLIENT_RELOGIN; in ErrorAction it makes
                // the same call as RELOGIN.
                case NETWORK_ERROR.CLIENT_SOCKET_ERROR:
                    errorMessage = NTextManager.GetLText("ERROR_CLIENT_SOCKET_ERROR");
                    msgbox = MSG_BOX_SHOW.DEBUG_TRUE;
                    errorAction = ERROR_ACTION.CLIENT_RELOGIN;
                    break;
                // Unmatched codes put their enum text into the ERROR_UNKNOWN format. For a value
                // with no name, ToString gives the number itself, so a code of 57 would show as
                // "57".
                default:
                    errorMessage = string.Format(NTextManager.GetLText("ERROR_UNKNOWN"), result.ToString());
                    msgbox = MSG_BOX_SHOW.DEBUG_TRUE;
                    errorAction = ERROR_ACTION.RELOGIN;
                    break;
            }
        }
        else
        {
            ERROR_CODE result = (ERROR_CODE)errorEvent.result;
            switch (result)
            {
                // Only the RELEASE_TRUE cases build a dialog. Their action waits until a dialog
                // button is pressed, and the gate stays closed until then.
                case ERROR_CODE.CONNECTION_IS_FULL:
                    errorMessage = NTextManager.GetLText("ERROR_CONNECTION_IS_FULL");
                    msgbox = MSG_BOX_SHOW.RELEASE_TRUE;
                    errorAction = ERROR_ACTION.EXIT;
                    break;
                // Ignored the same way as NETWORK_ERROR.NONE: the gate is released, nothing is
                // shown and no action runs.
                case ERROR_CODE.PARAMETER_INVALID:
                    OnNetworkError();
                    return;
                // Shows the dialog and then logs out through OnlyGameLogout rather than
                // restarting.
                case ERROR_CODE.OTHER_LOGIN:
                    errorMessage = NTextManager.GetLText("ERROR_OTHER_LOGIN");
                    msgbox = MSG_BOX_SHOW.RELEASE_TRUE;
                    errorAction = ERROR_ACTION.GOTO_LOGIN_SCENE;
                    break;
                case ERROR_CODE.WRONG_SEED_VALUE:
                    errorMessage = NTextManager.GetLText("ERROR_CLIENT_WRONG_SEED");
                    msgbox = MSG_BOX_SHOW.DEBUG_TRUE;
                    errorAction = ERROR_ACTION.RELOGIN;
                    break;
                // The only two-button dialog. The positive button, relabelled with the download
                // key, opens the link, and a negative press exits (see the callback below).
                // cancalText is resolved again here with GetLText instead of Instance.GetText.
                case ERROR_CODE.PROTOCOL_VERSION_INVALID:
                    errorMessage = NTextManager.GetLText("ERROR_PROTOCOL_VERSION_INVALID");
                    errorAction = ERROR_ACTION.GOTO_DOWNLOAD_URL;
                    buttonText = "UI_BUTTON_DOWNLOAD";
                    cancalText = NTextManager.GetLText("UI_COMMON_CONFIRM_CHECK");
                    isFoceEnd = false;
                    msgbox = MSG_BOX_SHOW.RELEASE_TRUE;
                    break;
                case ERROR_CODE.SOCKET_ERROR:
                    errorMessage = NTextManager.GetLText("ERROR_CLIENT_SOCKET_ERROR");
                    errorAction = ERROR_ACTION.GOTO_LOGIN_SCENE;
                    msgbox = MSG_BOX_SHOW.RELEASE_TRUE;
                    break;
                // Keep-alive expiry follows the transport failures: no dialog, immediate relogin.
                case ERROR_CODE.KEEP_ALIVE_CHECK_EXPIRE:
                    errorMessage = NTextManager.GetLText("ERROR_KEEP_ALIVE_EXPIRE");
                    msgbox = MSG_BOX_SHOW.DEBUG_TRUE;
                    errorAction = ERROR_ACTION.RELOGIN;
                    break;
                case ERROR_CODE.RESOURCE_RETURN_FAIL:
                    errorMessage = NTextManager.GetLText("ERROR_RETURN_FAIL");
                    msgbox = MSG_BOX_SHOW.RELEASE_TRUE;
                    errorAction = ERROR_ACTION.GOTO_LOGIN_SCENE;
                    break;
                // Shows a dialog, then logs out and restarts once it is confirmed.
                case ERROR_CODE.INVALID_CACHED_DATA:
                    errorMessage = NTextManager.GetLText("ERROR_INMEMORY_DATA_INVALID");
                    msgbox = MSG_BOX_SHOW.RELEASE_TRUE;
                    errorAction = ERROR_ACTION.RELOGIN;
                    break;
                // errorMessage takes the caller's text, but with DEBUG_TRUE no dialog is built and
                // NONE makes no call, so handling this code only releases the gate.
                case ERROR_CODE.CLIENT_DEFINED_ERROR:
                    errorMessage = errorEvent.err;
                    msgbox = MSG_BOX_SHOW.DEBUG_TRUE;
                    errorAction = ERROR_ACTION.NONE;
                    break;
                // The same key is used for the title and the body, and the game exits once the
                // player confirms.
                case ERROR_CODE.NOW_SERVER_MAINTENANCE:
                    errorMessage = NTextManager.GetLText("ERROR_NOW_SERVER_MAINTENANCE_TITLE");
                    title = "ERROR_NOW_SERVER_MAINTENANCE_TITLE";
                    msgbox = MSG_BOX_SHOW.RELEASE_TRUE;
                    errorAction = ERROR_ACTION.EXIT;
                    break;
                // Same handling as the unknown NETWORK_ERROR: the name or number goes into
                // ERROR_UNKNOWN, followed by a relogin.
                default:
                    msgbox = MSG_BOX_SHOW.DEBUG_TRUE;
                    errorMessage = string.Format(NTextManager.GetLText("ERROR_UNKNOWN"), result.ToString());
                    errorAction = ERROR_ACTION.RELOGIN;
                    break;
            }
        }

        // Only RELEASE_TRUE builds a dialog. DEBUG_TRUE and FLASE take the else branch and run the
        // action immediately, holding the gate only for as long as ErrorAction takes.
        if (msgbox == MSG_BOX_SHOW.RELEASE_TRUE)
        {
            var param = new ImportantMessageBoxDlg.Builder();
            // The title key is resolved here; errorMessage was already resolved text in every case
            // that reaches this point.
            param.SetText(NTextManager.Instance.GetText(title), errorMessage);
            // SetOnlyOneButton leaves just the positive button, so in every forced-end case any
            // press runs the action.
            if (isFoceEnd) param.SetOnlyOneButton();
            param.SetPositiveButtonText(NTextManager.Instance.GetText(buttonText))
            .SetNegativeButtonText(cancalText)
            .SetButtonCB((ret) =>
            {
                // For the download case the dialog is shown again from the same builder before the
                // action runs. After the browser opens, the player still faces the dialog and can
                // press again or decline.
                if(errorAction == ERROR_ACTION.GOTO_DOWNLOAD_URL)
                {
                    ImportantMessageBoxDlg.Show(param.Build());
                }
                // Any result other than OK on the download dialog switches the action to EXIT. The
                // lambda captures the errorAction variable itself, so the change persists for any
                // later run of this callback.
                if (ret != ImportantMessageBoxDlg.IMessageCB.OK)
                { 
                    if(errorAction == ERROR_ACTION.GOTO_DOWNLOAD_URL)
                        errorAction = ERROR_ACTION.EXIT;
                }
                // The gate is released inside ErrorAction, so until a button is pressed every
                // further network failure is dropped.
                ErrorAction(errorAction);
            });
            // Shown once here; the callback decides whether it appears again.
            ImportantMessageBoxDlg.Show(param.Build());
        }
        else ErrorAction(errorAction);
    }
    
    #region Error

    /// <summary>
    /// Shortcut with no parameters. Unmatched results then always show their enum name, because the
    /// default branch has no callback to try.
    /// </summary>
    public static void OnError(int result)
    { 
        OnError(result, null);
    }

    /// <summary>
    /// Errors a screen finds itself, before anything is sent; each name is the key of its text.
    /// </summary>
    public enum ERROR_UI_CODE
    {
        ERROR_UI_ASSEMBLE,  // a rally without a guild
        ERROR_UI_SHIELD,    // an action on a target under its shield
    }

    /// <summary>
    /// A screen's own error, shown as a short popup.
    /// </summary>
    public static void OnError(ERROR_UI_CODE code)
    {
        // The enum member's name is the text key, so a new member needs a text entry with exactly
        // that name. The popup is filled only when the open call returned a usable form.
        PopUpAlarmDlg kDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
        if (kDlg)
            kDlg.Set(NTextManager.Instance.GetText(code.ToString()), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
    }


    /// <summary>
    /// Turns a server request result into UI. Each case sets the message and whether it goes to a
    /// short popup or to a titled message box. It also sets do_hide_msgbox when it drew its own UI
    /// or wants silence, which skips the display at the end. param is read only by
    /// SAILING_CANNOT_SELECT_MONSTER and by the default branch.
    /// </summary>
    public static void OnError(int result, IParams param)
    {
        // do_hide_msgbox is checked first at the end, so it wins when a case sets both flags.
        bool do_hide_msgbox = false;
        bool is_only_popup_alram = false;
        // Sprite and atlas names for the popup; only the Facebook cases change the sprite, to
        // their own icon.
        string alaram_type = "Round_Alarm";
        string atlas_type = "Atlas_Common";
        // title and buttonText are text keys resolved when the message box is built;
        // alaram_message holds already resolved text.
        string title = "ERROR_SYSTEM_COMMON";
        string buttonText = "UI_COMMON_CONFIRM_CHECK";	

        string alaram_message = string.Empty;

        // Cast without a range check. Numbers with no named member reach either the cases written
        // as cast literals or the default branch.
        eRESULT eResult = (eRESULT)result;
        switch (eResult)
        {
            case eRESULT.CONDITION_NOT_EXIST:
                alaram_message = NTextManager.Instance.GetText("ERROR_BUILDING_REQUIRE_CONDITION");
                break;
            case eRESULT.LAST_BUILDING:
                alaram_message = NTextManager.Instance.GetText("ERROR_ENOUGH_CONSTRUCT_BUILDING");
                break;
            case eRESULT.PROCEED_PROGRESS_UNIT:
                alaram_message = NTextManager.Instance.GetText("ERROR_MAKE_UNIT");
                break;

            case eRESULT.BARRACK_ITEM_LACK:
                alaram_message = NTextManager.Instance.GetText("ERROR_SYSTEM_WRONG_ITEM");
                break;

            // Resource shortages go to the popup only, which has no button to answer.
            case eRESULT.NOT_ENOUGH_FOOD:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_FOOD");
                break;
            case eRESULT.NOT_ENOUGH_OIL:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_OIL");
                break;
            case eRESULT.NOT_ENOUGH_IRON:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_IRON");
                break;
            case eRESULT.NOT_ENOUGH_SILVER:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_SILVER");
                break;
            // Cash and gold share one message. When ShopStatus is false, both go to the popup.
            // When it is true, cash gets a plain message box and gold is sent to WarningEnoughGold
            // at the end instead.
            case eRESULT.NOT_ENOUGH_CASH:
            case eRESULT.NOT_ENOUGH_GOLD:
                if(!GameFramework.Instance.ShopStatus)
                    is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_CASH");
                break;
            case eRESULT.NOT_ENOUGH_MATERIAL:
                alaram_message = NTextManager.Instance.GetText("UI_WORKSHOP_NOT_ENOUGH_MATERIAL_MESSAGE");
                break;

            case eRESULT.COOL_TIME:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_TRY_AGAIN_LATER");
                break;
            case eRESULT.COOL_TIME_HAVE_TO_START_CONSTRUCT:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_CANT_USE_IT_YET");
                break;

            case eRESULT.GUILD_JOINED_GUILD_EXISTS:
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_JOINED_GUILD_EXISTS");
                break;
            case eRESULT.GUILD_JOIN_ALREADY_APPLIED:
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_JOIN_ALREADY_APPLIED");
                break;
            case eRESULT.GUILD_JOIN_NOT_ENOUGH_USER_INFO:
                alaram_message = NTextManager.Instance.GetText("ERROR_SYSTEM_WRONG_PLAYER_INFO");
                break;
            case eRESULT.GUILD_JOIN_OTHERS:
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_FULL_REINFORCE_MEMBER");
                break;
            // Builds its own dialog, so the generic display is skipped. The level comes from
            // DEFAULTPARAM.errorValue1, not from param: with 10 stored there, 10 goes into the
            // level format, and the result is wrapped in the bracket markup shown. Nothing appears
            // if the form could not be opened.
            case eRESULT.GUILD_JOIN_UNDER_CASTLE_LEVEL:
                {
                    do_hide_msgbox = true;
                    MessageBoxDlg msg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                    if (null != msg)
                    {
							string string_level = string.Format(NTextManager.Instance.GetText("UI_ACCOUNTSHIFT_CASTLE_LEVEL_FORMAT"), DEFAULTPARAM.errorValue1);
							msg.SetGuildJoinErrorPopup(NTextManager.Instance.GetText("UI_COMMON_NOTICE")
                            ,NTextManager.Instance.GetText("ERROR_GUILD_JOIN_CONDITION_LIMIT_CASTLE")
                            ,string.Format("[FFF400FF]{0}[-]", string_level)
                            ,NTextManager.Instance.GetText(buttonText));
                    }
                }
                break;
            // Same pattern with two values: DEFAULTPARAM.errorValue1 and errorValue2 go to
            // UI_GUILD_JOIN_CONDITION_FORMAT in that order.
            case eRESULT.GUILD_JOIN_UNDER_POWER:
                {
                    do_hide_msgbox = true;
                    MessageBoxDlg msg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                    if (null != msg)
                    {
                        string string_power = string.Format(NTextManager.Instance.GetText("UI_GUILD_JOIN_CONDITION_FORMAT"), DEFAULTPARAM.errorValue1, DEFAULTPARAM.errorValue2);
                        
							msg.SetGuildJoinErrorPopup(NTextManager.Instance.GetText("UI_COMMON_NOTICE")
                            , NTextManager.Instance.GetText("ERROR_GUILD_JOIN_CONDITION_LIMIT_POWER")
                            ,string.Format("[FFF400FF]{0}[-]", string_power)
                            ,NTextManager.Instance.GetText(buttonText));
                    }
                }
                break;

            case eRESULT.GUILD_CREATE_NAME:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_NAME_DUPLICATED");
                break;
            case eRESULT.GUILD_CREATE_SYMBOL:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_ABBREVIATION_DUPLICATED");
                break;

            case eRESULT.GUILD_CHANGE_INFO_NAME:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_NAME_DUPLICATED");
                break;
            case eRESULT.GUILD_CHANGE_INFO_SYMBOL:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_ABBREVIATION_FORMAT_CONDITION");
                break;

            case eRESULT.GUILD_INVALIED_NAME:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_NAME_INVALID");
                break;
            case eRESULT.GUILD_INVALIED_SYMBOL:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_NAME_INVALID");
                break;
			case eRESULT.GUILD_QUIT_TROOP_EXIST:
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_FORBID_LEAVE_BY_FLEETS");
                break;
            case eRESULT.GUILD_NO_GUILD:
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_NO_GUILD");
                break;
            case eRESULT.SAILING_NOT_TEL_DURING_ASSAULT:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_TELEPORT_CANT_DURING_ASSAULT");
                break;
            case eRESULT.SAILING_WRONG_TARGET:
                alaram_message = NTextManager.Instance.GetText("ERROR_SYSTEM_WRONG_TARGET");
                break;
            case eRESULT.GUILD_RALLY_TROOP_ALREADY_RALLIED:
                alaram_message = NTextManager.Instance.GetText("ERROR_SAILING_ALREADY_RALLIED");
                break;
            case eRESULT.SAILING_BATTLE_RALLY_ENOUGH_TROOP:
                alaram_message = NTextManager.Instance.GetText("ERROR_BATTLE_RALLY_ENOUGH_FLEET");
                break;
            case eRESULT.SAILING_ENOUGH_TROOP:
                alaram_message = NTextManager.Instance.GetText("ERROR_REINFORCEMENT_ENOUGH_FLEET");
                break;
            case eRESULT.RALLY_CANT_TEL_DURING_ABLE:
                alaram_message = NTextManager.Instance.GetText("ERROR_TELEPORT_CANT_WHILE_RALLY");
                break;
            case eRESULT.RALLY_CANT_ASSULT_DURING_ABLE:
                alaram_message = NTextManager.Instance.GetText("ERROR_ASSAULT_CANT_WHILE_RALLY");
                break;
            case eRESULT.GUILD_LOCATION_CANT_MOVE:
                alaram_message = NTextManager.Instance.GetText("ERROR_LOCATION_CANT_MOVE");
                break;
            case eRESULT.GUILD_PROTECT_FAILED_BY_TROOPS:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_SAILING_CANT_TARGET_PROTECTED_CITY");
                break;
			case eRESULT.GUILD_WRONG_REQUEST:
                alaram_message = NTextManager.Instance.GetText("ERROR_SYSTEM_WRONG_REQUEST");
                break;
            case eRESULT.GUILD_RALLY_TROOP_IS_NOT_PARTICIPATED:
                alaram_message = NTextManager.Instance.GetText("ERROR_SAILING_NOT_RALLIED_MEMBER");
                break;
            case eRESULT.GUILD_RALLY_TROOP_ALREADY_REINFORCEMENT:
                alaram_message = NTextManager.Instance.GetText("ERROR_SAILING_ALREADY_REINFORCEMENT");
                break;
            case eRESULT.GUILD_PROTECT_FAILED_BY_TROOPS_SAILING:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_PROTECT_FAILED_BY_FLEETS_SAILING");
                break;
			case eRESULT.GUILD_QUIT_WHEN_EXIST_TROOP_IS_RALLYING:
                title = "UI_COMMON_NOTICE";
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_FORBID_LEAVE_WHEN_JOIN_RALLY");
                break;
            // Opens its own stamina dialog and suppresses the generic one.
            case eRESULT.STAMINA_NOT_ENOUGH:
                {
                    do_hide_msgbox = true;
                    MessageBoxDlg.Open_LackStamina();
                }
                break;
            // Opens the popup directly and sets both flags; do_hide_msgbox then keeps the end
            // block from opening a second popup.
            case eRESULT.HOSPITAL_ALREADY_WORKING:
                {
                    do_hide_msgbox = true;
                    is_only_popup_alram = true;

                    PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
                    dlg.Set(NTextManager.Instance.GetText("ERROR_AUTO_REPAIR_HOSPITAL_ALREADY_WORKING"), alaram_type, UICom_AlarmInfo.ALARM_TYPE.NONE, atlas_type,string.Empty);
                }
                break;
            case eRESULT.SHIPYARD_ENOUGH_SHIP:
                title = "UI_COMMON_NOTICE";
                alaram_message = NTextManager.Instance.GetText("ERROR_SHIPYARD_ENOUGH_SHIP");
                break;
            case eRESULT.GUILD_INVITE_DUPLICATE_INVITATION:
                title = "UI_COMMON_NOTICE";
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_INVITE_DUPLICATE_INVITATION");
                break;
            case eRESULT.GUILD_INVITE_FULL:
                title = "UI_COMMON_NOTICE";
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_INVITE_FULL");
                break;
            case eRESULT.GUILD_JOIN_MEMBER_LIMIT:
                title = "UI_COMMON_NOTICE";
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_FORBID_JOIN_MEMBER_LIMIT");
                break;
            case eRESULT.GUILD_DISBAND_RALLY_ATTACK:
                title = "UI_COMMON_NOTICE";
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_DISBAND_RALLY_ATTACK");
                break;
            case eRESULT.GUILD_DISBAND_EXIST_MEMBER:
                title = "UI_COMMON_NOTICE";
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_DISBAND_MEMBER_EXISTS");
                break;

            case eRESULT.GUILD_FUND_DEVIDEND_NO_AUTHORITY:
                title = "UI_COMMON_NOTICE";
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_FUND_DEVIDEND_NO_AUTHORITY");
                break;
            case eRESULT.GUILD_BUFF_NOT_ENOUGH_POINT:
                title = "UI_COMMON_NOTICE";
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_BUFF_NOT_ENOUGH_POINT");
                break;
            // Both dividend conditions build one message. localstr is emptied first, then the two
            // ConstInfo thresholds fill the format in the order contribution, fund.
            case eRESULT.GUILD_FUND_DEVIDEND_BAD_CONDITION_CONTRIBUTION:
            case eRESULT.GUILD_FUND_DEVIDEND_BAD_CONDITION_FUND:
                title = "UI_COMMON_NOTICE";
                localstr.Length = 0;
                alaram_message = localstr.AppendFormat(NTextManager.Instance.GetText("ERROR_GUILD_FUND_DEVIDEND_CONDITION"),
                    Datas.ConstInfo.GuildDevidendConditionContributon, Datas.ConstInfo.GuildDevidendConditionFund).ToString();
                break;
            case eRESULT.BUILD_MEALCENTER_NOT_HAVE_CMD_INST:
            case eRESULT.BUILD_MEALPLACE_NOT_HAVE_CMD_INST:
                title = "UI_COMMON_NOTICE";
                alaram_message = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK");
                break;

            // These results show nothing from this method.
            case eRESULT.BUILD_FULLCOLONYSLOT:
                do_hide_msgbox = true;
                break;
            case eRESULT.BUILD_EXCEEDMC:
                do_hide_msgbox = true;
                break;

            case (eRESULT)6075: // 병영 유닛 보호수량 찼음
                title = "UI_COMMON_NOTICE";
                alaram_message = NTextManager.Instance.GetText("UI_MEALPLACE_TROOP_FULL_MESSAGE");
                break;
            case eRESULT.BUILD_NEED_PRE_MEMORIAL_IS_NOT_CONSTRUCTED:
                {
                    title = "UI_COMMON_NOTICE";
                    alaram_message = NTextManager.Instance.GetText("ERROR_NOT_EXISTS_NEED_BUILDING");
                    break;
                }
            case eRESULT.BUILD_CANNOT_UPGRADE_BY_MEMORIAL_LV:
                do_hide_msgbox = true;
                break;

            case eRESULT.TM_TERMS_ALREADY_COMPLETE:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("TREASURE_SKILL_COOLTIME");
                break;
            case eRESULT.WORKSHOP_TM_EQUIPMENT_ANIMATION:              // 제작된 특수병과 장비가 존재합니다.
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("UI_WORKSHOP_DISASSEMBLE_SELECT_MATERIAL_POPUP");
                break;
            case eRESULT.WATCHTOWER_REWARD_MAIL_FAIL:
                {
                    title = "UI_COMMON_NOTICE";
                    alaram_message = NTextManager.Instance.GetText("ERROR_WATCHTOWER_REWARD_FAIL");
                }
                break;
            // The Facebook failures hide the loading spinner first, then show the popup with the
            // Facebook alarm sprite; the atlas stays Atlas_Common.
            case eRESULT.FACEBOOK_GIFT_REQUEST_FAIL_WRONG_PARAMETER:
                PublicUIMethod.ShowLoadingSpin(false);
                is_only_popup_alram = true;
                alaram_type = "icon_Facebook_AlarmMark";
                atlas_type = "Atlas_Common";
                alaram_message = NTextManager.Instance.GetText("ERROR_TRY_AGAIN_LATER");
                break;

            // 비동기
            case eRESULT.FACEBOOK_GIFT_REQUEST_FAIL_NOT_SENDED_GIFT_ITEM:
                PublicUIMethod.ShowLoadingSpin(false);
                is_only_popup_alram = true;
                alaram_type = "icon_Facebook_AlarmMark";
                atlas_type = "Atlas_Common";
                alaram_message = NTextManager.Instance.GetText("ERROR_SYSTEM_WRONG_ITEM");
                break;
            case eRESULT.FACEBOOK_GIFT_REQUEST_FAIL_LORD_STAMINA_IS_FULL:
                PublicUIMethod.ShowLoadingSpin(false);
                is_only_popup_alram = true;
                alaram_type = "icon_Facebook_AlarmMark";
                atlas_type = "Atlas_Common";
                alaram_message = NTextManager.Instance.GetText("ERROR_LORD_STAMINA_IS_ALREADY_FULL");
                break;
            case eRESULT.FACEBOOK_GIFT_REQUEST_FAIL_ALREADY_SEND_GIFT_ITEM_YET:
                PublicUIMethod.ShowLoadingSpin(false);
                is_only_popup_alram = true;
                alaram_type = "icon_Facebook_AlarmMark";
                atlas_type = "Atlas_Common";
                alaram_message = NTextManager.Instance.GetText("ERROR_FACEBOOK_SEND_GIFT_YET");
                break;
            case eRESULT.FACEBOOK_TO_USER_REQUEST_FAIL_NOT_SENDED_GIFT_ITEM:
                PublicUIMethod.ShowLoadingSpin(false);
                is_only_popup_alram = true;
                alaram_type = "icon_Facebook_AlarmMark";
                atlas_type = "Atlas_Common";
                alaram_message = NTextManager.Instance.GetText("ERROR_SYSTEM_WRONG_ITEM");
                break;
            case eRESULT.FACEBOOK_TO_USER_REQUEST_FAIL_ALREADY_GET_MAX:
                PublicUIMethod.ShowLoadingSpin(false);
                is_only_popup_alram = true;
                alaram_type = "icon_Facebook_AlarmMark";
                atlas_type = "Atlas_Common";
                alaram_message = NTextManager.Instance.GetText("ERROR_FACEBOOK_ENOUGH_GET_GIFT");
                break;
            case eRESULT.FACEBOOK_TO_USER_REQUEST_FAIL_ALREADY_GET:
                PublicUIMethod.ShowLoadingSpin(false);
                is_only_popup_alram = true;
                alaram_type = "icon_Facebook_AlarmMark";
                atlas_type = "Atlas_Common";
                alaram_message = NTextManager.Instance.GetText("ERROR_FACEBOOK_ALREADY_GET_GIFT");
                break;
            // Besides the popup, closes AssembleDetailDlg_new when it exists and is visible;
            // GetUIForm may return null, which the check covers.
            case eRESULT.OCCUPY_REQUEST_FAIL_ENOUGH_FLEET:
                PublicUIMethod.ShowLoadingSpin(false);
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("UI_OCCUPY_ENOUGH_CITY_MESSAGE");

                AssembleDetailDlg_new popup = UIFormManager.Instance.GetUIForm<AssembleDetailDlg_new>("AssembleDetailDlg_new", "UI Root");
                if(popup != null && popup.Visible == true)
                {
                    popup.Close();
                }
                break;
            case (eRESULT)6106:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_NOT_DEVELOPMENT_YET");
                break;
            case eRESULT.OCCUPY_CHANGE_ANGLE_TIME_IS_REMAINING:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILDCANNONTOWER_CHANGE_ANGLE_LIMIT_TIME");
                break;
            case eRESULT.OCCUPY_FIRE_TIME_IS_REMAINING:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILDCANNONTOWER_FIRE_LIMIT_TIME");
                break;
            case eRESULT.ATTACK_NO_VAILD_GUILD:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_ATTACK_NO_VAILD_GUILD");
                break;
            case eRESULT.ATTACK_NO_GUILDBUILDING:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_ATTACK_NO_GUILDBUILDING");
                break;
            case eRESULT.ATTACK_CO_GUILDBUILDING_CONSTRUCT:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_ATTACK_CONSTRUCT_GUILDBUILDING");
                break;
                // 길드 병영에 적 부대가 배정안되어 있으면 올수 없다.
            case eRESULT.ATTACK_CO_GUILDBUILDING_EMPTY_SHIP:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_ATTACK_NO_ATTACK_GUILDBUILDING");
                break;
            // The only case that reads param. When it is a ParamDefault, its errorValue1 fills the
            // format; any other IParams, or null, gives 0. localstr is reset first so no text from
            // the previous message is left in it.
            case eRESULT.SAILING_CANNOT_SELECT_MONSTER:
                {
                    title = "UI_COMMON_INFO";
                    localstr.Length = 0;
                    long current_troop_num = param is ParamDefault ? (param as ParamDefault).errorValue1 : 0;
                    alaram_message = localstr.AppendFormat(NTextManager.Instance.GetText("UI_FIELD_MESSAGE_MONSTER_CONDITION_FORMAT"), current_troop_num).ToString();
                }
                break;
            case eRESULT.SAILING_CANNOT_SELECT_PROTECTED_MONSTER:
                {
                    title = "UI_COMMON_INFO";
                    alaram_message = NTextManager.Instance.GetText("ERROR_SAILING_BEGINNER_PROTECT_LEVEL");
                }
                break;
            case eRESULT.SAILING_IS_UNDER_BEGINNER_TIME:
                title = "UI_COMMON_INFO";
                alaram_message = NTextManager.Instance.GetText("ERROR_SAILING_BEGINNER_PROTECT_TIME");
                break;
            case eRESULT.GLOBAL_MISSION_NO_ENOUGH_TICKET:
                title = "UI_COMMON_INFO";
                alaram_message = NTextManager.Instance.GetText("UI_NPC_MESSAGE_ENOUGHTICKET");
                break;
            case eRESULT.SAILING_REQUEST_INVALID:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_SAILING_REQUEST"); //  =출발 도시(성)이 이동가능 한 상태가 아닙니다.
                break;
            case eRESULT.OCCUPY_TIME_IS_ALREADY_RETURN:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_OCCUPY_FLEET_ALREADY_RETURN");
                break;
                // 적길드가 해당 클라이언트 보다 전월전세력 뽑았는지 확인한다. 
            case eRESULT.ASSAULT_ENEMY_SCOUT_FAIL:
                title = "UI_COMMON_INFO";
                alaram_message = NTextManager.Instance.GetText("ERROR_ASSAULT_ENEMY_SCOUT_FAIL");
                break;
            // Uses the shared popup helper directly and hides the generic display.
            case eRESULT.SAILING_ALREADY_MONSTER:
                {
                    do_hide_msgbox = true;
                    PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_SAILING_ALREADY_MONSTER"));
                }
                break;
            case eRESULT.SAILING_ALREADY_RESOURCE_ISLAND:
                {
                    do_hide_msgbox = true;
                    PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_SAILING_ALREADY_RESOURCE_ISLAND"));
                }
                break;
            case eRESULT.GUILD_DISBAND_FAIL_OCUPPY:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("UI_GUILD_DISBAND_MESSAGE");
                break;
            case eRESULT.ALREADY_HAVE_PRE_EVENT:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_DOCK_SELLING_SHIP");
                break;
            case eRESULT.GUILD_DISBAND_FAIL_CITY_OCCUPY:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_CITY_OCCUPY_NOT_DISBAND");
                break;
            case eRESULT.GUILD_JOIN_NOT_ENOUGH_USER_LEVEL:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_JOIN_MEMBER_LIMIT");
                break;
            case eRESULT.GUILD_CREATE_NOT_ENOUGH_USER_LEVEL:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_GUILD_CREATE_REQUIRE_CONDITION");
                break;
            case (eRESULT.TM_EXIST_FINISH_CHAPTER):
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_TREASURE_SKILL_KIND_1_START_CONSTRUCT");
            
                break;
            case eRESULT.BUFF_CANNOT_USE_REMAIN_TIME:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_BUFF_CANT_USE_TIME");
                break;
            case eRESULT.BUFF_CANNOT_USE_LOW_BUFF:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_BUFF_CANT_USE_LOW_STAT");
                break;
            case eRESULT.PVP_GRADE_UNDER_LIMIT:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_SHIP_UPGRADE_POINT");
                break;

            case eRESULT.RAMPART_FULL_ENDURANCE:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_RAMPART_FULL_ENDURANCE");
                break;
            case eRESULT.SHIP_PRODUCE_FAIL_NO_SHIPYARD:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_SHIPYARD_REQUIRE_SHIPYARD");
                break;
            case eRESULT.SHIP_PRODUCE_FAIL_ENOUGH_SHIP_GOV:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_CANNOT_GET_UNIT_NO_EMPTY_SPACE");
                break;
            case eRESULT.BARRACK_TROOP_SAME_TYPE_ERROR:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("MAIL_SAME_TYPE_ERROR");
                break;
            case eRESULT.SPECIAL_CANCEL_ATDEVELOPMENT_ERROR:  //특화 도중엔 사용불가
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_CANT_USE_IT_NOW");
                break;
            case eRESULT.CLIENT_INVALID_PARAMETER:  
                alaram_message = NTextManager.Instance.GetText("ERROR_SYSTEM_WRONG_REQUEST");
                break;
            case eRESULT.WORKSHOP_UNSUITABLE_MATERIALS:
                is_only_popup_alram = true;
                alaram_message = "(임시)해당 재료로 장비를 제작할 수 없습니다.";
                break;
            case eRESULT.USER_EQUIPMENT_LOCKER_FULL:
                is_only_popup_alram = true;
                // The locker limit is formatted from DEFINE.GameDefine.EQUIPMENT_MAX, so the text
                // changes together with that constant.
                alaram_message = string.Format(NTextManager.Instance.GetText("ERROR_EQUIPMENT_MAX_COUNT"), DEFINE.GameDefine.EQUIPMENT_MAX);
                break;
            case eRESULT.EQUIPMENT_EQUIP_BAD_CONDITION_TRIBE:
                is_only_popup_alram = true;
                alaram_message = string.Format(NTextManager.Instance.GetText("ERROR_PLUNDERER_CANNNOT_USE_SHIELD"), DEFINE.GameDefine.EQUIPMENT_MAX);
                break;
            case eRESULT.WORKSHOP_UNSUITABLE_MATERIALS_SUGGESTION:
                {
                    do_hide_msgbox = true;
                }
                break;

            case (eRESULT)6152:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_COMBINE_ITEM");
                break;
            case eRESULT.SAILING_CHATTING_BLOCK_LEVEL:
                is_only_popup_alram = true;
                // The minimum chat level comes from ConstInfo, so the text follows that value.
                alaram_message = string.Format(NTextManager.Instance.GetText("ERROR_NO_USE_SERVER_CHAT"), Datas.ConstInfo.ChatBlockMinLevel);
                break;
            // The guild manager builds the whole message from the user's limit refresh time,
            // looked up with the argument 3000 as given.
            case eRESULT.GUILD_JOIN_LIMIT_TIME:
                 {
                     is_only_popup_alram = true;
                     alaram_message = string.Format(NrTSingleton<GuildManager>.Instance.GuildJoinLimitTimeMsg(NrTSingleton<User>.Instance.GetUserLimitRefreshTime(3000)));
                 }
                break;
            case (eRESULT.GUILD_CAPTURE_FAIL_BY_ENEMY):   //커스텀으로 처리해야 UI문구가 바뀔수 있어서 하드하게 네트워크단에서 줘버림
                {
                    is_only_popup_alram = true; 
                    alaram_message = NTextManager.Instance.GetText("ERROR_PROTECT_FAILED_ANOTHERGUILD");
                break;
            }

            case eRESULT.RESTRICT_CHATTING_PROTECT:
                title = "UI_COMMON_NOTICE";
                alaram_message = NTextManager.Instance.GetText("ERROR_SYSTEM_ROYALSOCIETY_REQUEST");
                break;

                // 길드 군주회 길드 기부하기 실패
            case eRESULT.GUILD_PRESENT_SEND_FAIL:
                {
                    is_only_popup_alram = true;
                    alaram_message = NTextManager.Instance.GetText("GUILD_PRESENT_SEND_FAIL");
                }
                break;
                // 강화 실패
            case eRESULT.USER_EQUIPMENT_ENCHANT_FAIL:
                {
                    is_only_popup_alram = true;
                    alaram_message = NTextManager.Instance.GetText("NOTIFY_ENCHANT_ERROR");
                }
                break;
                // 보호 실패
            case eRESULT.GUILD_CAPTURE_FAIL_BY_CHAOTIC:
                {
                    is_only_popup_alram = true;
                    alaram_message = NTextManager.Instance.GetText("ERROR_PROTECT_FAILED_CHAOTIC");
                }
                break;
            case eRESULT.BUFF_CANNOT_USE_PVP:
                {
                    is_only_popup_alram = true;
                    alaram_message = NTextManager.Instance.GetText("ERROR_BUFF_CANT_USE_TIME");
                }
                break;
            case (eRESULT.RAID_CHALLENGE_COUNT_ZERO):
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_CHALLENGE_CHANCE_EMPTY");
                break;
            case (eRESULT.RAID_CHALLENGED):
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_LEGEND_EMPEROR_CHALLENGE");
                break;
            case (eRESULT.RAID_EXIST_BOSS):
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_CLICK_LEGEND_EMPEROR");
                break;
            case (eRESULT.RECALL_NOT_FOUND_SPACE):
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("ERROR_RECALL_SPACE");
                break;
            case eRESULT.OPERATION_INFO_NOT_EXIST_USER_IN_NEW_SEASON:
                is_only_popup_alram = true;
                alaram_message = "해당 UserID가 해당 서버에 존재하지 않습니다.";
                break;
            case eRESULT.MISSILE_FULL:
                title = "UI_COMMON_NOTICE";
                alaram_message = NTextManager.Instance.GetText("UI_MISSILE_FULL_MESSAGE");
                break;
            case eRESULT.ALREADY_SENT_RESOURCE_YET:
                is_only_popup_alram = true;
                alaram_message = "이미 자원 지원중입니다.";
                break;
            case eRESULT.EMPEROR_REQUEST_QUERY:
                is_only_popup_alram = true;
                alaram_message = NTextManager.Instance.GetText("UI_MESSAGE_ARMY_CANNOT_GET");
                break;
            // Unnamed results first give param a chance to handle them. DoCustomAction runs its
            // callback and returns true, which hides all UI here. Otherwise the enum text is shown
            // under the notice title, and a value with no name shows as its number.
            default:
                {
                    // 에러를 아예 무시하고 싶은 경우에 네트워크 코드 상단에 커스텀 처리 가넝
                    if (param != null && param.DoCustomAction())
                        do_hide_msgbox = true;
                    else
                    {
                        title = "UI_COMMON_NOTICE";
                        alaram_message = eResult.ToString();
                    }                   
                }
                break;
        }

        // Generic display, skipped when a case drew its own UI or wants silence.
        if (!do_hide_msgbox)
        {
            // 돈 없는 에러일 경우만 다른 버튼으로 바꿔서 메시지 처리합니다.
            if (!is_only_popup_alram)
            {
                // NOT_ENOUGH_GOLD reaches this point only when ShopStatus was true, and it gets
                // the gold warning instead of the plain box.
                if (eResult != eRESULT.NOT_ENOUGH_GOLD)
                {
                    PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText(title),
                                                 alaram_message,
                                                 NTextManager.Instance.GetText(buttonText));
                }
                // 골드모자를때, 상점으로 보내주기. & 주의사항 메세지
                else
                {
                    PublicUIMethod.WarningEnoughGold();
                }
            }
            else
            {
                // Popup with the sprite and atlas chosen above, Round_Alarm on Atlas_Common unless
                // a case changed them.
                PopUpAlarmDlg kDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root",true);
                if (kDlg)
                    kDlg.Set(alaram_message, alaram_type, UICom_AlarmInfo.ALARM_TYPE.NONE, atlas_type,string.Empty);
            }
        }
    }    
    #endregion

    /// <summary>
    /// Extra data for OnError: four numeric slots and an optional callback. The internal
    /// constructor limits creation to this assembly. DEFAULTPARAM is the instance the guild-join
    /// cases read.
    /// </summary>
    public class ParamDefault : IParams
    {
        public long errorValue1 = 0;
        public long errorValue2 = 0;
        public long errorValue3 = 0;
        public long errorValue4 = 0;

        System.Action _customFunc;
        /// <summary>
        /// Any caller can set the callback, but only this class and its subclasses can read it, so
        /// outside code triggers it only through DoCustomAction.
        /// </summary>
        public System.Action customFunc { set { _customFunc = value; } protected get { return _customFunc; } }

        internal ParamDefault() { }

        /// <summary>
        /// Resets the callback and all four values so a reused instance such as DEFAULTPARAM
        /// carries nothing into the next error.
        /// </summary>
        public void Clear()
        {
            customFunc = null;
            errorValue1 = errorValue2 = errorValue3 = errorValue4 = 0;
        }
        /// <summary>
        /// Runs the callback if one is set and reports whether it did. It does not clear the
        /// callback, so the callback runs again on the next unmatched result unless Clear is
        /// called.
        /// </summary>
        public bool DoCustomAction()
        {
            if (customFunc != null)
            {
                customFunc();
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// What OnError needs from its param: the default branch calls DoCustomAction. ParamDefault is
    /// the implementation in this file.
    /// </summary>
    public interface IParams
    {
        System.Action customFunc { set; }
        void Clear();
        bool DoCustomAction();
    }

    /// <summary>
    /// Dialog mode for NetworkErrorHandler. Only RELEASE_TRUE shows a dialog; the other two run the
    /// action at once.
    /// </summary>
    private enum MSG_BOX_SHOW
    {
        DEBUG_TRUE,
        RELEASE_TRUE,
        FLASE,
    }
}
