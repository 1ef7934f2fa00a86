/*
 * Holds a story spawn message: a long id, a kind, a guild and an x, y position, all fixed at
 * construction.
 */
namespace STORY
{
	/// <summary>
	/// Story Server Message StorySpawn
	/// </summary>
	public class StorySpawn
	{
		public StorySpawn( long id, int kind, int guild, int x, int y )
		{
			ID = id;
			Kind = kind;
			Guild = guild;
			X = x;
			Y = y;
		}

		public long ID { get; private set; }
		public int Kind { get; private set; }
		public int Guild { get; private set; }
		public int X { get; private set; }
		public int Y { get; private set; }
	}
}
