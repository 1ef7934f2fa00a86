/*
 * Immutable reward records: QuestReward holds a kind and quantity, BuffReward a kind, value and
 * percentage, each set only by its constructor.
 */
using Datas;

namespace QUEST
{
	public class QuestReward
	{
		public QuestReward( int kind, int quantity )
		{
			Kind = kind;
			Quantity = quantity;
		}

		public int Kind { get; private set; }
		public int Quantity { get; private set; }
	}

	public class BuffReward
	{
		public BuffReward( int kind, int value, int percentage )
		{
			Kind = kind;
			Value = value;
			Percentage = percentage;
		}

		public int Kind { get; private set; }
		public int Value { get; private set; }
		public int Percentage { get; private set; }
	}
}
