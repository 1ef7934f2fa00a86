/// <summary>
/// One master (a lord's speciality) as the server reports it: its kind, level and experience, and
/// for a support buff the game times it runs between.
/// </summary>
public class Master
{
    public int Kind;
    public short Level;
    public long Exp;
    public long StartGameTime;
    public long ExpireGameTime;

    public Master(int kind, short level, long exp, long startGameTime, long expireGameTime)
    {
        Kind = kind;
        Level = level;
        Exp = exp;
        StartGameTime = startGameTime;
        ExpireGameTime = expireGameTime;
    }

    /// <summary>
    /// A master can support another lord only above both that lord's own level of it and the
    /// support level the lord already has.
    /// </summary>
    public bool CanGive(short targetLevel, short supportedLevel)
    {
        return Level > targetLevel && Level > supportedLevel;
    }

    /// <summary>A support buff runs until its expire time; a master of one's own never expires.</summary>
    public bool IsActive()
    {
        return ExpireGameTime == long.MaxValue || PublicMethod.leftUTCSeconds(ExpireGameTime) > 0;
    }
}
