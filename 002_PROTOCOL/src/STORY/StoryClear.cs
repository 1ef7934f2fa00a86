/*
 * Holds a story-clear message's type, kind and quantity, which the constructor sets and nothing
 * can change afterward.
 */
namespace STORY
{
	/// <summary>
	/// Story Server Message StoryClear
	/// </summary>
	public class StoryClear
	{
		public StoryClear( int type, int kind, int quantity )
		{
			this.type = type;
			Kind = kind;
			Quantity = quantity;
		}

		public int type { get; private set; }
		public int Kind { get; private set; }
		public int Quantity { get; private set; }
	}
}
