/*
 * Holds one guild member's record: identity, rank, cool-down times, contribution, funds and
 * resource-request counters. The FlatBuffers GUILDMEMBER loader sets every field except
 * HonorPoint. The plain-value loader also skips profilePath and the four res* fields. Because the
 * two loaders cover different sets of fields, the loader that ran last decides which values are
 * current. HonorPoint is never written by either loader, so it keeps whatever a caller assigns.
 */
namespace PROTOCOL.COMMON
{
    public class GUILDMEMBER_INFO
    {
        public long PersonID    =0;
        public long GuildID     =0;
        public short Level      =0;
        public byte Rank        =0;
        public long LoginDate   =0;
        public int  FaceCharKind=0;

        public int HonorPoint   =0;
        public long BuildCoolTime   = 0;
        public long BuildLastCoolTime = 0;
        public long SkillCoolTime   = 0;
        public long SkillLastCoolTime = 0;
        public long BuffSkillCoolTime   = 0;
        public long BuffSkillLastCoomTime   = 0;
        public long Contribution    = 0;
        public long BattlePower     = 0;

        public long LastFundsReceiveTime = 0;
        public long LastFunds = 0;
        public byte IsOnline = 0;
        /// <summary>
        /// Starts as 21 characters, but both Set overloads can replace the array with one of
        /// another length.
        /// </summary>
        public char[] CharName     = new char[21];

        public string profilePath = string.Empty; 

        public short resAssetKind = 0;
        public short resTodayRecv = 0;
        public long resLastReq = 0;
        public long resResetTime = 0;

        public GUILDMEMBER_INFO() { }

        public void Set( PROTOCOL.FLATBUFFERS.GUILDMEMBER memberinfo )
        {
            PersonID		    = memberinfo.PersonID;
            GuildID			    = memberinfo.GuildID;
            Level			    = memberinfo.Level;
            Rank			    = memberinfo.Rank;
            LoginDate		    = memberinfo.LoginDate;
            FaceCharKind	    = memberinfo.FaceCharKind;
            BuildCoolTime	    = memberinfo.BuildCoolTime;
            BuildLastCoolTime	= memberinfo.BuildLastCoolTime;
            SkillCoolTime		= memberinfo.SkillCoolTime;
            SkillLastCoolTime	= memberinfo.SkillLastCoolTime;
            BuffSkillCoolTime   = memberinfo.BuffSkillCoolTime;
            // The message's BuffSkillLastCoolTime value is stored in BuffSkillLastCoomTime.
            BuffSkillLastCoomTime = memberinfo.BuffSkillLastCoolTime;
            Contribution        = memberinfo.Contribution;
            LastFundsReceiveTime= memberinfo.LastFundsReceiveTime;
            LastFunds           = memberinfo.LastFunds;
            IsOnline            = memberinfo.IsOnline;
            BattlePower         = memberinfo.BattlePower;
            // The name is decoded to a string first and then handed to TKString.StringChar with
            // CharName by ref, the same way as in the applicant record.
            TKString.StringChar(TKString.BytesString(memberinfo.GetCharNameBytes()), ref CharName);
            this.profilePath = TKString.BytesString( memberinfo.GetProfilePathBytes() );

            // The four res* fields come only from the message. The plain-value Set below never
            // touches them.
            this.resAssetKind = memberinfo.ResAssetKind;
            this.resTodayRecv = memberinfo.ResTodayReceived;
            this.resLastReq = memberinfo.ResLastReqTime;
            this.resResetTime = memberinfo.ResResetTime;
        }

        /// <summary>
        /// Leaves HonorPoint, profilePath and the four res* fields unchanged, so a member loaded
        /// from a message and then updated here keeps those values. The arguments are not in field
        /// order: both buff skill times come last.
        /// </summary>
        public void Set (long personid, long guildid, short level, byte rank, long loginData, int faceCharKind,
            long buildcooltime, long buildlastcooltime, long skillcooltime, long skilllastcooltime, string charName, long contribution,
            long lastfundsreceivetime, long lastfunds, byte isonline, long battlepower,
            long buffskillcooltime, long buffskilllastcooltime)
        {
            PersonID = personid;
            GuildID = guildid;
            Level = level;
            Rank = rank;
            LoginDate = loginData;
            FaceCharKind = faceCharKind;
            BuildCoolTime = buildcooltime;
            BuildLastCoolTime = buildlastcooltime;
            SkillCoolTime = skillcooltime;
            SkillLastCoolTime = skilllastcooltime;
            Contribution = contribution;
            // ToCharArray swaps the 21-slot array for one of charName's length. A null charName
            // throws NullReferenceException.
            CharName = charName.ToCharArray();
            LastFundsReceiveTime = lastfundsreceivetime;
            LastFunds = lastfunds;
            IsOnline = isonline;
            BattlePower = battlepower;
            BuffSkillCoolTime = buffskillcooltime;
            BuffSkillLastCoomTime = buffskilllastcooltime;
        }
    }
}
