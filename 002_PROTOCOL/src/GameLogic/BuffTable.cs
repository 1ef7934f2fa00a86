/*
 * Holds the buffs of one holder, grouped first by kind and then by buff UID, and sums them on
 * request. Buffs arrive by buff-table uid and level, by property (one unit per kind it lists) or
 * as a ready BuffUnit. Every stored unit is a wrapper cloned by the wrapper manager and stamped
 * with this table's tag. DeleteBuff and Clear give wrappers back to that manager. GetFigure adds
 * up the flat and percentage amounts of one kind's units that match a target and situation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Datas;

namespace GameLogic
{
	namespace BuffEx
	{
		public class BuffTable : IStatBuff
		{
			public class INBUFFS : Dictionary<int, BuffUnitWrapper>
			{
				public INBUFFS( ) { }
				public INBUFFS( int capacity ) : base( capacity ) { }
			}

			/// <summary>
			/// Produces the clones stored here and takes them back on delete or clear; it pairs
			/// with m_buffs.
			/// </summary>
			private BuffUnitWrapper.Manager		m_wrapperManager = new BuffUnitWrapper.Manager( );

			private BuffTag						m_tag = new BuffTag( );

			/// <summary>
			/// Maps kind to an INBUFFS that maps buff UID to its wrapper; one UID may appear under
			/// several kinds.
			/// </summary>
			private Dictionary<int, INBUFFS>	m_buffs = new Dictionary<int, INBUFFS>(16);

			public BuffTable( long holderID, eBUFF_HOLDER holderType, int owner )
			{
				m_tag.SetTag( holderID, holderType, owner );
			}

			public BuffTag	tag
			{
				get { return m_tag; }
			}

			///	<param name="uid">refBuff. uid</param>
			///	<param name="level">refBuff. valueN's level</param>
			public void AddBuff( int uid, int level )
			{
				BuffInfoData pBuffData = BuffInfo.Find( uid );
				if ( null == pBuffData ) return;

				BuffProperty	pProperty = pBuffData.GetBuffProperty( );
				double q = pBuffData.MakeQuantity( level, false );
				bool isP = pBuffData.IsPercentage( );

				// A percentage buff passes its quantity as the percentage and zero as the value; a
				// flat buff does the reverse.
				AddBuffByProperty( pProperty, isP ? q : 0.0f, isP ? 0.0f : q );
			}

			///	<param name="buff"></param>
			public void AddBuff( ref BuffUnit buff )
			{
				// A unit that already carries this table's tag is skipped, and so are kinds of
				// zero or below.
				if ( buff.kind <= 0 || buff.pTag == m_tag ) return;

				if ( !m_buffs.ContainsKey( buff.kind ) ) m_buffs[buff.kind] = new INBUFFS(4);

				INBUFFS		inBuffs = m_buffs[buff.kind];
				BuffTag		backup = buff.pTag;

				// The tag is swapped in only for the clone and then restored, so the caller's unit
				// keeps its own tag. An existing entry with the same buffUID in this kind is
				// replaced.
				buff.pTag = m_tag;
				inBuffs[buff.buffUID] = m_wrapperManager.Clone( ref buff );
				buff.pTag = backup;
			}

			///	<param name="pProperty"></param>
			///	<param name="percentage"></param>
			///	<param name="value"></param>
			public void AddBuffByProperty( BuffProperty pProperty, double percentage, double value )
			{
				// Nothing is added when both amounts are zero.
				if ( null == pProperty || pProperty.kindCount <= 0 || ( percentage == 0.0f && value == 0.0f ) ) return;

				for ( int i = 0; i < pProperty.kindCount; ++i )
				{
					BuffUnit	tmp = new BuffUnit( pProperty, null, pProperty.GetKind( i ), percentage, value );
					AddBuff( ref tmp );
				}
			}

			///	<param name="uid">refBuff.uid</param>
			///	<return>deleted flag</return>
			public bool DeleteBuff( int uid )
			{
				const bool WILL_BE_DELETED = true;
				if ( uid <= 0 ) return false;

				bool isDeleted = false;

				// iterator invalidation after erasing, so iterates with temporary array
				var it = m_buffs.GetEnumerator( );
				var	keys = new List<int>( );
				while ( it.MoveNext( ) )
				{
					INBUFFS inBuffs = it.Current.Value;
					if ( inBuffs.ContainsKey( uid ) )
					{
						m_wrapperManager.Release( inBuffs[uid] );
						inBuffs.Remove( uid );
						isDeleted |= WILL_BE_DELETED;
					}

					if ( inBuffs.Count == 0 ) keys.Add( it.Current.Key );
				}

				foreach ( var k in keys ) { m_buffs.Remove( k ); }

				return isDeleted;
			}

			public bool IsExistBuff( int uid )
			{
				if ( uid <= 0 ) return false;
				var kiter = m_buffs.GetEnumerator( );
				while ( kiter.MoveNext( ) )
				{
					INBUFFS	inBuffs = kiter.Current.Value;
					if ( inBuffs.ContainsKey( uid ) ) return true;
				}

				return false;
			}

			public int GetBuffCount( )
			{
				int count = 0;
				var it = m_buffs.GetEnumerator( );
				while ( it.MoveNext( ) )
				{
					INBUFFS	kindBuffs = it.Current.Value;
					// A UID stored under two kinds counts twice.
					count += kindBuffs.Count;
				}

				return count;
			}

			public INBUFFS GetBuffs( int kind )
			{
				if ( kind <= 0 ) return null;

				INBUFFS	res = null;
				return m_buffs.TryGetValue( kind, out res ) ? res : null;
			}

			///	<see cref="IStatBuff.Contains"/>
			public override bool Contains( int kind )
			{
				if ( kind <= 0 ) return false;
				return m_buffs.ContainsKey( kind ) && m_buffs[kind].Count > 0;
			}

			///	<see cref="IStatBuff.GetCountInKind"/>
			public override int GetCountInKind( int kind )
			{
				if ( kind <= 0 ) return 0;
				return m_buffs.ContainsKey( kind ) ? m_buffs[kind].Count : 0;
			}

			///	<see cref="IStatBuff.GetKinds"/>
			public override void GetKinds( ref BuffRef.STATKINDS results )
			{
				if ( null == results ) return;

				results.Clear( );
				var it = m_buffs.GetEnumerator( );
				while ( it.MoveNext( ) ) { results.Add( it.Current.Key ); }
			}

			///	<summary>
			///	returns a sum BuffUnit of valid buff($target) in $kind
			///	</summary>
			///	
			///	<param name="kind">refBuff.group</param>
			///	<param name="situation">refBuff.situation</param>
			///	<param name="target">refBuff.APPLY_TARGET</param>
			///	<param name="result"></param>
			///	
			///	<return>flag if $result is valid or not</return>
			public bool GetFigure( int kind, int situation, eBUFF_TARGET target, ref BuffUnit result )
			{
				// The result is reset to a zero unit of this kind before any check, so a false
				// return still leaves it zeroed.
				result = new BuffUnit( kind, 0, 0 );

				INBUFFS inBuffs = GetBuffs( kind );
				if ( inBuffs == null || inBuffs.Count <= 0 ) return false;

				foreach ( var buffWrapper in inBuffs )
				{
					BuffUnitWrapper wrapper = buffWrapper.Value;
					if ( !wrapper.v.IsApplyBuffTarget( target ) ) continue;

					int	buffSituation = wrapper.v.pProperty.state;
					// A buff counts only when all its state bits are set in situation. For
					// example, state 0b0110 passes with situation 0b0111 but not with 0b0011; a
					// state of 0 always passes.
					if ( ( situation & buffSituation ) != buffSituation ) continue;

					result.value += wrapper.v.value;
					result.percentage += wrapper.v.percentage;
				}

				// True whenever the kind has buffs, even if the filters skipped them all.
				return true;
			}

			public override void Clear( )
			{
				var it = m_buffs.GetEnumerator();
				while ( it.MoveNext() )
				{
					INBUFFS	inBuffs = it.Current.Value;
					// Kind keys stay, so GetKinds still lists them, while Contains and
					// GetCountInKind report empty.
					inBuffs.Clear( );
				}

				m_wrapperManager.ReleaseAll( );
			}

			private static Dictionary<int, bool> tmp_checker = new Dictionary<int, bool>(16);
		}
	}
}
