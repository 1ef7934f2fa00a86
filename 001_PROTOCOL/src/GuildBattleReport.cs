/// <summary>
/// Keeps one guild battle report entry as public fields: the action, user and target isle types,
/// the rally, ship group and leader IDs, and a My side and an Other side, each with member count,
/// image, profile path, level, cell, name and guild. Set copies a flatbuffer report into these
/// fields. The Is... methods then classify the entry from actionType and userType alone, without
/// touching the other fields.
/// </summary>
public class GuildBattleReport
{
	public bool isMyAction = false;
	public DEFINE.GameDefine.eWT_ACTION_TYPE actionType;
	public DEFINE.GameDefine.eWT_USER_TYPE userType;
	public DEFINE.GameDefine.eWT_TARGET_ISLE_TYPE isleType;
	public int targetIsleKind;
	public long rallyID;
	public long ShipGroupID;
	public long LeaderUserID;

	public short MyMemberCount;
	public short MyImgID;
	public string MyProfilePath = string.Empty;
	public short MyLevel;
	public short MyCellX;
	public short MyCellY;
	public string MyName = string.Empty;
	public long MyGuildID;
	public string MyGuildNickName = string.Empty;

	public short OtherMemberCount;
	public short OtherImgID;
	public string OtherProfilePath = string.Empty;
	public short OtherLevel;
	public short OtherCellX;
	public short OtherCellY;
	public string OtherName = string.Empty;
	public string OtherGuildNickName = string.Empty;
	public DEFINE.GameDefine.eWT_USER_TYPE OtherUserType;
	public long OtherGuildID;

	public long StartTime;
	public long CompleteTime;

	public int shipCount;
	public bool isAiName = false;

	/// <summary>
	/// Set overwrites every numeric and enum field on each call, so one instance can be refilled
	/// from a new report.
	/// </summary>
	public void Set(PROTOCOL.FLATBUFFERS.GUILD_BATTLE_REPORT report)
	{
		isMyAction = report.IsMyAction;
		actionType = (DEFINE.GameDefine.eWT_ACTION_TYPE)report.WTActionType;
		userType = (DEFINE.GameDefine.eWT_USER_TYPE)report.UserType;
		isleType = (DEFINE.GameDefine.eWT_TARGET_ISLE_TYPE)report.WTTargetIsleType;
		targetIsleKind = report.TargetIsleKind;
		rallyID = report.RallyID;
		LeaderUserID = report.LeaderID;

		ShipGroupID = report.ShipGroupID;

		MyMemberCount = report.MyMemberCount;
		MyImgID = report.MyImgID;
		MyProfilePath = TKString.BytesString(report.GetMyProfilePathBytes());
		MyLevel = report.MyLevel;
		MyCellX = report.MyCellX;
		MyCellY = report.MyCellY;
		// The four name fields are replaced only when the report's length for them is nonzero. On
		// an empty name they keep string.Empty, or whatever an earlier Set call left.
		if (report.MyNameLength != 0)
		{
			MyName = TKString.BytesStringDiscard0(report.GetMyNameBytes());
		}
		if (report.MyGuildNickNameLength != 0)
		{
			MyGuildNickName = TKString.BytesStringDiscard0(report.GetMyGuildNickNameBytes());
		}
		MyGuildID = report.MyGuildID;

		OtherMemberCount = report.OtherMemberCount;
		OtherImgID = report.OtherImgID;
		OtherProfilePath = TKString.BytesString(report.GetOtherProfilePathBytes());
		OtherLevel = report.OtherLevel;
		OtherCellX = report.OtherCellX;
		OtherCellY = report.OtherCellY;
		if (report.OtherNameLength != 0)
		{
			// The raw name is kept apart so it can be compared with the parsed one below.
			string realOtherName = TKString.BytesStringDiscard0(report.GetOtherNameBytes());
			OtherName = Datas.AiNameInfo.Parse(realOtherName);

			// OtherName always holds the result of Datas.AiNameInfo.Parse. isAiName turns true
			// only when that result differs from the raw name, and Set never turns it back to
			// false.
			if (!realOtherName.Equals(OtherName))
			{
				isAiName = true;
			}
		}
		if (report.OtherGuildNickNameLength != 0)
		{
            OtherGuildNickName = TKString.BytesStringDiscard0(report.GetOtherGuildNickNameBytes());
		}
		OtherUserType = (DEFINE.GameDefine.eWT_USER_TYPE)report.OtherUserType;
		OtherGuildID = report.OtherGuildID;

		StartTime = report.StartTime;
		CompleteTime = report.CompleteTime;
		// shipCount comes from OtherRallyShipCount, the other side's rally ship count, not from
		// any count on the My side.
		shipCount = report.OtherRallyShipCount;
	}

	/// <summary>
	/// True for the three rally action types WA_RALLY, WA_RALLY_ATTACK and WA_RALLY_JOIN, whoever
	/// acted.
	/// </summary>
	internal bool IsRallyAttack()
	{
		if (actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.WA_RALLY ||
			actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.WA_RALLY_ATTACK ||
			actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.WA_RALLY_JOIN)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Applies the same rally check as IsRallyAttack, narrowed to userType PLAYER_OTHERGUILD. A
	/// rally by the player or the player's own guild returns false.
	/// </summary>
	internal bool IsEnemyRallyAttack()
	{
		if (actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.WA_RALLY ||
			actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.WA_RALLY_ATTACK ||
			actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.WA_RALLY_JOIN)
		{
			return userType == DEFINE.GameDefine.eWT_USER_TYPE.PLAYER_OTHERGUILD;
		}
		return false;
	}

	/// <summary>
	/// The attack set differs from the rally set: it includes plain WA_ATTACK and leaves out
	/// WA_RALLY_JOIN. A rally join therefore counts as a rally but not as an attack.
	/// </summary>
	public bool IsAttackAction()
	{
		if (actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.WA_RALLY ||
			actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.WA_RALLY_ATTACK ||
			actionType == DEFINE.GameDefine.eWT_ACTION_TYPE.WA_ATTACK)
		{
			return true;
		}

		return false;
	}

	internal bool IsEnemyAttack()
	{
		return (userType == DEFINE.GameDefine.eWT_USER_TYPE.PLAYER_OTHERGUILD && IsAttackAction());
	}

	internal bool IsMemberAttack()
	{
		// PLAYER_SELF and PLAYER_SAMEGUILD count as members. PLAYER_OTHERGUILD attacks are
		// reported by IsEnemyAttack instead, and any other user type by neither.
		return ((userType == DEFINE.GameDefine.eWT_USER_TYPE.PLAYER_SELF || userType == DEFINE.GameDefine.eWT_USER_TYPE.PLAYER_SAMEGUILD) && IsAttackAction());
	}
}
