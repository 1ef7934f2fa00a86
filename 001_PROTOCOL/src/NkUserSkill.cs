/// <summary>
/// Skill states as the guild keeps them in GUILD_SKILL_INFO._state (a byte): 1 is open and in
/// use, 2 disabled, 3 at its top level (see Guild.SetSkill and the open-skill counts there).
/// </summary>
public static class NkUserSkill
{
	public static class eSTATE_SKILL_STATE
	{
		public const byte SSS_USE = 1;
	}
}
