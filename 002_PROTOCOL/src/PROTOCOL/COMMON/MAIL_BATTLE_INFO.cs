/*
 * Plain data classes for mail reports, with no logic. MAIL_BASE_INFO carries the id, send time and
 * read flag that each full report type inherits. The MAILTITLE_ classes are separate flat list
 * summaries that repeat those three fields instead of inheriting them. A battle report nests one
 * BATTLE_RESULT_INFO per side. List and array fields are created with each instance, so lists
 * start empty rather than null.
 */
using DEFINE;
using System.Collections.Generic;

    namespace PROTOCOL.COMMON
{
    public class MAIL_BASE_INFO
    {
        public long MailID;
        public long SendTime;
        public bool IsRead;
    }

    public class BATTLE_RESULT_INFO
    {
        public bool IsWin;
        public long Food;
        public long Iron;
        public long Oil;
        public long Silver;
        public string GuildName;
        public string LordName;
        public int LordLevel;
        public int CellX;
        public int CellY;
        public int KillShipCnt;
        public int KillSoldierCnt;
        public int DeadShipCnt;
        public int DeadSoldierCnt;
        public int InjuriedCnt;
        public int AliveCnt;
        /// <summary>
        /// Created empty for each instance, so callers can add ships without a null check.
        /// FleetSupportGroup, RallyAttackerGroup and Buffs work the same way.
        /// </summary>
        public List<SHIP_INFO> ShipInfo = new List<SHIP_INFO>();
        public long AttackPower;
        public long BattlePower;

        public List<int> Buffs = new List<int>();
        public long ShipCount;
        public long ArmyCount;

        public long Lampart_Cannon_Count;
        public long Lampart_Cannon_Power_Ship;
        public long Lampart_Cannon_Power_Army;
        public long Lampart_Durability;

        public List<SHIP_INFO> FleetSupportGroup = new List<SHIP_INFO>();
        public List<SHIP_INFO> RallyAttackerGroup = new List<SHIP_INFO>();
    }

    public class MAIL_BATTLE_INFO : MAIL_BASE_INFO
    {
        /// <summary>
        /// These totals sit beside the per-side results in battleInfo_Att and battleInfo_Def, which
        /// carry their own kill, death and survivor counts.
        /// </summary>
        public GameDefine.eBATTLE_TYPE BattleType;
        public long BattleID;
        public bool IsWin;        
        public int KillShipCnt;
        public int KillSoldierCnt;
        public int DeadShipCnt;
        public int DeadSoldierCnt;
        public int InjuriedCnt;
        public int AliveCnt;


		public BATTLE_RESULT_INFO battleInfo_Att = new BATTLE_RESULT_INFO();
        public BATTLE_RESULT_INFO battleInfo_Def = new BATTLE_RESULT_INFO();
        /// <summary>
        /// Its 12 entries are null until filled.
        /// </summary>
        public UNIT_INFO[] unitInfo_Def = new UNIT_INFO[12];
	}

    /// <summary>
    /// Carries only the base mail fields. MAIL_SYSTEM_INFO and MAIL_GUILD_INFO below are the same.
    /// </summary>
    public class MAIL_RECON_INFO : MAIL_BASE_INFO
    {

    }

    public class MAIL_HUNTING_INFO : MAIL_BASE_INFO
    {
        public bool IsWin;
        public int Cell_X;
        public int Cell_Y;
        public int MonsterKind;
        public long BattleID;
        public int LostBattlePower;
        public int TotalUnitCount;
        public int DeadUnitCount;
        public int InjuredUnitCount;
        public int SurvivedUnitCount;
        public int AcquiredExp;
        public long ShipDurability;
        public long AccumulateDamage;
        /// <summary>
        /// Starts as an empty list, like Appendings in MAIL_PICKING_INFO.
        /// </summary>
        public List<ITEM_INFO> Appendings = new List<ITEM_INFO>();
    }

    public class MAIL_PICKING_INFO : MAIL_BASE_INFO
    {
        public GameDefine.eRESOURCE_TYPE ResourceType;
        public int ResourceCnt;
        public int Cell_X;
        public int Cell_Y;
		public GameDefine.eRESOURCE_ISLE_TYPE ResourceIsleType;       


		public byte ResourceIsleLevel;
        public int ResourceNdtKind;
        public int ResourcehasBonusRatio;
        public int ResourceRewardExp;
        public List<ITEM_INFO> Appendings = new List<ITEM_INFO>();
    }

    public class MAIL_SYSTEM_INFO : MAIL_BASE_INFO
    {

    }

    public class MAIL_GUILD_INFO : MAIL_BASE_INFO
    {

    }

    public class MAILTITLE_BATTLE_INFO
    {
        public long MailID;
        public long SendTime;
        public bool IsRead;
        public long BattleID;
        /// <summary>
        /// A raw byte here, whereas MAIL_BATTLE_INFO uses the eBATTLE_TYPE enum. ResourceType in
        /// MAILTITLE_PICKING_INFO is a byte in the same way.
        /// </summary>
        public byte BattleType;           
        public bool IsWin;
        public int KillShipCnt;
        public int KillSoldierCnt;
        public int DeadShipCnt;
        public int DeadSoldierCnt;
        public string GuildName;        
        public string LordName;
    }

    public class MAILTITLE_GUILD_INFO
    {
        public long MailID;
        public long SendTime;
        public bool IsRead;
        public byte MailType;
        public long GuildID;
        /// <summary>
        /// Fixed-length buffers of 21 and 65 chars, created filled with '\0'. The Appendings arrays
        /// in the hunting and picking titles are also 65 long.
        /// </summary>
        public char[] LordName_Sender = new char[21];
        public char[] Title = new char[65];
    }

    public class MAILTITLE_HUNTING_INFO
    {
        public long MailID;
        public long SendTime;
        public bool IsRead;
        public bool IsWin;        
        public int CellX;
        public int CellY;
        public int MonsterKind;
        public char[] Appendings = new char[65];
    }

    public class MAILTITLE_PICKING_INFO
    {
        public long MailID;
        public long SendTime;
        public bool IsRead;
        public byte ResourceType;
        public int ResourceCnt;        
        public int CellX;
        public int CellY;
        public char[] Appendings = new char[65];
    }
}
