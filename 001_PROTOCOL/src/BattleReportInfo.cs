/*
 * Converts a flatbuffer battle report into plain objects. BattleReportInfo reads the scalar
 * fields, builds one FleetInfo per fleet entry (each FleetInfo builds one ArmyInfo per army entry)
 * and wraps both lords in BattleReportLordInfo. Every vector is copied element by element into a
 * List, so later code indexes ordinary lists instead of calling flatbuffer accessors. The totals
 * and the side test use only these copied fields. CheckAlliancesType also reads the User and
 * Territory singletons, which must already hold the player's positions, guild and field work.
 */
using DEFINE;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using System.Collections.Generic;


public class ArmyInfo
{
    public long shipGroupID;
    public int freightType;
    public int freightKind;
    public int curLodage;
    public int maxLodage;

    public ArmyInfo(ARMY army)
    {
        shipGroupID = army.ShipGroupID;
        freightType = army.FreightType;
        freightKind = army.FreightKind;
        curLodage = army.CurLodage;
        maxLodage = army.MaxLodage;
    }
}

public class BattleReportLordInfo
{
    public long userID;
    public string userNickName;
    public int lordImage;
    public string profilePath;
    public string guildNickName;
    public string guildFullName;
    public int level;
    public long guildID;

    public BattleReportLordInfo(BATTLE_REPORT_LORD_INFO lordInfo)
    {
        userID = lordInfo.UserID;
        // A zero length gives string.Empty without decoding, and the three strings below follow
        // the same pattern, so none of these fields is left null.
        userNickName = (lordInfo.UserNickNameLength > 0 ? TKString.BytesString(lordInfo.GetUserNickNameBytes()) : string.Empty);
        profilePath = (lordInfo.ProfilePathLength > 0 ? TKString.BytesString(lordInfo.GetProfilePathBytes()) : string.Empty);
        guildNickName = (lordInfo.GuildNickNameLength > 0 ? TKString.BytesString(lordInfo.GetGuildNickNameBytes()) : string.Empty);
        guildFullName = (lordInfo.GuildNameLength > 0 ? TKString.BytesString(lordInfo.GetGuildNameBytes()) : string.Empty);
        guildID = lordInfo.GuildID;
        lordImage = lordInfo.LordImage;
        level = lordInfo.CastleLevel;
    }
}

public class FleetInfo
{
    public long userID;
    public long food;
    public long iron;
    public long oil;
    public long silver;
    public long gold;
    public List<int> shipKindList = new List<int>();
    public List<int> squadronKindList = new List<int>();
    public List<ArmyInfo> armyKindList = new List<ArmyInfo>();

    /// <summary>
    /// Each vector is copied in index order, so list positions match flatbuffer positions. An empty
    /// vector leaves its list empty.
    /// </summary>
    public FleetInfo(FLEET_INFO fleet)
    {
        userID = fleet.UserID;

        for (int n = 0; n < fleet.ShipKindListLength; n++)
        {
            shipKindList.Add(fleet.GetShipKindList(n));
        }

        for (int n = 0; n < fleet.SquadronKindListLength; n++)
        {
            squadronKindList.Add(fleet.GetSquadronKindList(n));
        }

        for (int n = 0; n < fleet.ArmyKindListLength; n++)
        {
            armyKindList.Add(new ArmyInfo(fleet.GetArmyKindList(n)));
        }
    }
}

public class BattleReportInfo
{
    public long shipGroupIDX;
    public long userID;
    public int tableKind;
    public int startX;
    public int startY;
    public int endX;
    public int endY;
    public long startTime;
    public long completeTime;
    public FLEET_TYPE fleetType;
    public FLEET_ACTIVITY_TYPE fleetActivityType;
    public BattleReportLordInfo startLord;
    public BattleReportLordInfo endLord;
    public bool showInvasion = true;

    public List<FleetInfo> fleetInfoList = new List<FleetInfo>();

    public BattleReportInfo(BATTLE_REPORT_INFO battleInfo)
    {
        shipGroupIDX = battleInfo.ShipGroupIDX;
        userID = battleInfo.UserID;
        startX = battleInfo.StartX;
        startY = battleInfo.StartY;
        tableKind = battleInfo.TargetTableKind;
        endX = battleInfo.EndX;
        endY = battleInfo.EndY;
        startTime = battleInfo.StartTime;
        completeTime = battleInfo.CompleteTime;
        // The casts keep any integer, including one that has no named enum member.
        fleetType = (FLEET_TYPE)battleInfo.FleetType;
        fleetActivityType = (FLEET_ACTIVITY_TYPE)battleInfo.FleetActivityType;

        for (int n = 0; n < battleInfo.FleetInfoLength; n++)
        {
            fleetInfoList.Add(new FleetInfo(battleInfo.GetFleetInfo(n)));
        }

        // The lords are wrapped after the fleets, and CheckAlliancesType depends on startLord
        // being set here.
        startLord = new BattleReportLordInfo(battleInfo.StartLord);
        endLord = new BattleReportLordInfo(battleInfo.EndLord);
    }

    /// <summary>
    /// Adds up the integer values in every fleet's shipKindList, treating each entry as a count:
    /// lists [3, 2] and [5] give 10. A report with no fleets gives 0.
    /// </summary>
    public int GetShipCount()
    {
        int count = 0;
        for (int k = 0; k < fleetInfoList.Count; ++k)
        {
            for (int n = 0; n < fleetInfoList[k].shipKindList.Count; n++)
            {
                count += fleetInfoList[k].shipKindList[n];
            }
        }

        return count;
    }

    /// <summary>
    /// Sums curLodage over every ArmyInfo in every fleet and ignores maxLodage. Armies with
    /// curLodage 4 and 6 give 10.
    /// </summary>
    public int GetArmyCount()
    {
        int count = 0;
        for (int i = 0; i < fleetInfoList.Count; i++)
        {
            for (int n = 0; n < fleetInfoList[i].armyKindList.Count; n++)
            {
                count += fleetInfoList[i].armyKindList[n].curLodage;
            }
        }

        return count;
    }

    /// <summary>
    /// Returns true on the first of five checks that matches, in this order: the start cell is the
    /// home base; the start cell is the player's departure position for the current field type; the
    /// activity type is alliance; the start lord is in the player's guild; or a field work entry
    /// with moveType 82 ends on the start cell. If none match, it returns false.
    /// </summary>
    public bool CheckAlliancesType()
    {
        if (startX == NrTSingleton<User>.Instance.GetHomeBaseFieldPosX &&
            startY == NrTSingleton<User>.Instance.GetHomeBaseFieldPosY)
        {
            return true;
        }

        if (startX == NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type, GameDefine.eDEPARTURE_SIDE.DEPARTURE) &&
            startY == NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type, GameDefine.eDEPARTURE_SIDE.DEPARTURE))
        {
            return true;
        }

        if (fleetActivityType == FLEET_ACTIVITY_TYPE.FLEET_ACTIVITY_ALIANCE)
        {
            return true;
        }

        // The nonzero test stops two lords without a guild (guild ID 0) from counting as the same
        // guild.
        if (NrTSingleton<User>.Instance.GUILDID != 0 &&
            startLord.guildID == NrTSingleton<User>.Instance.GUILDID)
        {
            return true;
        }

        // Walks every FieldWorkDic entry, comparing only its end cell with this report's start
        // cell.
        var enumerator = NrTSingleton<Territory>.Instance.FieldWorkDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            FieldWorkInfo info = enumerator.Current.Value;
            if (info.moveType == 82 &&
                info.end_cell_X == startX && info.end_cell_Y == startY)
            {
                return true;
            }
        }

        return false;
    }
}
