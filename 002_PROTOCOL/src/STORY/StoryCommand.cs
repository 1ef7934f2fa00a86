/*
 * Holds a story command message's type with its from and to values, all set once by the
 * constructor.
 */
namespace STORY
{
	/// <summary>
	/// Story Server Message StoryCommand
	/// </summary>
	public class StoryCommand
	{
		public StoryCommand( int type, int from, int to )
		{
			this.type = type;
			this.from = from;
			this.to = to;
		}
		public int type { get; private set; }
		public int from { get; private set; }
		public int to { get; private set; }
	}
}
