using System.Collections.Generic;

namespace GameLogic.BuffEx
{
	/// <summary>
	/// Shared buff lists and the one rule that applies a buff to a stat: the percentage (in
	/// 1/10000) scales the base, then the flat value is added.
	/// </summary>
	public static class BuffRef
	{
		public class STATKINDS : List<int>
		{
			public STATKINDS( ) { }
			public STATKINDS( int capacity ) : base( capacity ) { }
		}

		public class BUFFS : List<BuffUnit>
		{
			public BUFFS( ) { }
			public BUFFS( int capacity ) : base( capacity ) { }
		}

		public const double RATE_BASE = 10000.0;

		public static double GetTotalDirectly( double baseStat, double percentage, double value )
		{
			return baseStat * ( 1.0 + percentage / RATE_BASE ) + value;
		}

		public static double GetTotalDirectly( double baseStat, double percentage )
		{
			return GetTotalDirectly( baseStat, percentage, 0.0 );
		}

		public static double GetTotalDirectly( double baseStat, ref BuffUnit total )
		{
			return GetTotalDirectly( baseStat, total.percentage, total.value );
		}
	}

	/// <summary>
	/// The situation a stat is asked for in, as eBUFF_SITUATION bits: a buff counts only when
	/// all of its situation bits are set here.
	/// </summary>
	public struct BuffCondition
	{
		public int situation;

		/// <summary>No particular situation: only the NONE bit.</summary>
		public static BuffCondition Default
		{
			get { return new BuffCondition { situation = (int)eBUFF_SITUATION.NONE }; }
		}

		public void AddSituation( eBUFF_SITUATION s )
		{
			situation |= (int)s;
		}

		/// <summary>The same fight seen from the other side: attacking and defending bits swap.</summary>
		public BuffCondition EnemyCondition
		{
			get
			{
				BuffCondition enemy = this;
				enemy.Swap( eBUFF_SITUATION.ATTACKING_TERRITORY, eBUFF_SITUATION.DEFENDING_TERRITORY );
				enemy.Swap( eBUFF_SITUATION.ATTACKING_CARRIER, eBUFF_SITUATION.DEFENDING_CARRIER );
				enemy.Swap( eBUFF_SITUATION.ATTACKING_GUILD_BUILDING, eBUFF_SITUATION.DEFENDING_GUILD_BUILDING );
				enemy.Swap( eBUFF_SITUATION.STRIKE_ATTACKING, eBUFF_SITUATION.STRIKE_DEFENDING );
				return enemy;
			}
		}

		private void Swap( eBUFF_SITUATION a, eBUFF_SITUATION b )
		{
			bool hasA = ( situation & (int)a ) != 0;
			bool hasB = ( situation & (int)b ) != 0;
			situation &= ~( (int)a | (int)b );
			if ( hasA ) situation |= (int)b;
			if ( hasB ) situation |= (int)a;
		}
	}

	/// <summary>
	/// A store of buffs by stat kind, as the buff holders see it.
	/// </summary>
	public abstract class IStatBuff
	{
		public abstract bool Contains( int kind );
		public abstract int GetCountInKind( int kind );
		public abstract void GetKinds( ref BuffRef.STATKINDS results );
		public abstract void Clear( );

		/// <summary>A store stands for true, as in "if (table as IStatBuff)"; null for false.</summary>
		public static implicit operator bool( IStatBuff buff )
		{
			return buff != null;
		}
	}
}
