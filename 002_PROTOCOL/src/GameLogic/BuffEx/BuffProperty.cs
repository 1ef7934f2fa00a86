using System;

namespace GameLogic.BuffEx
{
	/// <summary>
	/// What a buff of the buff table is: its uid, whom it applies to (an eBUFF_TARGET value), the
	/// situation bits it needs (state) and the stat kinds it changes.
	/// </summary>
	public class BuffProperty
	{
		public readonly int uid;
		public readonly int buffTarget;
		public readonly int state;
		private readonly int[] m_kinds;

		public BuffProperty( int uid, int buffTarget, int state, int kindCount, Func<int, int> getKind )
		{
			this.uid = uid;
			this.buffTarget = buffTarget;
			this.state = state;
			m_kinds = new int[kindCount < 0 ? 0 : kindCount];
			for ( int i = 0; i < m_kinds.Length; ++i ) m_kinds[i] = getKind( i );
		}

		public int kindCount
		{
			get { return m_kinds.Length; }
		}

		public int GetKind( int index )
		{
			return ( 0 <= index && index < m_kinds.Length ) ? m_kinds[index] : 0;
		}
	}

	/// <summary>
	/// Names the table a buff unit is stored in: the holder and the owner (eBUFF_OWNER_TYPE) of
	/// the buff. Compared by reference.
	/// </summary>
	public class BuffTag
	{
		public long holderID;
		public eBUFF_HOLDER holderType;
		public int owner;

		public void SetTag( long holderID, eBUFF_HOLDER holderType, int owner )
		{
			this.holderID = holderID;
			this.holderType = holderType;
			this.owner = owner;
		}
	}
}
