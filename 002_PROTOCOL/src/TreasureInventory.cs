/*
 * Tracks owned treasures in two lists: Treasure entries hold a kind and a count, and TreasureItem
 * entries hold collection pieces whose level is derived from a count through
 * TreasureCollectionInfo. The add methods update a matching entry in place or append a new one, so
 * adding through them keeps each kind at most once per list. Set-kind lookups resolve each
 * treasure kind through ItemInfo and compare its UseType with the set kind. CanLevelUp compares a
 * set's treasure count with the exp needed for the next level. Send_TreasureItemUserAll sends one
 * use-all request for each distinct set kind.
 */
using System;
using System.Collections.Generic;

using FlatBuffers;

using PROTOCOL.GAME.ID;


public class TreasureInventory
{
	GameLogic.Buff.StatTable _buffStatTable = new GameLogic.Buff.StatTable();

	// 보유중인 보물!
	private List<TreasureItem> _treasureItems = new List<TreasureItem>();

	// 보유중인 보물!
	private List<Treasure> _treasures = new List<Treasure>();
	public void AddTreasure( int kind, int count )
	{
		// A zero kind or a zero count is ignored, but a negative count is not filtered.
		if ( kind == 0 || count == 0 )
			return;

		Treasure treasure = Get( kind );

		if ( treasure != null )
		{
			// Update replaces the count instead of adding to it, so callers pass the new total.
			treasure.Update( count );
		}
		else
		{
			_treasures.Add( new Treasure( kind, count ) );
		}
	}

	public void AddTreasureItem( int kind, int count )
	{
		TreasureItem item = GetItem( kind );
		if ( item != null )
		{
			// Exp is overwritten with count and Level is recomputed from it, with no accumulation.
			item.Update( kind, count );
		}
		else
		{
			_treasureItems.Add( new TreasureItem( kind, count ) );
		}

		RefreshBuffTable();
	}

	/// <summary>
	/// 인벤토리에 있는 모든 보물 한번에 사용하기.
	/// </summary>
	public void Send_TreasureItemUserAll()
	{
		// Keys and values are both the set kind, so the ContainsValue check works like a key check
		// and stops Add from throwing on a duplicate.
		Dictionary< int, int > setKinds = new Dictionary<int, int>();

		for ( int i = 0; i < _treasures.Count; ++i )
		{
			Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find( _treasures[i].Kind );
			if ( itemInfoData == null )
				continue;

			if ( !setKinds.ContainsValue( itemInfoData.GetTreasureSetKind() ) )
				setKinds.Add( itemInfoData.GetTreasureSetKind(), itemInfoData.GetTreasureSetKind() );
		}

		foreach( KeyValuePair< int, int > kind in setKinds )
		{
			// Sends one request per distinct set kind; the lambda builds the payload from that set
			// kind.
			NFlatBufferBuilder.SendBytes< PROTOCOL.FLATBUFFERS.GS_TREASURE_USE_ALL_REQ >( ePACKET_ID.GS_TREASURE_USE_ALL_REQ,
				ePACKET_ID.GS_TREASURE_USE_ALL_ACK,
				() =>
				{
					return PROTOCOL.FLATBUFFERS.GS_TREASURE_USE_ALL_REQ.CreateGS_TREASURE_USE_ALL_REQ( NFlatBufferBuilder.FBB, kind.Value );
				}, false );				
		}
	}

	public TreasureItem GetItem( int kind )
	{
		// Find returns the first match, or null when no item has this kind.
		return _treasureItems.Find( ( TreasureItem first ) => { return first.Kind.Equals( kind ); } );
	}
	public Treasure Get( int kind )
	{
		return _treasures.Find( ( Treasure first ) => { return first.Kind.Equals( kind ); } );
	}

	// setkind 는 ItemData를 참조해보면 UseType 에 있음~~
	public Treasure GetbySetKind( int setkind )
	{
		// Returns the first treasure whose item data UseType equals setkind and skips null
		// treasures and kinds with no item data.
		foreach ( Treasure treasure in _treasures )
		{
			if ( treasure == null )
				continue;

			Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find( treasure.Kind );
			if ( itemInfoData == null )
				continue;

			// UseType == Datas.TreasureCollectionInfoData.SetKind
			if ( itemInfoData.UseType == setkind )
				return treasure;
		}

		return null;
	}

	public List< TreasureItem > GetTreasureItems()
	{
		return _treasureItems;
	}

	public List< Treasure > GetTreasures()
	{
		return _treasures;
	}

	
	/// <summary>
	/// Returns 0 when no TreasureItem of this kind exists.
	/// </summary>
	public int GetTreasureLevel( int kind )
	{
		TreasureItem item = GetItem( kind );
		if ( item != null )
		{
			return item.Level;
		}

		return 0;
	}

	// 보물 하나 사용할 때!
	public void UseTreasure( int kind )
	{
		// Removes every Treasure of this kind, whatever its count.
		_treasures.RemoveAll( ( Treasure src ) => { return src.Kind == kind; } );
	}

	public bool HasTreasure()
	{
		// 한개라도 가지고 있으면 true
		return ( 1 <= _treasures.Count ) ? true : false;
	}

	public bool HasTreasure( int setkind )
	{
		if ( GetbySetKind( setkind ) != null )
			return true;

		return false;
	}

	public bool CanLevelUp()
	{
		// Uses the TreasureItem at each collection's position 0 for level and exp, and returns
		// true as soon as any set can level up.
		for ( int i = 0; i < Datas.TreasureCollectionInfo.Length; ++i )
		{
			Datas.TreasureCollectionInfoData data = Datas.TreasureCollectionInfo.Get( i );
			if ( data == null )
				continue;

			// 현재레벨 구해오기 
			int currentLevel = 0;
			int currentExp = 0;
			TreasureItem item = GetItem( data.GetPosition( 0 ) );
			if ( item != null )
			{
				currentLevel = item.Level;
				currentExp = item.Exp;
			}

			// 현재 레벨에서 다음 레벨로 올라갈때 필요한 악마의 사과 구해오기. 
			long needExpForNextLevel = Datas.TreasureCollectionInfo.GetNeedExpForNextLevel( data, currentLevel, currentExp );

			// This count is read from the TreasureInven of the Inventory singleton.
			int treasureCount = NrTSingleton<Inventory>.Instance.TreasureInven.GetTreasureCount( data.SetKind );
			// Example: needing 5 with 5 treasures in the set gives 5 >= 5, so true.
			if ( treasureCount >= needExpForNextLevel )
				return true;
		}

		return false;
	}

	public bool CanLevelUp( int kind )
	{
		// Here kind is matched as a collection position, and the count below comes from this
		// instance.
		Datas.TreasureCollectionInfoData data = Datas.TreasureCollectionInfo.FindByPosition( kind );
		if ( data == null )
			return false;

		// 현재레벨 구해오기 
		int currentLevel = 0;
		int currentExp = 0;
		TreasureItem item = GetItem( kind );
		if ( item != null )
		{
			currentLevel = item.Level;
			currentExp = item.Exp;
		}

		// 현재 레벨에서 다음 레벨로 올라갈때 필요한 악마의 사과 구해오기. 
		long needExpForNextLevel = Datas.TreasureCollectionInfo.GetNeedExpForNextLevel( data, currentLevel, currentExp );

		int treasureCount = GetTreasureCount( data.SetKind );
		if ( treasureCount >= needExpForNextLevel )
			return true;

		return false;
	}
	public int GetTreasureCount( int setkind )
	{
		// Returns the Count of the first matching treasure only, without summing others of the
		// same set, and returns 0 when none match.
		foreach ( Treasure treasure in _treasures )
		{
			Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find( treasure.Kind );
			if ( itemInfoData == null )
				continue;

			if ( itemInfoData.UseType == setkind )
				return treasure.Count;
		}

		return 0;
	}

	public bool HasTreasureCompleteSet( int setkind )
	{
		Datas.TreasureCollectionInfoData data = Datas.TreasureCollectionInfo.FindBySetKind( setkind );
		if ( data == null )
			return false;

		// Every position must have a TreasureItem; with a PositionLength of 0 the loop never runs
		// and the result is true.
		for ( int i = 0; i < data.PositionLength; i++ ) 
		{
			int pos = data.GetPosition( i );
			if ( !HasTreasureItem( pos ) )
				return false;
		}

		return true;
	}

	// 자신이 보유중인 보물컬렉션 중 있는지 검사
	public bool HasTreasureItem( int kind )
	{
		for ( int i = 0; i < _treasureItems.Count; ++i )
		{
			if ( kind == _treasureItems[i].Kind )
				return true;
		}
		return false;
	}	

	public GameLogic.Buff.StatTable GetBuffStatTable()
	{
		return _buffStatTable;
	}

	private void RefreshBuffTable()
	{
		
	}

	public void Clear()
	{
		// The buff table is reset along with both lists.
		_buffStatTable.Clear();
		_treasures.Clear();
		_treasureItems.Clear();
	}

	public class TreasureItem
	{
		public TreasureItem( int kind, int count )
		{
			Kind = kind;
			// The count is stored as Exp, and the Level below is derived from it.
			Exp = count;
			Level = GetLevel( kind, count );
		}
		
		public int Kind { get; private set; }

		//외부에서 접근할 수 없는 setter가 존재한다! 특이
		public int Level { get; private set; }

		public int Exp { get; private set; }


		public void Update( int kind, int count )
		{
			Exp = count;
			Level = GetLevel( kind, count );
		}

		private int GetLevel( int kind, int count )
		{
			int level = 0;

			// Scans collection entries in index order and takes the level from the first one
			// containing the kind; the level stays 0 if none does.
			for ( int i = 0; i < Datas.TreasureCollectionInfo.Length; ++i )
			{
				Datas.TreasureCollectionInfoData data = Datas.TreasureCollectionInfo.Get( i );
				if ( data == null )
					continue;

				if ( data.HasTreasure( kind ) )
				{
					level = data.GetTreasureLevel( count );
					break;
				}
			}

			return level;
		}
	}

	/// <summary>
	/// Plain kind and count pair; Update replaces Count.
	/// </summary>
	public class Treasure
	{
		public int Kind;
		public int Count;
		public Treasure( int kind, int count )
		{
			Kind = kind;
			Count = count;
		}

		public void Update( int count )
		{
			Count = count;
		}
	}
}
