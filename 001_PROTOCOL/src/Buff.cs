/// <summary>
/// Holds one buff record as plain public fields: its UID, guild ID, kind, owner kind, start,
/// complete and cool times, and level. The constructor copies each argument into its matching field
/// with no checks.
/// </summary>
public class Buff
{
    public long m_lUID;
    public long m_lGuildID;
    public int m_iBuffkind;
    public byte m_byOwnerKind;
    public long m_lStartTime;
    public long m_lCompleteTime;
    public long m_lCoolTime;
    public short m_byBuffLevel;

    public Buff(long uid, long guildid, int buffkind, byte ownerkind, long starttime, long completetime, long cooltime, short buffLevel)
    {
        m_lUID = uid;
        m_lGuildID = guildid;
        m_iBuffkind = buffkind;
        m_byOwnerKind = ownerkind;
        m_lStartTime = starttime;
        m_lCompleteTime = completetime;
        m_lCoolTime = cooltime;
        m_byBuffLevel = buffLevel;
    }
}
