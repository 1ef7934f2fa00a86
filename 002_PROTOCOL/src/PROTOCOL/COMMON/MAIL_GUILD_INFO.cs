/*
 * Mail contents for guild objects. MAIL_GUILD_NOTE_BASE holds the send time, unit losses and cell
 * coordinates the two mail types share. Each subclass adds its own ids and copies a received
 * FlatBuffers message of the same name field by field. MAIL_GUILD_OBJECT can also be built from
 * explicit values or left at its defaults.
 */
using PROTOCOL.FLATBUFFERS;

namespace PROTOCOL.COMMON
{
	public class MAIL_GUILD_NOTE_BASE
	{
		public long SendTime = 0;
		public int LostBattlePower = 0;
		public int TotalUnitCount = 0;
		public int InjuredUnitCount = 0;
		public int SurvivedUnitCount = 0;

		public int CellX = 0;
		public int CellY = 0;

		/// <summary>
		/// The default of 0 lets subclasses pass a send time up or leave it unset.
		/// </summary>
		public MAIL_GUILD_NOTE_BASE(long sendtime = 0)
		{
			this.SendTime = sendtime;
		}
	}


    public class MAIL_GUILD_OBJECT : MAIL_GUILD_NOTE_BASE
    {
	    public long MailID = 0;
        public bool IsDestroy = false;
        public long BattleID = 0;
        public long GuildID = 0;
        public int BuildKind = 0;
        public int LostDurability = 0;
        public int CurrentDurability = 0;
        public int MaxDurability = 0;
        public string GuildNickname = string.Empty;

		/// <summary>
		/// Leaves every field at its declared default: 0, false or an empty nickname.
		/// </summary>
		public MAIL_GUILD_OBJECT():base(0)
		{
		}

		/// <summary>
		/// The nickname is decoded only when the message carries one. Otherwise GuildNickname keeps
		/// its empty-string default.
		/// </summary>
		public MAIL_GUILD_OBJECT(PROTOCOL.FLATBUFFERS.MAIL_GUILD_OBJECT obj):base(obj.SendTime)
        {
	        MailID = obj.MailID;
            IsDestroy = obj.IsDestroy;

            CellX = obj.CellX;
            CellY = obj.CellY;

            BattleID = obj.BattleID;
            GuildID = obj.GuildID;
            BuildKind = obj.BuildKind;

            LostDurability = obj.LostDurability;
            CurrentDurability = obj.CurrentDurability;
            MaxDurability = obj.MaxDurability;

            LostBattlePower = obj.LostBattlePower;

            TotalUnitCount = obj.TotalUnitCount;
            InjuredUnitCount = obj.InjuredUnitCount;
            SurvivedUnitCount = obj.SurvivedUnitCount;

            SendTime = obj.SendTime;

			if (obj.GuildNickNameLength > 0)
            {
				GuildNickname = TKString.BytesString(obj.GetGuildNickNameBytes());
			}
		}

        /// <summary>
        /// The base receives 0, and the body then sets SendTime from sendTime. guildNickName is
        /// stored as given, so a null argument leaves GuildNickname null rather than empty.
        /// </summary>
        public MAIL_GUILD_OBJECT(long mailID	,
               bool isDestroy	,
               int cellX        ,
               int cellY        ,
               long battleID    ,
               long guildID     ,
               int buildKind    ,
               int lostDurability,
               int currentDurability	,
               int maxDurability	,
               int lostBattlePower      ,
               int totalUnitCount       ,
               int injuredUnitCount     ,
               int survivedUnitCount    ,
               long sendTime,
            string guildNickName ):base(0)
        {
            MailID = mailID;
	        IsDestroy = isDestroy;
	        CellX = cellX;
	        CellY = cellY;
	        BattleID = battleID;
	        GuildID = guildID;
	        BuildKind = buildKind;
	        LostDurability = lostDurability;
	        CurrentDurability = currentDurability;
	        MaxDurability = maxDurability;
	        LostBattlePower = lostBattlePower;
	        TotalUnitCount = totalUnitCount;
	        InjuredUnitCount = injuredUnitCount;
	        SurvivedUnitCount = survivedUnitCount;
	        SendTime = sendTime;
	        GuildNickname = guildNickName;
		}
	}

	public class MAILCONTENTS_GUILD_CANNON : MAIL_GUILD_NOTE_BASE
	{
		public long MailID = 0;
		public bool IsRead = false;
		public long BattleID = 0;
		public long GuildID = 0;
		public int BuildKind = 0;
		public string GuildNickname = string.Empty;

		/// <summary>
		/// Copies the same shared fields as MAIL_GUILD_OBJECT plus IsRead, but has no durability or
		/// destroy fields. The nickname follows the same only-if-present rule, keeping an empty
		/// string when the message has none.
		/// </summary>
		public MAILCONTENTS_GUILD_CANNON(PROTOCOL.FLATBUFFERS.MAILCONTENTS_GUILD_CANNON info) : base(info.SendTime)
		{
			MailID = info.MailID;
			SendTime = info.SendTime;
			IsRead = info.IsRead;
			CellX = info.CellX;
			CellY = info.CellY;
			BattleID = info.BattleID;
			BuildKind = info.BuildKind;
			GuildID = info.GuildID;

			LostBattlePower = info.LostBattlePower;
			TotalUnitCount = info.TotalUnitCount;
			InjuredUnitCount = info.InjuredUnitCount;
			SurvivedUnitCount = info.SurvivedUnitCount;
			if (info.GuildNickNameLength > 0)
			{
				GuildNickname = TKString.BytesString(info.GetGuildNickNameBytes());
			}
		}
	}
}
