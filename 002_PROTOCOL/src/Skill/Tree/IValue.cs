namespace Skill.Tree
{
	/// <summary>
	/// The value a skill tree node carries (a buff, a stat, ...); each kind of node derives its own
	/// and hands it out through INode.GetValue.
	/// </summary>
	public class IValue
	{
	}
}
