/*
 * Value object for guild skill nodes, holding one BuffUnit of stat data.
 */
using GameLogic.BuffEx;
using Skill.Tree;

public class GuildSkillValue : IValue
{
    public BuffUnit statData = new BuffUnit();
}
