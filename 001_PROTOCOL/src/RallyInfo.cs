/*
 * Plain data holder for one rally: leader and guild identity, target identity, level and kind, map
 * coordinates, start and completion times, current user, ship and squadron counts, the user limit,
 * joinability and resource bonus. It has no behaviour.
 */
using DEFINE;

public class RallyInfo
{
    public long RallyID;
    public long LeaderUID;
    public string GuildName;
    public string GuildNickName;
    public long StartTime;
    public long CompleteTime;
    public GameDefine.eBattleUserType eTarget;
    public short LeaderX;
    public short LeaderY;
    public short TargetX;
    public short TargetY;
    public long TargetGuildID;
    public string TargetName;
    public string TargetGuildNickName;
    public short TargetLevel;
    public int TargetKind;
    public int CurUserCount;
    public int CurShipCount;
    public int CurSquadronCount;
    public int LimitUserCount;
    public int TotalUnitCount;
    public bool Joinable;
    public int ResourceKind;
    public int ResourceBonusRatio;
    public int TargetSN;
}
