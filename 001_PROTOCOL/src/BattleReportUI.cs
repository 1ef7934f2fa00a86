/*
 * Builds the display model of one battle report from a BattleReportInfo. The constructor picks a
 * localized title from the fleet type and derives the duration and remaining time from the
 * report's timestamps. It then uses CheckAlliancesType to decide which lord is shown as the
 * player's side. UserInfo holds one side's name, guild, level, image and map position, copied from
 * a BattleReportLordInfo together with the cell that belongs to that lord.
 */
using PROTOCOL.FLATBUFFERS;

public class BattleReportUI
{
    public UserInfo mineParty;
    public UserInfo otherParty;

    public GoType goType;

    public string title;
    public int mineCount;
    public int otherCount;

    public float totalSec;
    public long remainTime;

    public class UserInfo
    {
        public string name;
        public long guildID;
        public string guildNickName;
        public int level;
        public int positionX;
        public int positionY;
        public int imageIndex;
        public string profilePath;

        /// <summary>
        /// x and y are passed separately so the caller pairs each lord with its own cell: the start
        /// lord with the start coordinates and the end lord with the end coordinates.
        /// </summary>
        public UserInfo(BattleReportLordInfo lordinfo, int x, int y)
        {
            name = lordinfo.userNickName;
            guildID = lordinfo.guildID;
            guildNickName = lordinfo.guildNickName;
            level = lordinfo.level;
            positionX = x;
            positionY = y;
            imageIndex = lordinfo.lordImage;
            profilePath = lordinfo.profilePath;
        }

        public UserInfo GetUserInfo(bool isAttacker)
        {
            return this;
        }
    }

    public enum GoType
    {
        MinePartyStart = 0,
        OtherPartyStart
    }

    public BattleReportUI(BattleReportInfo battleInfo)
    {
        // Fleet types not listed here fall back to the same attack text as the occupation area
        // types.
        switch (battleInfo.fleetType)
        {
            case FLEET_TYPE.FLEET_TYPE_OCCUPATION_AREA:
            case FLEET_TYPE.FLEET_TYPE_OCCUPATION_AREA_PATROL:
                title = ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK");
                break;

            case FLEET_TYPE.FLEET_TYPE_ALLIANCE_CAPITAL:
            case FLEET_TYPE.FLEET_TYPE_ALLIANCE_CAPITAL_PATROL:
                title = ValtaNix.NTextManager.Instance.GetText("UI_WATCHTOWER_ATTACK_RALLY");
                break;

            case FLEET_TYPE.FLEET_TYPE_OCCUPATION_OUTPOST:
                title = ValtaNix.NTextManager.Instance.GetText("UI_WATCHTOWER_ATTACK_RALLY");
                break;

            case FLEET_TYPE.FLEET_TYPE_OCCUPATION_AREA_SKIRMISH:
            case FLEET_TYPE.FLEET_TYPE_ALLIANCE_CAPITAL_SKIRMISH:
                title = ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT");
                break;

            case FLEET_TYPE.FLEET_TYPE_OCCUPATION_AREA_GUERRILLA:
            case FLEET_TYPE.FLEET_TYPE_ALLIANCE_CAPITAL_GUERRILLA:
                title = ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_STRIKE");
                break;

            default:
                title = ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK");
                break;
        }

        // The long difference of the two timestamps is stored as a float, in whatever unit the
        // timestamps use: a complete time of 1500 and a start time of 1200 give 300.
        totalSec = (battleInfo.completeTime - battleInfo.startTime);
        remainTime = PublicMethod.leftUTCDueDay(battleInfo.completeTime);

        // If the report counts as the player's side, the start lord is mine and all fleets count
        // for mine. Otherwise the sides swap and all fleets count for the other side, so at most
        // one of the two counts is nonzero.
        if (battleInfo.CheckAlliancesType() == true)
        {
            goType = GoType.MinePartyStart;

            mineParty = new UserInfo(battleInfo.startLord, battleInfo.startX, battleInfo.startY);
            otherParty = new UserInfo(battleInfo.endLord, battleInfo.endX, battleInfo.endY);

            mineCount = battleInfo.fleetInfoList.Count;
            otherCount = 0;
        }
        else
        {
            goType = GoType.OtherPartyStart;

            mineParty = new UserInfo(battleInfo.endLord, battleInfo.endX, battleInfo.endY);
            otherParty = new UserInfo(battleInfo.startLord, battleInfo.startX, battleInfo.startY);

            mineCount = 0;
            otherCount = battleInfo.fleetInfoList.Count;
        }
    }
}
