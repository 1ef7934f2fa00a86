/*
 * Renders one guild log entry as a row in an infinite grid and turns a tap on it into navigation.
 * SetGridData takes the entry from obj[1], closes any open extension window, and fills the time
 * label, the log text and a type-specific icon sprite and color. OnClick_Move reads the same
 * stored _info. It clears the camera controller's selection fields. Then, depending on the log
 * type, it closes the log and menu dialogs and force-moves the user to the logged field position,
 * opens a research or buff view, or only logs a warning.
 */
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;

public class GridItem_GuildLog : InfinityGridItem
{
    /// <summary>
    /// Replaced on every SetGridData call, and null when obj[1] is not a GridItem_GuildLog_Info or
    /// the call returned early; OnClick_Move does nothing while it or its guildLog is null.
    /// </summary>
    GridItem_GuildLog_Info _info;
    UISprite sprite;
    public GridItem_GuildLog()
    {

    }

    private enum Components
    {
        Label_GuildTime_01,
        Label_GuildLog_01,
        Sprite_GuildLogBox_01,
        Sprite_Log_image_01,
        InteractionObj,
    }

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();

        sprite = GetControl<UISprite>(Components.Sprite_Log_image_01);
    }

    protected override void BindEvents()
    {
        base.BindEvents();

        this.BindEvent<UIButton>(Components.InteractionObj, OnClick_Move);
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        // obj[1] carries this row's info object; on a failed cast or a null guildLog the method
        // returns before any label or sprite is set.
        _info = obj[1] as GridItem_GuildLog_Info;

        if (_info == null)
        {
            return;
        }

        if (_info.guildLog == null)
        {
            return;
        }

        // extension window를 닫아준다.
        SetExtensionWindow(false, 0);

        // The log's time value goes through PublicMethod.GetDueDate and is shown on two lines: a
        // zero-padded four-digit year, two-digit month and day, then a line break and two-digit
        // hour and minute.
        System.DateTime time = PublicMethod.GetDueDate(_info.guildLog.time);
        SetText(Components.Label_GuildTime_01, string.Format("{0:0000}-{1:00}-{2:00}\n{3:00}:{4:00}", time.Year, time.Month, time.Day, time.Hour, time.Minute));

        SetText(Components.Label_GuildLog_01, _info.guildLog.logText);
        // Both the icon name and its color come from extension methods on the log type, so each
        // log type keeps a consistent look.
        SetSprite(Components.Sprite_Log_image_01, _info.guildLog.eLogType.GetLogIconSpriteName(), false);
        SetSpriteColor(Components.Sprite_Log_image_01, _info.guildLog.eLogType.GetLogIconSpriteColor(), true);
    }

    private void OnClick_Move()
    {
        if (_info == null)
            return;

        if (_info.guildLog == null)
            return;

        // These selection fields are zeroed on every click that passes the null checks, before the
        // log type is examined, so even a row with no move target clears the current selection.
        GameCameraController.Instance.SELECT_FIELDOBJECTID = 0;
        GameCameraController.Instance.SELECT_GUILDBUILDLEVEL = 0;
        GameCameraController.Instance.SELECT_GUILDBUILDKIND = 0;
        GameCameraController.Instance.SELECT_ASSET_INDEX = 0;

        // IsMoveType is tested first, so when it is true IsMoveMenuType is never consulted.
        if (_info.guildLog.IsMoveType())
        {
            NDream.WDebug.FLogWarning("GridItem_GuildLog.OnClick_Move() - IsMoveType() : " + _info.guildLog.eLogType);
            //이곳에 이동을 넣어준다.
            UIFormManager.Instance.CloseUIForm<GuildLogDlg>("GuildLogDlg");
            UIFormManager.Instance.CloseUIForm<GuildMenuDlg_new>("GuildMenuDlg_new");
            // The log's posX and posY become the x and z of the target position, with height fixed
            // at 0.
            NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(_info.guildLog.posX, 0, _info.guildLog.posY));
        }
        else if (_info.guildLog.IsMoveMenuType())
        {
            NDream.WDebug.FLogWarning("GridItem_GuildLog.OnClick_Move() - IsMoveMenuType() : " + _info.guildLog.eLogType);
            // Only the three cases below act; any other menu-type log only produces the warning
            // above.
            switch (_info.guildLog.eLogType)
            {
                case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_RESEARCH_COMPLETE:
                    {
                        UIFormManager.Instance.CloseUIForm<GuildLogDlg>("GuildLogDlg");
                        // 스킬 연구와 아이템 연구로 나누어짐
                        if( _info.guildLog.param1 < 20000 )
                        {
                            // param1 below 20000 opens the skill tree; 20000 or more fetches the
                            // research dialog and opens it only if the manager returned one.
                            UIFormManager.Instance.OpenUIForm<GuildSkillTreeDlg>("GuildSkillTreeDlg", "UI Root", true);
                        }
                        else
                        {
                            GuildResearchDlg_new dlg = UIFormManager.Instance.GetUIForm<GuildResearchDlg_new>("GuildResearchDlg_new", "UI Root");
                            if (null != dlg)
                            {
                                dlg.Open();
                            }
                        }
                    }
                    break;

                case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUFF_START:
                    {
                        UIFormManager.Instance.CloseUIForm<GuildLogDlg>("GuildLogDlg");
                        // Buff start and buff complete logs take the same path: close the log
                        // dialog, then move to the fort.
                        View_GuildFortBuffUI_GuildBuffLog();
                    }
                    break;

                case DEFINE.GuildDefine.eGUILD_LOG_TYPE.eGUILD_LOG_BUFF_COMPLETE:
                    {
                        UIFormManager.Instance.CloseUIForm<GuildLogDlg>("GuildLogDlg");
                        View_GuildFortBuffUI_GuildBuffLog();
                    }
                    break;
            }
        }
        else
        {
            NDream.WDebug.FLogWarning("GridItem_GuildLog.OnClick_Move() : " + _info.guildLog.eLogType);
        }
    }

    /// <summary>
    /// 영지 이동
    /// </summary>
    public void View_GuildFortBuffUI_GuildBuffLog()
    {
        // Looks up the guild building of kind 1401 and moves the normal field map to its Level and
        // cell coordinates only when the building exists, its Status is exactly 1 and the field
        // map is available; otherwise nothing happens.
        FIELD_GUILD_INFO fieldGuild = NrTSingleton<GuildManager>.Instance.GetBuildInfoFromKind(1401);

        if (fieldGuild != null)
        {
            if (fieldGuild.Status != 1)
            {
                return;
            }

            FieldMapMono fieldMapMono = FieldMapManager.Get(GameLogic.Field.FieldType.Normal);

            if (fieldMapMono != null)
            {
                fieldMapMono.Field_GoToPosition(fieldGuild.Level, fieldGuild.Cell_X, fieldGuild.Cell_Y);
            }
        }

    }

}
