/*
 * Value object for research nodes, holding one StatData instance.
 */
using GameLogic.Buff;
using Skill.Tree;

public class RSValue : IValue
{
    public StatData _statData = new StatData();
}
