using System.Collections.Generic;

namespace GameLogic.BuffEx
{
	/// <summary>
	/// One buff amount on one stat kind: a percentage (in 1/10000, so 1500 is 15%) and a flat
	/// value, with the property of the buff it came from and the tag of the table holding it.
	/// </summary>
	public struct BuffUnit
	{
		public BuffProperty pProperty;
		public BuffTag pTag;
		public int kind;
		public double percentage;
		public double value;

		public BuffUnit( int kind, double percentage, double value )
		{
			this.pProperty = null;
			this.pTag = null;
			this.kind = kind;
			this.percentage = percentage;
			this.value = value;
		}

		public BuffUnit( BuffProperty pProperty, BuffTag pTag, int kind, double percentage, double value )
		{
			this.pProperty = pProperty;
			this.pTag = pTag;
			this.kind = kind;
			this.percentage = percentage;
			this.value = value;
		}

		/// <summary>The uid of the buff this unit came from, 0 for a unit made without one.</summary>
		public int buffUID
		{
			get { return null != pProperty ? pProperty.uid : 0; }
		}

		public bool zero
		{
			get { return percentage == 0.0 && value == 0.0; }
		}

		/// <summary>Turns a raise into a cut of the same size (used for costs and times).</summary>
		public void Inverse( )
		{
			percentage = -percentage;
			value = -value;
		}

		/// <summary>A unit without a property applies to its owner only.</summary>
		public bool IsApplyBuffTarget( eBUFF_TARGET target )
		{
			int buffTarget = null != pProperty ? pProperty.buffTarget : (int)eBUFF_TARGET.TARGET_FRIENDLY;
			return buffTarget == (int)target;
		}

		public void CopyTo( ref BuffUnit dest )
		{
			dest = this;
		}

		/// <summary>Sums the amounts; the kind and property of the left side are kept.</summary>
		public static BuffUnit operator +( BuffUnit l, BuffUnit r )
		{
			l.percentage += r.percentage;
			l.value += r.value;
			return l;
		}
	}

	/// <summary>
	/// A pooled box around a BuffUnit, so a table can hold units by reference.
	/// </summary>
	public class BuffUnitWrapper
	{
		public BuffUnit v;

		public void CopyTo( ref BuffUnit dest )
		{
			v.CopyTo( ref dest );
		}

		public class Manager
		{
			private Stack<BuffUnitWrapper> m_free = new Stack<BuffUnitWrapper>( );
			private List<BuffUnitWrapper> m_used = new List<BuffUnitWrapper>( );

			public BuffUnitWrapper Clone( ref BuffUnit src )
			{
				BuffUnitWrapper w = m_free.Count > 0 ? m_free.Pop( ) : new BuffUnitWrapper( );
				src.CopyTo( ref w.v );
				m_used.Add( w );
				return w;
			}

			public void Release( BuffUnitWrapper w )
			{
				if ( null == w || !m_used.Remove( w ) ) return;
				w.v = default( BuffUnit );
				m_free.Push( w );
			}

			public void ReleaseAll( )
			{
				foreach ( var w in m_used )
				{
					w.v = default( BuffUnit );
					m_free.Push( w );
				}
				m_used.Clear( );
			}
		}
	}
}
