namespace PROTOCOL
{
    /// <summary>
    /// Written from its caller: the buff kinds a guild radar's skills give the guild. The one the
    /// code names is the radar skill GameDefine keeps (RADAR_SKILL_ACTIVE_KIND).
    /// </summary>
    public enum GuildRadarSkillKind
    {
        BETRAYAL = DEFINE.GameDefine.RADAR_SKILL_ACTIVE_KIND,
    }
}
