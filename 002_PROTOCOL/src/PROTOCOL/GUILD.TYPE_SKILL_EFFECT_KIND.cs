namespace PROTOCOL
{
    /// <summary>
    /// Written from its caller (FieldManager.GetFieldObjectByBuffKind): the effect kinds of the guild's
    /// active skills that a fortress starts. Only the resource recharge is named; its kind number is a
    /// guess, next to the radar skill in the guild active skill range (GameDefine.RADAR_SKILL_ACTIVE_KIND).
    /// </summary>
    public static class GUILD
    {
        public enum TYPE_SKILL_EFFECT_KIND
        {
            RESOURCE_RECHARGE = DEFINE.GameDefine.RADAR_SKILL_ACTIVE_KIND + 1,
        }
    }
}
