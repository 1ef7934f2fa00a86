/*
 * Empty value type that gives lord skill nodes an IValue to return.
 */
using GameLogic.Buff;
using Skill.Tree;

public class LordSkillValue : IValue
{

}
