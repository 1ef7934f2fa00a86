/// <summary>
/// Holds one guild applicant's data, built from either of two protocol shapes: the COMMON info
/// struct or the FLATBUFFERS table. Both constructors fill the same fields. After that, getters
/// read them, and only the online flag and battle power can change, through SetOnline and
/// SetBattlePower.
/// </summary>
public class GuildApplicant
{
    private long m_lPersonID;
	private string m_strCharName = string.Empty;
    private short m_iLevel;
    private long m_lApplicantDate;
    private int m_iFaceCharKind;
	public string m_ProfilePath = string.Empty;
	private byte m_IsOnline;
	private long m_lBattlePower;  // 전투력
    public GuildApplicant(PROTOCOL.COMMON.GUILDMEMBER_APPLICANT_INFO GuildApplicantInfo)
	{
		m_lPersonID = GuildApplicantInfo.PersonID;
		m_strCharName = TKString.NEWString(GuildApplicantInfo.CharName);
		m_iLevel = GuildApplicantInfo.Level;
		m_lApplicantDate = GuildApplicantInfo.ApplicantDate;
		m_iFaceCharKind = GuildApplicantInfo.FaceCharKind;
		m_IsOnline = GuildApplicantInfo.IsOnline;
		m_lBattlePower = GuildApplicantInfo.BattlePower;
		m_ProfilePath = GuildApplicantInfo.profilePath;

	}
	/// <summary>
	/// Flatbuffer strings arrive as byte arrays, so the name goes through
	/// TKString.BytesStringDiscard0 and the profile path through TKString.BytesString. The COMMON
	/// constructor above instead passes its name to TKString.NEWString and takes profilePath as is.
	/// </summary>
	public GuildApplicant(PROTOCOL.FLATBUFFERS.GUILDMEMBER_APPLICANT applicantInfo)
	{
		m_lPersonID = applicantInfo.PersonID;
		m_strCharName = TKString.BytesStringDiscard0(applicantInfo.GetCharNameBytes());
		m_iLevel = applicantInfo.Level;
		m_lApplicantDate = applicantInfo.ApplicantDate;
		m_iFaceCharKind = applicantInfo.FaceCharKind;
		// Cast to byte so both constructors store the same type that GetIsOnline and SetOnline
		// use.
		m_IsOnline = (byte)applicantInfo.IsOnline;
		m_lBattlePower = applicantInfo.BattlePower;
		m_ProfilePath = TKString.BytesString(applicantInfo.GetProfilePathBytes());
	}

    private void Clear()
    {
        m_lPersonID = 0;
        m_strCharName = string.Empty;
        m_iLevel = 0;
        m_lApplicantDate = 0;
        m_iFaceCharKind = 0;
		
    }

    public long GetPersonID() 
    {
        return m_lPersonID;
    }

    public string GetCharName() 
    {
        return m_strCharName;
    }

    public short GetLevel() 
    {
        return m_iLevel;
    }
    public long GetApplicantDate()
    {
        return m_lApplicantDate;
    }

    public int GetFaceCharKind() 
    {
        return m_iFaceCharKind;
    }
	public byte GetIsOnline()
	{
		return m_IsOnline;
	}
	public long GetBattlePower()
	{
		return m_lBattlePower;
	}
	public void SetOnline(byte isonline)
	{
		m_IsOnline = isonline;
	}
	public void SetBattlePower(long battlepower)
	{
		m_lBattlePower = battlepower;
	}
}
