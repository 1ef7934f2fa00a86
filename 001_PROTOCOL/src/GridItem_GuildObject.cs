/*
 * Fills one row of an infinite grid list with a guild mail report about an attack on a guild
 * object or a guild cannon. SetGridData takes the row info from the second element of the data
 * array and keeps it for the coordinate click. It then writes the shared time, losses and
 * coordinates, and branches on the report type to fill either the object damage block or the
 * cannon block. Each branch switches between alternate title backgrounds and shows either Item_01
 * or CannonInfo. Clicking the coordinate control moves the player to the report's field cell when
 * that move is allowed.
 */
using UnityEngine;
using PROTOCOL.COMMON;
using GameLogic;
using GameLogic.Field;
using ValtaNix;

public class GridItem_GuildObject : InfinityGridItem
{
    /// <summary>
    /// BindControl&lt;Components&gt; binds these names as a set in BindControls, and every setter
    /// below addresses its control through them.
    /// </summary>
    public enum Components
    {
        Label_Title_00,
        Label_Time_00,
        Sprite_Tittle_Back_00,
        Sprite_Tittle_Back_01,
        Label_Coordinate_Battle_01,
        Sprite_Grade,
        Label_Power_Price_00,
        Label_medical_history_Price_00,
        Label_Injury_Price_00,
        Label_Survival_Price_00,
        Label_GuildCannon_Title_00,
        Sprite_Tittle_Back_02,
        Sprite_Tittle_Back_03,
        Item_01,
        Label_Item_Number_00_a,
        Label_Item_Number_01_a,
        Label_Item_Name_00_a,
        Coordinate_Battle_01,
        Label_medical_history_00,
        Label_Injury_00,
        Label_Survival_00,
        CannonInfo,
    }
    
    /// <summary>
    /// Holds the last row info that SetGridData accepted and is read by Click_Coord; a row that
    /// arrives without valid info leaves it unchanged.
    /// </summary>
    private GridItem_GuildObjectInfo _info;

    public GridItem_GuildObject() : base()
    {

    }

    public override void BindControls()
    {
        base.BindControls();
        this.BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        // Only the coordinate control takes clicks, and it routes them to Click_Coord.
        BindEvent<UIButton>(Components.Coordinate_Battle_01, Click_Coord);
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);
        // Only element 1 is read here; a missing or differently typed entry returns early and
        // leaves the row as it was last drawn.
        GridItem_GuildObjectInfo info = obj[1] as GridItem_GuildObjectInfo;
        if (info == null) return;
        _info = info;

        // Time, losses and coordinates come from the shared base type before the branch, so a type
        // other than OBJECT or CANNON gets only these.
        SetCommonInfo(info.guildobject);
        switch (info.type)
        {
            case GridItem_GuildObjectInfo.Guild_Mail_Type.OBJECT:
                {
                    SetObjectInfo(info);
                }
                break;
            case GridItem_GuildObjectInfo.Guild_Mail_Type.CANNON:
                {
                    SetCannonInfo(info);
                }
                break;
        }
    }

    void SetObjectInfo(GridItem_GuildObjectInfo info)
    {
        // A payload that is not MAIL_GUILD_OBJECT, or a BuildKind with no building entry, stops
        // here with only the common fields filled.
        MAIL_GUILD_OBJECT guildobject = info.guildobject as MAIL_GUILD_OBJECT;
        if (guildobject == null) return;
        var objectinfo = Datas.GuildBuildingInfo.Find(guildobject.BuildKind);
        if (objectinfo == null) return;

        SetText(Components.Label_Title_00, NTextManager.Instance.GetText("UI_NOTE_BUILD_ATTACK_REPORT_TITLE"));

        SetText(Components.Label_GuildCannon_Title_00, string.Format("[{0}]{1}", guildobject.GuildNickname, NTextManager.Instance.GetText(objectinfo.Name)));

        SetSprite(Components.Sprite_Grade, objectinfo.Icon);
        SetActive(Components.Sprite_Tittle_Back_00, true);
        SetActive(Components.Sprite_Tittle_Back_01, false);
        SetActive(Components.Sprite_Tittle_Back_02, true);
        SetActive(Components.Sprite_Tittle_Back_03, false);


        // Lost durability is shown in full with separators, while current and max durability use
        // the unitized form, joined as "current/max".
        SetText(Components.Label_Item_Number_00_a, PublicUIMethod.ThousandSeparateString(guildobject.LostDurability));
        SetText(Components.Label_Item_Number_01_a, string.Format("{0}/{1}",
            PublicUIMethod.GetUnitizedString(guildobject.CurrentDurability),
            PublicUIMethod.GetUnitizedString(guildobject.MaxDurability)));


        string desc012 = NTextManager.Instance.GetText("UI_NOTE_GUILDBUILDING_DEMAGE");
        SetText(Components.Label_Item_Name_00_a, desc012);
        SetText(Components.Label_GuildCannon_Title_00, string.Format("[{0}]{1}", guildobject.GuildNickname, NTextManager.Instance.GetText(objectinfo.Name)));

        SetText(Components.Sprite_Grade, objectinfo.Icon);

        SetActive(Components.Item_01, true);
        SetActive(Components.CannonInfo, false);

        // Both branches finish with SetExtensionWindow(true, 0), after their visibility changes.
        SetExtensionWindow(true, 0);
    }

    void SetCannonInfo(GridItem_GuildObjectInfo info)
    {
        // A payload that is not MAILCONTENTS_GUILD_CANNON, or an unknown BuildKind, stops here
        // with only the common fields filled.
        MAILCONTENTS_GUILD_CANNON guildcannoninfo = info.guildobject as MAILCONTENTS_GUILD_CANNON;
        if (guildcannoninfo == null) return;
        var guildcannoninfodata = Datas.GuildBuildingInfo.Find(guildcannoninfo.BuildKind);
        if (guildcannoninfodata == null) return;


        // Only BuildKind 1601 and 1421 relabel the cannon rows. 1601 hides the survival pair and
        // 1421 turns it back on, so if this item is filled again it does not keep an earlier
        // hidden state. Any other kind keeps the labels and title from the item's previous fill.
        switch (guildcannoninfo.BuildKind)
        {
            case 1601:
                SetText(Components.Label_medical_history_00, NTextManager.Instance.GetText("UI_NOTE_GUILDBUILDING_SHIP_TOTAL_HP"));
                SetText(Components.Label_Injury_00, NTextManager.Instance.GetText("UI_NOTE_GUILDBUILDING_AIRCRAFT_DEMAGE"));
                SetActive(Components.Label_Survival_Price_00, false);
                SetActive(Components.Label_Survival_00, false);
                SetText(Components.Label_Title_00, NTextManager.Instance.GetText("UI_NOTE_GUILDBUILDING_SHIP_DEMAGE_INFO"));
                break;
            case 1421:
                SetText(Components.Label_medical_history_00, NTextManager.Instance.GetText("UI_NOTE_GUILDBUILDING_AIRCRAFT_TOTAL_HP"));
                SetText(Components.Label_Injury_00, NTextManager.Instance.GetText("UI_NOTE_GUILDBUILDING_AIRCRAFT_DEMAGE"));
                SetActive(Components.Label_Survival_00, true);
                SetActive(Components.Label_Survival_Price_00, true);
                SetText(Components.Label_Survival_00, NTextManager.Instance.GetText("UI_NOTE_GUILDBUILDING_AIRCRAFT_TOTAL_COUNT"));
                SetText(Components.Label_Title_00, NTextManager.Instance.GetText("UI_NOTE_GUILDBUILDING_DEMAGE_INFO"));
                break;
        }
        SetText(Components.Label_GuildCannon_Title_00, string.Format("[{0}]{1}", guildcannoninfo.GuildNickname, NTextManager.Instance.GetText(guildcannoninfodata.Name)));
        SetSprite(Components.Sprite_Grade, guildcannoninfodata.Icon);

        // This is the opposite background pair to SetObjectInfo, with CannonInfo shown instead of
        // Item_01.
        SetActive(Components.Sprite_Tittle_Back_00, false);
        SetActive(Components.Sprite_Tittle_Back_01, true);
        SetActive(Components.Sprite_Tittle_Back_02, false);
        SetActive(Components.Sprite_Tittle_Back_03, true);
        SetActive(Components.Item_01, false);
        SetActive(Components.CannonInfo, true);
        SetExtensionWindow(true, 0);

    }

    void SetTime(MAIL_GUILD_NOTE_BASE info)
    {
        // The localized template receives the relative amount as {0} and its unit as {1}, both
        // derived from SendTime.
        SetText(Components.Label_Time_00,
            string.Format(ValtaNix.NTextManager.Instance.GetText("UI_CHAT_MEASURE_TIME_COUNT"),
            PublicUIMethod.GetRelativePressedTime(info.SendTime), PublicUIMethod.GetRelativeTimeUnit(info.SendTime)));
    }

    void SetCommonInfo(MAIL_GUILD_NOTE_BASE info)
    {
        SetTime(info);
        SetBattleInfo(info);
    }

    void SetBattleInfo(MAIL_GUILD_NOTE_BASE info)
    {
        SetText(Components.Label_Power_Price_00, PublicUIMethod.ThousandSeparateString(info.LostBattlePower));
        SetText(Components.Label_medical_history_Price_00, PublicUIMethod.ThousandSeparateString(info.TotalUnitCount));
        // The injured count gets a leading minus so it reads as a loss.
        SetText(Components.Label_Injury_Price_00, "-" + PublicUIMethod.ThousandSeparateString(info.InjuredUnitCount));
        SetText(Components.Label_Survival_Price_00, PublicUIMethod.ThousandSeparateString(info.SurvivedUnitCount));

        // Cell coordinates are displayed as X:Y with the same separator formatting.
        SetText(Components.Label_Coordinate_Battle_01, string.Format("{0}:{1}",
            PublicUIMethod.ThousandSeparateString(info.CellX),
            PublicUIMethod.ThousandSeparateString(info.CellY)));
    }

    void Click_Coord()
    {
        // Clicks do nothing until a valid row has been set.
        if (_info == null) return;
        FieldMapMono fieldMonoMap = FieldMapManager.Get(FieldType.THE_FIELD);
        // The move needs the main field map to exist, the cell to be valid on it, and the user to
        // be allowed to move; if any check fails, nothing happens.
        if (fieldMonoMap != null
            && fieldMonoMap.fMap.IsValidCoord(new PathFind.Point(_info.guildobject.CellX, _info.guildobject.CellY))
            && NrTSingleton<User>.Instance.CheckCanMoveToField())
        {
            // The UI switches to the field first, then the move is forced; the cell's Y becomes
            // the world Z, with the height set to 0.
            UIFormManager.Instance.GetUIForm<MainBottomDlg>("MainBottomDlg").ToField();
            NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(_info.guildobject.CellX, 0, _info.guildobject.CellY));
        }
    }
}
