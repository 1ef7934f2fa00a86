/*
 * Describes one fleet work order on the field map: the ship group it moves, its start and end
 * cells, command and move type codes, its timing and its freight. The string methods turn the
 * numeric commandType and moveType pair into a localized status title, an icon sprite name and a
 * target cell. Each of these methods resolves a fixed precedence of checks, so the same moveType
 * can give different results under different commands. Ship IDs are only added through AddShipID,
 * and the ship lookups scan that list in insertion order. Freight entries are merged into
 * m_ArmyList by freight kind through AddArmyFreight.
 */
using DEFINE;
using GameLogic.Field;
using ValtaNix;
using System;
using System.Collections.Generic;
using UnityEngine;

public class FieldWorkInfo
{
    /// <summary>
    /// Field commands the work status list leaves out: a watch, a city entry, a chase. No enum of
    /// the game lists them, so their numbers are guesses, above every command GameDefine's
    /// eFIELD_COMMAND_TYPE lists, which keeps those in the list.
    /// </summary>
    public enum Protocol
    {
        MONITORING = 100,
        CITY_ENTRANCE = 101,
        COMMAND_CHASE = 102,
    }

    public int storyID;

    public long shipGroupIDX;

    /// <summary>
    /// Kept private so it can only be added to through AddShipID; ShipID hands out the list itself,
    /// not a copy made here. IsShipGroup and GetAutoShipID read indices 0 to 4 directly, so the
    /// list must hold at least five entries before they are called, or indexing throws.
    /// </summary>
    private List<long> shipID = new List<long>();

    /// <summary>
    /// Fixed at seven slots on construction; nothing in this class resizes or fills it.
    /// </summary>
    public long[] m_lSquadronIDs = new long[7];

    public short start_cell_X;

    public short start_cell_Y;

    public short end_cell_X;

    public short end_cell_Y;

    /// <summary>
    /// The four generic values start at -1 when unset; value3 is the number formatted into the
    /// emigrant move title in GetStateTitleString.
    /// </summary>
    public long value1 = -1L;

    public long value2 = -1L;

    public long value3 = -1L;

    public long value4 = -1L;

    public byte commandType;

    public byte moveType;

    public long startTime;

    public long compleateTime;

    public long userID;

    public int CarrierKind = 10001;

    public string guildName = string.Empty;

    public PROTOCOL.COMMON.CARRIER_SAIL_PAINTING CarrierPaintdata;

    public byte autoRepair;

    public List<PROTOCOL.COMMON.ARMY_FREIGHT_INFO> m_ArmyList = new List<PROTOCOL.COMMON.ARMY_FREIGHT_INFO>();

    public List<long> ShipID
    {
        get
        {
            return this.shipID;
        }
    }

    public void AddShipID(long shipid)
    {
        this.shipID.Add(shipid);
    }

    /// <summary>
    /// Only the first five slots are checked, and slots holding 0 or a negative ID are skipped, so
    /// a shipidx of 0 never matches.
    /// </summary>
    public bool IsShipGroup(long shipidx)
    {
        for (int i = 0; i < 5; i++)
        {
            if (this.shipID[i] > 0L)
            {
                if (this.shipID[i] == shipidx)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the first positive ID among the first five slots, or 0 when every one of them is
    /// empty.
    /// </summary>
    public long GetAutoShipID()
    {
        for (int i = 0; i < 5; i++)
        {
            if (this.shipID[i] > 0L)
            {
                return this.shipID[i];
            }
        }
        return 0L;
    }

    /// <summary>
    /// Unlike the two methods above, this scans the whole list. Each positive ID is looked up in
    /// the User singleton; unknown ships are skipped, and the first ship with m_AutoBattle set
    /// makes the result true.
    /// </summary>
    public bool IsAutoBattleShipGroup()
    {
        for (int i = 0; i < this.shipID.Count; i++)
        {
            if (this.shipID[i] > 0L)
            {
                Ship shipInfo = NrTSingleton<User>.Instance.GetShipInfo(this.shipID[i]);
                if (shipInfo != null)
                {
                    if (shipInfo.m_AutoBattle)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Precedence runs in this order: assault command 13, then moveType 80, then moveTypes 41 to
    /// 50, then command-specific moveTypes, and finally the shared moveType switch at the end. A
    /// command branch that matches nothing falls through to that switch. For example, commandType 1
    /// with moveType 7 misses the scouting cases, breaks out and reaches case 7, which gives the
    /// fleet-return text.
    /// </summary>
    public string GetStateTitleString()
    {
        if (this.commandType == 13)
        {
            return NTextManager.Instance.GetText("UI_FIELD_MENU_ASSAULT");
        }
        if (this.moveType == 80)
        {
            return NTextManager.Instance.GetText("UI_BUILDING_MENU_COMMON_GATHER");
        }
        // Catches moveTypes 41 to 50 inclusive, before any commandType check except 13 is made.
        if (40 < this.moveType && 50 >= this.moveType)
        {
            return NTextManager.Instance.GetText("UI_WATCHTOWER_NOW_ATTACKING");
        }
        if (this.commandType == 1)
        {
            switch (this.moveType)
            {
                case 2:
                case 16:
                    return NTextManager.Instance.GetText("UI_WORKSTATUS_NOW_SCOUTING");
                default:
                    // Only moveType 51 returns here; every other unmatched value breaks out to the
                    // shared switch below.
                    if (this.moveType != 51)
                    {
                        break;
                    }
                    return NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_RETURN");
            }
        }
        else if (this.commandType == 2 || this.commandType == 0)
        {
            switch (this.moveType)
            {
                case 4:
                case 25:
                case 26:
                    // The same moveTypes read as reinforcement under commandType 0 and as a plain
                    // move under commandType 2.
                    if (this.commandType == 0)
                    {
                        return NTextManager.Instance.GetText("UI_FIELD_MENU_REINFORCEMENT");
                    }
                    return NTextManager.Instance.GetText("UI_FIELD_MOVE");
                case 3:
                case 5:
                case 20:
                    return NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_SAIL");
                default:
                    if (this.moveType != 52)
                    {
                        break;
                    }
                    return NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_RETURN");
            }
        }
        else if (this.commandType == 4)
        {
            if (this.moveType == 15)
            {
                // value3 fills the placeholder in the emigrant move format text.
                return string.Format(NTextManager.Instance.GetText("UI_TRADE_EMIGTANT_MOVE_FORMAT"), this.value3);
            }
        }
        else if (this.commandType == 12)
        {
            if (this.moveType == 23)
            {
                return string.Format(NTextManager.Instance.GetText("UI_GUILD_SUPPLY_SAIL"), new object[0]);
            }
        }
        else if (this.commandType == 6 && this.moveType == 24)
        {
            return string.Format(NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_SAIL"), new object[0]);
        }
        // Fallback for every combination not returned above; an unknown moveType gives an empty
        // title.
        switch (this.moveType)
        {
            case 7:
            case 51:
            case 52:
            case 54:
            case 55:
            case 56:
            case 57:
                return NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_RETURN");
            case 8:
            case 22:
                return NTextManager.Instance.GetText("UI_WORKSTATUS_NOW_SAILING");
            case 9:
                return NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_SAIL");
            case 10:
                return NTextManager.Instance.GetText("UI_FIELD_MOVE");
            case 17:
            case 18:
                return NTextManager.Instance.GetText("UI_FIELD_GUILD_DEPOT_MOVE");
            case 29:
                return NTextManager.Instance.GetText("UI_FIELD_MENU_STRIKE");
            case 28:
                return NTextManager.Instance.GetText("UI_FIELD_MENU_STRIKE");
            case 78:
                return NTextManager.Instance.GetText("UI_WORKSTATUS_NOW_WAITING_TRADE");
            case 79:
                return NTextManager.Instance.GetText("UI_WATCHTOWER_REINFORCEMENT_ARRIVED");
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// For assault command 13, only moveType 176 (start cell) and 179 (end cell) give a position;
    /// any other moveType gives an empty string. For other commands, moveTypes 51 to 59, which
    /// include the codes titled as fleet return, show the start cell; everything else shows the end
    /// cell. For example, moveType 52 with start cell (12,30) gives "12,30".
    /// </summary>
    public string GetTargetPositionString()
    {
        if (this.commandType == 13)
        {
            if (this.moveType == 176)
            {
                return string.Format("{0},{1}", this.start_cell_X, this.start_cell_Y);
            }
            if (this.moveType == 179)
            {
                return string.Format("{0},{1}", this.end_cell_X, this.end_cell_Y);
            }
            return string.Empty;
        }
        else
        {
            if (50 < this.moveType && this.moveType < 60)
            {
                return string.Format("{0},{1}", this.start_cell_X, this.start_cell_Y);
            }
            return string.Format("{0},{1}", this.end_cell_X, this.end_cell_Y);
        }
    }

    /// <summary>
    /// Uses the same 51 to 59 rule as GetTargetPositionString but has no commandType 13 case. Cell
    /// X maps to world x and cell Y to world z, with y fixed at 0.
    /// </summary>
    public Vector3 GetTargetPosition()
    {
        if (50 < this.moveType && this.moveType < 60)
        {
            return new Vector3((float)this.start_cell_X, 0f, (float)this.start_cell_Y);
        }
        return new Vector3((float)this.end_cell_X, 0f, (float)this.end_cell_Y);
    }

    /// <summary>
    /// An unset or non-positive completion time, or a remaining value from leftUTCDueDay that is
    /// zero or less, gives an empty string. Otherwise the remaining value is truncated to whole
    /// units and formatted by TimeToString.
    /// </summary>
    public string GetRemainCompleteTimeString()
    {
        if (this.compleateTime <= 0L)
        {
            return string.Empty;
        }
        float remainSeconds = PublicMethod.leftUTCDueDay(this.compleateTime);
        if (remainSeconds <= 0f)
        {
            return string.Empty;
        }
        return PublicMethod.TimeToString((long)remainSeconds);
    }

    /// <summary>
    /// Works on its parameters, not on this instance's fields. commandtype 5 always gives the
    /// occupy icon. Command-specific cases come next, then moveTypes 41, 42 and 45 give the attack
    /// icon, then the shared switch. A pair that none of these match keeps the return-to-port
    /// default, so for example commandtype 1 with movetype 9 falls through to case 9 and gives the
    /// attack icon.
    /// </summary>
    public string GetSpriteIconName(byte commandtype, byte movetype)
    {
        if (commandtype == 5)
        {
            return "icon_Occupy";
        }

        var spriteIconName = string.Empty;
        // Return-to-port is the result for any movetype the switches below leave unmatched.
        spriteIconName = "icon_ReturnToPort";
        if (commandtype == 1)
        {
            switch (movetype)
            {
                case 2:
                case 16:
                    return "icon_Scout";
                default:
                    if (movetype != 51)
                    {
                        break;
                    }
                    return "icon_ReturnToPort";
            }
        }
        else if (commandtype == 2 || commandtype == 0)
        {
            switch (movetype)
            {
                case 3:
                case 4:
                case 5:
                case 20:
                case 25:
                case 26:
                    return "icon_Occupy";
                case 76:
                    if (commandtype == 0)
                    {
                        return "icon_Occupy";
                    }
                    return "icon_Occupy";
                default:
                    break;
            }
        }
        // Only these three attack moveTypes get the attack icon here, not the whole 41 to 50 range
        // that GetStateTitleString treats as attacking.
        if (movetype == 41 || movetype == 42 || movetype == 45)
        {
            return "icon_Attcak";
        }

        switch (movetype)
        {
            case 7:
            case 52:
            case 56:
            case 57:
                spriteIconName = "icon_ReturnToPort";
                break;
            case 8:
            case 78:
                spriteIconName = "icon_TradeSell";
                break;
            case 9:
                spriteIconName = "icon_Attcak";
                break;
            case 17:
            case 18:
                spriteIconName = "icon_Occupy";
                break;
            case 23:
                spriteIconName = "icon_SupportResources";
                break;
            case 24:
                spriteIconName = "icon_Attcak";
                break;
            case 28:
            case 29:
                spriteIconName = "icon_Airraid";
                break;
            case 79:
                spriteIconName = "icon_Occupy";
                break;
            default:
                break;
        }
        return spriteIconName;
    }

    /// <summary>
    /// Looks up the resource at this work's end cell on the normal field map. The result is true
    /// only when that resource is marked as this player's collection and an enemy fleet in the
    /// moving state is found for it.
    /// </summary>
    public bool IsEnemyAttackToResource()
    {
        FieldResource fieldResourceData = FieldMapManager.Get(FieldType.NORMAL).fManager.GetFieldResourceData((int)this.end_cell_X, (int)this.end_cell_Y);
        return fieldResourceData.IsMyCollect() && fieldResourceData.GetEnemyFieldFleetBuilder(FleetState.moving).HasValue;
    }

    /// <summary>
    /// Merges incoming freight into m_ArmyList keyed by freightKind. If the input holds two entries
    /// of the same kind, the second one updates the entry the first one added.
    /// </summary>
    public void AddArmyFreight(List<PROTOCOL.COMMON.ARMY_FREIGHT_INFO> InfoList)
    {
        using (List<PROTOCOL.COMMON.ARMY_FREIGHT_INFO>.Enumerator enumerator = InfoList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                PROTOCOL.COMMON.ARMY_FREIGHT_INFO armyItem = this.GetArmyItem(enumerator.Current.freightKind);
                if (armyItem != null)
                {
                    // An existing entry receives the ship group, kind and current load; its
                    // freight type and max load stay as they were first added.
                    armyItem.Update(enumerator.Current.ShipGroupID, enumerator.Current.freightKind, enumerator.Current.curLodage);
                }
                else
                {
                    this.m_ArmyList.Add(new PROTOCOL.COMMON.ARMY_FREIGHT_INFO(enumerator.Current.ShipGroupID, enumerator.Current.freightType, enumerator.Current.freightKind, enumerator.Current.curLodage, enumerator.Current.maxLodage));
                }
            }
        }
    }

    /// <summary>
    /// Returns the first entry whose freightKind equals kind, or null when there is none, which
    /// AddArmyFreight uses to decide between updating an entry and adding one.
    /// </summary>
    public PROTOCOL.COMMON.ARMY_FREIGHT_INFO GetArmyItem(int kind)
    {
        return this.m_ArmyList.Find((PROTOCOL.COMMON.ARMY_FREIGHT_INFO first) => first.freightKind.Equals(kind));
    }
}
